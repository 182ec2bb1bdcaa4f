/*
 * Wraps the Salesclerk web API for salesclerk accounts: existence checks, lookups, saving, counts,
 * deletion, password calls, catering authorization and login. Each request carries the session
 * token as key and maps the CheckResult to a bool, int, model or list. Several operations return
 * an int taken from values, with 0 on failure. The paged list uses a /System route rather than
 * /api/Salesclerk.
 */
using Selvania.IDAL;
using Selvania.Model;
using System;
using System.Collections.Generic;
using DAL;
using Newtonsoft.Json;
using Selvania.Common;
namespace Selvania.DAL
{
    public partial class SalesclerkDAL : ISalesclerkDAL
    {
        public bool ExistsAccount(string userId, int salesclerkid, string account)
        {
            // The yes/no answer comes from succeed only, so a failed request reads as false.
            return HttpUtils.Get("/api/Salesclerk/ExistsAccount?key=" + Global.Setting.Token + "&userId=" + userId + "&salesclerkid=" + salesclerkid + "&account=" + account).succeed;
        }

        public SalesclerkModel GetSalesclerkModelBySalesclerkId(int salesclerkId)
        {
            CheckResult result = HttpUtils.Get("/api/Salesclerk/GetSalesclerkModelBySalesclerkId?key=" + Global.Setting.Token + "&salesclerkId=" + salesclerkId);
            return result.succeed && result.values != null ? JsonConvert.DeserializeObject<SalesclerkModel>(result.values.ToString()) : null;
        }

        /// <summary>
        /// This string overload calls the same endpoint as the int overload, but sends a where
        /// parameter, unchanged, instead of salesclerkId.
        /// </summary>
        public SalesclerkModel GetSalesclerkModelBySalesclerkId(string where)
        {
            CheckResult result = HttpUtils.Get("/api/Salesclerk/GetSalesclerkModelBySalesclerkId?key=" + Global.Setting.Token + "&where=" + where);
            return result.succeed && result.values != null ? JsonConvert.DeserializeObject<SalesclerkModel>(result.values.ToString()) : null;
        }

        public int OperateSalesclerk(SalesclerkModel model)
        {
            CheckResult result = HttpUtils.Post("/api/Salesclerk/OperateSalesclerk?key=" + Global.Setting.Token, JsonConvert.SerializeObject(model));
            // The int in values is returned as it is, with 0 when the call fails or values is
            // null.
            return result.succeed && result.values != null ? Convert.ToInt32(result.values) : 0;
        }

        public int DataCount(string userid)
        {
            CheckResult result = HttpUtils.Get("/api/Salesclerk/DataCount?key=" + Global.Setting.Token + "&userid=" + userid);
            // DataCount and GetSalesclerkCount both take userid and return an int from values, but
            // they call different endpoints.
            return result.succeed && result.values != null ? Convert.ToInt32(result.values) : 0;
        }

        public int GetSalesclerkCount(string userid)
        {
            CheckResult result = HttpUtils.Get("/api/Salesclerk/GetSalesclerkCount?key=" + Global.Setting.Token + "&userid=" + userid);
            return result.succeed && result.values != null ? Convert.ToInt32(result.values) : 0;
        }

        public bool DeleteSalesclerk(int salesclerkId, string userId)
        {
            return HttpUtils.Get("/api/Salesclerk/DeleteSalesclerk?key=" + Global.Setting.Token + "&salesclerkId=" + salesclerkId + "&userId=" + userId).succeed;
        }

        public int ChangePwd(string oldPassword, string newPassword, int salesclerkId)
        {
            CheckResult result = HttpUtils.Get("/api/Salesclerk/ChangePwd?key=" + Global.Setting.Token + "&oldPassword=" + oldPassword + "&newPassword=" + newPassword + "&salesclerkId=" + salesclerkId);
            // The int result is read from values; 0 means a failed call or a zero reply.
            return result.succeed && result.values != null ? Convert.ToInt32(result.values) : 0;
        }

        public int CheckPwd(string opass, string userid)
        {
            CheckResult result = HttpUtils.Get("/api/Salesclerk/CheckPwd?key=" + Global.Setting.Token + "&opass=" + opass + "&userid=" + userid);
            return result.succeed && result.values != null ? Convert.ToInt32(result.values) : 0;
        }

        public bool AuthorizeWechatCateringBySalesclerkId(string userId, int salesclerkId, bool operateType)
        {
            // operateType is sent as the text True or False through bool.ToString.
            return HttpUtils.Get("/api/Salesclerk/AuthorizeWechatCateringBySalesclerkId?key=" + Global.Setting.Token + "&userId=" + userId + "&salesclerkId=" + salesclerkId + "&operateType=" + operateType).succeed;
        }

        public CheckResult CateringSalesclerkLogin(string userName, string password, string loginIp)
        {
            // The whole CheckResult is returned so the caller can read the login reply, not just
            // succeed.
            return HttpUtils.Get("/api/Salesclerk/CateringSalesclerkLogin?key=" + Global.Setting.Token + "&userName=" + userName + "&password=" + password + "&loginIp=" + loginIp);
        }

        public List<SalesclerkModel> GetSalesclerkPageList(string user_id, int pageIndex, int pageSize)
        {
            // 与 EmployeeDAL.GetSalesclerkModelPageList 同一接口，结果在 Result 中
            CheckResult result = HttpUtils.Get("/System/GetSalesclerkPageList?key=" + Global.Setting.Token + "&user_id=" + user_id + "&page=" + pageIndex + "&pagesize=" + pageSize);
            // pageIndex is sent under the name page and pageSize under pagesize. An empty list is
            // returned when succeed is false or Result is null.
            return result.succeed && result.Result != null ? JsonConvert.DeserializeObject<List<SalesclerkModel>>(result.Result.ToString()) : new List<SalesclerkModel>();
        }
    }
}
