/*
 * Sends operation-log writes and queries to a remote HTTP API through HttpUtils. Each request
 * carries Global.Setting.Token as the key query parameter. When a call fails or returns no values,
 * results fall back to false, an empty list or zero.
 */
using Selvania.IDAL;
using Selvania.Model;
using Selvania.Common;
using Dal;
using System;
using System.Collections.Generic;
using DAL;
using Newtonsoft.Json;

namespace Selvania.DAL
{
    public partial class Log_operateDAL : ILog_operateDAL
    {
        public bool AddLog_operate(Log_operateModel model)
        {
            // The model goes in the body as JSON, and only the response's succeed flag comes back.
            return HttpUtils.Post("/api/Log_operate/AddLog_operate?key=" + Global.Setting.Token, JsonConvert.SerializeObject(model)).succeed;
        }

        public List<Log_operateModel> GetLog_operatePageList(string userid, int pageIndex, int pageSize, string seach)
        {
            // The arguments are concatenated into the query string as given.
            CheckResult result = HttpUtils.Get("/api/Log_operate/GetLog_operatePageList?key=" + Global.Setting.Token + "&userid=" + userid + "&pageIndex=" + pageIndex + "&pageSize=" + pageSize + "&seach=" + seach);
            // values is turned back into text with ToString and parsed as a JSON array of log
            // models.
            return result.succeed && result.values != null ? JsonConvert.DeserializeObject<List<Log_operateModel>>(result.values.ToString()) : new List<Log_operateModel>();
        }

        public int GetLog_operatePageTotal(string userid, string seach)
        {
            CheckResult result = HttpUtils.Get("/api/Log_operate/GetLog_operatePageTotal?key=" + Global.Setting.Token + "&userid=" + userid + "&seach=" + seach);
            // A failed call and a true total of zero both yield 0, so callers cannot tell them
            // apart.
            return result.succeed && result.values != null ? Convert.ToInt32(result.values) : 0;
        }
    }
}
