/*
 * Passes Alipay application records between callers and the injected data layer. Each method
 * forwards its arguments unchanged to the matching IAlipayApplicationDAL call and returns the
 * result, with no checks, conversion or error handling of its own.
 */
using Selvania.IBLL;
using Selvania.IDAL;
using Selvania.Model;
using System.Collections.Generic;

namespace Selvania.BLL
{
    public class AlipayApplicationBLL : IAlipayApplicationBLL
    {
         /// <summary>
         /// Set only by the constructor and used by every method. There is no null check, so a null
         /// argument fails on the first call.
         /// </summary>
         IAlipayApplicationDAL dal;
         public AlipayApplicationBLL(IAlipayApplicationDAL idal)
        {
            this.dal = idal;
        }
        /// <summary>
        /// 添加支付宝申请信息
        /// </summary>
        /// <param name="model"></param>
        /// <returns></returns>
        public bool AddAlipayApplicationInfo(AlipayApplicationModel model)
        {
            return dal.AddAlipayApplicationInfo(model);
        }

        /// <summary>
        /// 获取指定用户的支付宝申请信息
        /// </summary>
        /// <param name="userId"></param>
        /// <returns></returns>
        public AlipayApplicationModel GetAlipayApplicationInfoByUserId(string userId, int alipayId)
        {
            return dal.GetAlipayApplicationInfoByUserId(userId, alipayId);
        }

        /// <summary>
        /// 获取申请总条数
        /// </summary>
        /// <param name="applyType">0,全部状态;1，待处理;5，拒绝</param>
        /// <returns></returns>
        public int GetAlipayApplicationCount(string userId, int state = 0, int applyType = 0)
        {
            // A two-argument call such as GetAlipayApplicationCount(userId, 2) binds to the
            // overload below, because C# prefers the candidate that needs no default value filled
            // in. To filter by state through this overload, the caller must pass all three
            // arguments.
            return dal.GetAlipayApplicationCount(userId, state, applyType);
        }

        /// <summary>
        /// 获取申请总条数
        /// </summary>
        /// <param name="applyType">2,申请换绑;3,申请添加;4,申请修改</param>
        /// <returns></returns>
        public int GetAlipayApplicationCount(string userId, int applyType = 0)
        {
            return dal.GetAlipayApplicationCount(userId, applyType);
        }

        /// <summary>
        /// 获取申请列表
        /// </summary>
        /// <param name="userId"></param>
        /// <returns></returns>
        public List<AlipayApplicationModel> GetAlipayApplicationList(string userId, int applyType = 0)
        {
            return dal.GetAlipayApplicationList(userId, applyType);
        }
    }
}
