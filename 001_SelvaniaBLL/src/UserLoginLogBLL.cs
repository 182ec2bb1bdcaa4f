using System.Collections.Generic;
using Selvania.IDAL;
using Selvania.IBLL;
using Selvania.Model;
namespace Selvania.BLL
{
    /// <summary>
    /// Pass-through layer for user login logs. Dates stay strings and are never parsed here.
    /// </summary>
    public class UserLoginLogBLL : IUserLoginLogBLL
    {
        private readonly IUserLoginLogDAL _iUserLoginLogDal;
        public UserLoginLogBLL(IUserLoginLogDAL iUserLoginLogDal)
        {
            _iUserLoginLogDal = iUserLoginLogDal;
        }
        /// <summary>
        /// 添加用户登录日志
        /// </summary>
        /// <param name="model"></param>
        /// <returns></returns>
        public bool AddUserLoginLog(UserLoginLogModel model)
        {
            return _iUserLoginLogDal.AddUserLoginLog(model);
        }
        /// <summary>
        /// 分页获取登录日志
        /// </summary>
        /// <param name="user_id"></param>
        /// <param name="pageIndex"></param>
        /// <param name="pageSize"></param>
        /// <param name="seachStr"></param>
        /// <param name="startDate"></param>
        /// <param name="endDate"></param>
        /// <returns></returns>
        public List<UserLoginLogModel> GetUserLoginLogListByUserId(string user_id, int pageIndex, int pageSize, string seachStr, string startDate, string endDate)
        {
            // startDate and endDate reach the DAL unparsed, along with the search text.
            return _iUserLoginLogDal.GetUserLoginLogListByUserId(user_id, pageIndex, pageSize, seachStr, startDate, endDate);
        }
        /// <summary>
        /// 获取登录日志总数
        /// </summary>
        /// <param name="user_id"></param>
        /// <param name="seachStr"></param>
        /// <param name="startDate"></param>
        /// <param name="endDate"></param>
        /// <returns></returns>
        public int GetUserLoginLogTotal(string user_id, string seachStr, string startDate, string endDate)
        {
            // Give this the same user, search and dates as the list call so the total matches the
            // pages.
            return _iUserLoginLogDal.GetUserLoginLogTotal(user_id, seachStr, startDate, endDate);
        }
    }
}
