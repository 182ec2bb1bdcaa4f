using System;
using System.Collections.Generic;
using Selvania.Model;
using Selvania.Common;
using Selvania.IDAL;
using Selvania.IBLL;
using Selvania.DAL;

namespace Selvania.BLL
{
    /// <summary>
    /// 其他设置数据操作层
    /// </summary>
    public class UserConfigBLL : IUserConfigBLL
    {
        /// <summary>
        /// Each instance builds its own UserConfigDAL. Except for Update_memberlevel, every method
        /// forwards its arguments unchanged.
        /// </summary>
        private IUserConfigDAL dal = new UserConfigDAL();

        /// <summary>
        /// 修改其他设置
        /// </summary>
        /// <param name="set"></param>
        /// <param name="where"></param>
        /// <returns></returns>
        public bool UpdateUserconfig(String set, String where)
        {
            // No checks are made here on set or where; they reach the DAL exactly as passed.
            return dal.UpdateUserconfig(set, where);
        }

        /// <summary>
        /// 编辑会员等级& 会员等级优惠
        /// </summary>
        /// <param name="list"></param>
        /// <returns></returns>
        public bool Update_memberlevel(List<sv_memberlevel> list, String user_id)
        {
            // A null or empty list returns false without calling the DAL, so it looks the same as
            // a failed update.
            if (list != null && list.Count > 0)
            {
                return dal.Update_memberlevel(list, user_id);
            }

            return false;
        }

        /// <summary>
        /// 删除会员等级
        /// </summary>
        /// <param name="id"></param>
        /// <param name="user_id"></param>
        /// <returns></returns>
        public bool Delete_memberlevel(int id, string user_id)
        {
            return dal.Delete_memberlevel(id, user_id);
        }
        public bool Delete_Membergroup(int id, string user_id)
        {
            return dal.Delete_Membergroup(id, user_id);
        }
        #region 添加上传备份日志
        public int SaveConfigdetailList(UserModuleConfigdetailModel configdetailModel)
        {
            return dal.SaveConfigdetailList(configdetailModel);
        }
        #endregion
        /// <summary>
        /// 修改会员分组名称
        /// </summary>
        /// <param name="id"></param>
        /// <param name="name"></param>
        /// <param name="user_id"></param>
        /// <returns></returns>
        public bool UpdateMembergroup(int id, string name, string user_id)
        {
            return dal.UpdateMembergroup(id, name, user_id);
        }
        /// <summary>
        /// 预约服务标签
        /// </summary>
        /// <param name="name"></param>
        /// <param name="color"></param>
        /// <param name="user_id"></param>
        /// <returns></returns>
        public bool Disposetag(int id, string name, string color, string user_id)
        {
            return dal.Disposetag(id, name, color, user_id);
        }
        /// <summary>
        /// 清空数据
        /// </summary>
        /// <param name="strin">选择的功能带有的标示</param>
        /// <param name="user_id">商户编码</param>
        /// <returns></returns>
        public bool ClearData(string[] strin, string user_id)
        {
            return dal.ClearData(strin, user_id);
        }
        /// <summary>
        /// 清空数据
        /// </summary>
        /// <param name="strin">选择的功能带有的标示</param>
        /// <param name="user_id">商户编码</param>
        /// <param name="pageSize">每次清除的记录数量</param>
        /// <returns></returns>
        public bool ClearDataBySize(string[] strin, string user_id, int pageSize = 100)
        {
            // pageSize defaults to 100 and is forwarded unchecked, so zero or negative values go
            // to the DAL as given.
            return dal.ClearDataBySize(strin, user_id, pageSize);
        }
        /// <summary>
        /// 获取商家店铺影响表条数
        /// </summary>
        /// <param name="user_id"></param>
        /// <returns></returns>
        public int GetClearDataRowCount(string user_id)
        {
            return dal.GetClearDataRowCount(user_id);
        }
        /// <summary>
        /// 更改门店
        /// </summary>
        /// <param name="model"></param>
        /// <returns></returns>
        public Boolean UpdateShop(sv_userinfo model) {
          // The model is forwarded whole; no fields are checked or filled in here.
          return   dal.UpdateShop(model);
        }


        /// <summary>
        /// 从用户的合同扣短信属性里面扣除用户短信数据
        /// </summary>
        /// <param name="model"></param>
        /// <returns></returns>
        public Boolean DeductionSmsByUserid(sms_smslist model)
        {
            return dal.DeductionSmsByUserid(model);
        }

        #region 运营总平台视图方法
        /// <summary>
        /// 获取商家运营相关的信息
        /// </summary>
        /// <param name="pageIndex">页码</param>
        /// <param name="pageSize">每页数量</param>
        /// <param name="creationDate">月份：如2017-02</param>
        /// <returns></returns>
        public List<sv_userconfig> GetUserConfigList(int pageIndex, int pageSize, string creationDate)
        {
            return dal.GetUserConfigList(pageIndex, pageSize, creationDate);
        }

        /// <summary>
        /// 获取商家总数
        /// </summary>
        /// <param name="creationDate">月份</param>
        /// <returns></returns>
        public int GetUserConfigTotal(string creationDate)
        {
            return dal.GetUserConfigTotal(creationDate);
        }
        #endregion

        /// <summary>
        /// 周年提醒定时触发方法
        /// </summary>
        public void AnniversaryOfRemind()
        {
            // Nothing is returned, so a reminder run is observable only through the DAL's own
            // effects or exceptions.
            dal.AnniversaryOfRemind();
        }
    }
}
