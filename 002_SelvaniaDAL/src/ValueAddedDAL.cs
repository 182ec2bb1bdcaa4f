using Selvania.IDAL;
using Selvania.Model;
using static Selvania.Common.Global;

namespace Selvania.DAL
{
    /// <summary>
    /// 增值业务数据接入层
    /// </summary>
    public class ValueAddedDAL : IValueAddedDAL
    {
        /// <summary>
        /// ValueAdded_Services_Order数据入库
        /// </summary>
        /// <param name="model">模型</param>
        /// <returns>true/false</returns>
        public bool OperationValueAdded_Order(ValueAdded_Services_OrderModel model)
        {
            // Every method here always returns false or 0 without storing or reading anything, so
            // callers see each value-added operation as failed or absent.
            return false;
        }
        /// <summary>
        /// 更新增值业务权限
        /// </summary>
        /// <param name="order_code">订单编号</param>
        /// <param name="isfree">是否返回免费版</param>
        /// <returns>true/false</returns>
        public bool OperationValueAdded_service_permissions(string order_code, bool isfree = false)
        {
            return false;
        }

        /// <summary>
        /// 操作用户配置表（开启或关闭功能）
        /// </summary>
        /// <returns></returns>
        public bool ConfigdetailOperate(string sv_user_config_code, string userId, bool valu, string operatorid, string sv_expire_date = "")
        {
            // The switch value and expiry date are accepted but never used.
            return false;
        }
        /// <summary>
        /// 查询是否有操作
        /// </summary>
        /// <param name="order_code">订单号</param>
        /// <returns></returns>
        public bool GetValueAdded_OrderBy(string order_code)
        {
            return false;
        }
        /// <summary>
        /// 判断某增值业务权限是否开启
        /// </summary>
        /// <returns></returns>
        public int GetValueadded_Service_Permissions(string sv_permissions_code, string user_id)
        {
            // Always 0 whatever code or user is passed, so no value-added permission is ever
            // reported by this method.
            return 0;
        }
    }
}
