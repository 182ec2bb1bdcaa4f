/*
 * Declares data access for operation logs: adding an entry, and a searchable paged list with a
 * matching total per user.
 */
using System;
using System.Collections.Generic;
using Selvania.Model;

namespace Selvania.IDAL
{
    public interface ILog_operateDAL
    {
        bool AddLog_operate(Log_operateModel model);
        List<Log_operateModel> GetLog_operatePageList(string userid, int pageIndex, int pageSize, string seach);
        int GetLog_operatePageTotal(string userid, string seach);
    }
}
