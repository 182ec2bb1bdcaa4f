/*
 * Stores and queries user login-log records through the same remote HTTP API pattern,
 * authenticating each call with Global.Setting.Token in the key parameter. The page-list and total
 * calls take the same user, search and date filters, so a caller can pair a page with its total
 * count.
 */
using Dal;
using Selvania.IDAL;
using Selvania.Model;
using System;
using System.Collections.Generic;
using DAL;
using Newtonsoft.Json;
using Selvania.Common;

namespace Selvania.DAL
{
    public partial class UserLoginLogDAL : IUserLoginLogDAL
    {
        public bool AddUserLoginLog(UserLoginLogModel model)
        {
            // The login-log model is serialized to JSON for the POST body, and the method returns
            // whether the API reported success.
            return HttpUtils.Post("/api/UserLoginLog/AddUserLoginLog?key=" + Global.Setting.Token, JsonConvert.SerializeObject(model)).succeed;
        }

        public List<UserLoginLogModel> GetUserLoginLogListByUserId(string user_id, int pageIndex, int pageSize, string seachStr, string startDate, string endDate)
        {
            // The dates are passed as strings, so their format is whatever the API accepts.
            CheckResult result = HttpUtils.Get("/api/UserLoginLog/GetUserLoginLogListByUserId?key=" + Global.Setting.Token + "&user_id=" + user_id + "&pageIndex=" + pageIndex + "&pageSize=" + pageSize + "&seachStr=" + seachStr + "&startDate=" + startDate + "&endDate=" + endDate);
            // A failed call gives an empty list rather than null, so callers can iterate it
            // directly.
            return result.succeed && result.values != null ? JsonConvert.DeserializeObject<List<UserLoginLogModel>>(result.values.ToString()) : new List<UserLoginLogModel>();
        }

        public int GetUserLoginLogTotal(string user_id, string seachStr, string startDate, string endDate)
        {
            CheckResult result = HttpUtils.Get("/api/UserLoginLog/GetUserLoginLogTotal?key=" + Global.Setting.Token + "&user_id=" + user_id + "&seachStr=" + seachStr + "&startDate=" + startDate + "&endDate=" + endDate);
            // Convert.ToInt32 reads the returned value, and the method returns 0 on failure or
            // when no value comes back.
            return result.succeed && result.values != null ? Convert.ToInt32(result.values) : 0;
        }
    }
}
