using Selvania.IBLL;
using Selvania.IDAL;
using Selvania.Model;

namespace Selvania.BLL
{
    /// <summary>
    /// 商品增值服务Bll
    /// </summary>
    public class ValueAddedBLL : IValueAddedBLL
    {
        private readonly IValueAddedDAL _iValueAddeddal;

        public ValueAddedBLL(IValueAddedDAL iValueAddeddal)
        {
            _iValueAddeddal = iValueAddeddal;
        }

        /// <summary>
        /// Value added service order operation
        /// </summary>
        /// <param name="model"></param>
        /// <returns></returns>
        public bool OperationValueAdded_Order(Model.ValueAdded_Services_OrderModel model)
        {
            return _iValueAddeddal.OperationValueAdded_Order(model);
        }
        /// <summary>
        /// Operation value adde dservice permissions（增值服务权限开通处理）
        /// </summary>
        /// <param name="order_code">Order_code 客户订单号</param>
        /// <returns></returns>
        public bool OperationValueAdded_service_permissions(string order_code, bool isfree = false)
        {
            return _iValueAddeddal.OperationValueAdded_service_permissions(order_code, isfree);
        }
        /// <summary>
        /// 订单成功情况下 检查用户是否存在未开通的增值服务
        /// </summary>
        /// <param name="order_code">商品订单编号</param>
        /// <returns>有true 没有false</returns>
        public bool GetValueAdded_OrderBy(string order_code)
        {
            // Returns true when the order still has value-added services not yet opened, false
            // when it has none.
            return _iValueAddeddal.GetValueAdded_OrderBy(order_code);
        }
        /// <summary>
        /// 根据会员编号查询会员是否购买过某个区域需求权限
        /// </summary>
        /// <param name="sv_permissions_code">区域编号</param>
        /// <param name="user_id">会员编号</param>
        /// <returns></returns>
        public int GetValueadded_Service_Permissions(string sv_permissions_code, string user_id)
        {
            // The int returned by the DAL is passed back as is. No zero or positive meaning is
            // applied here.
            return _iValueAddeddal.GetValueadded_Service_Permissions(sv_permissions_code, user_id);
        }
    }
}
