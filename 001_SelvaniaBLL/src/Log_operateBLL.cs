/*
 * Records and reads operation log entries by forwarding to the injected ILog_operateDAL without
 * any checks. GetLog_operatePageList and GetLog_operatePageTotal take the same userid and seach
 * filter. A paged view calls both with identical filters to get one page and the total that goes
 * with it.
 */
using Selvania.IBLL;
using Selvania.IDAL;
using Selvania.Model;
using System.Collections.Generic;

namespace Selvania.BLL
{
    public class Log_operateBLL : ILog_operateBLL
    {
        /// <summary>
        /// Assigned once by the constructor; every method depends on it.
        /// </summary>
        ILog_operateDAL _iLog_operateDAL;

        public Log_operateBLL(ILog_operateDAL iLog_operateDAL)
        {
            this._iLog_operateDAL = iLog_operateDAL;
        }
        /// <summary>
        /// 添加日志信息
        /// </summary>
        /// <param name="model"></param>
        /// <returns></returns>
        public bool AddLog_operate(Log_operateModel model)
        {
            return _iLog_operateDAL.AddLog_operate(model);
        }
        /// <summary>
        /// 获取日志列表
        /// </summary>
        /// <param name="userid"></param>
        /// <param name="pageIndex"></param>
        /// <param name="pageSize"></param>
        /// <param name="seach"></param>
        /// <returns></returns>
        public List<Log_operateModel> GetLog_operatePageList(string userid, int pageIndex, int pageSize, string seach)
        {
            return _iLog_operateDAL.GetLog_operatePageList(userid, pageIndex, pageSize, seach);
        }

        /// <summary>
        /// 获取日志总数
        /// </summary>
        /// <param name="userid"></param>
        /// <param name="seach"></param>
        /// <returns></returns>
        public int GetLog_operatePageTotal(string userid, string seach)
        {
            return _iLog_operateDAL.GetLog_operatePageTotal(userid, seach);
        }
    }
}
