/*
 * Handles account, shop, industry type, distributor and password calls to the web API. Most
 * methods build a query from Global.Setting.Token and the raw arguments, then reduce the reply to
 * a flag, an int, a record or a list. The methods on the /api/User path escape caller values with
 * EscapeQueryValue instead. ChangePwd on that path also reads the current user's mobile and clerk
 * id from Setting. Failure gives false, 0, null or an empty list, except that
 * getGetMoveUserShoplist returns null instead of an empty list.
 */
using DAL;
using static Selvania.Common.Global;
using Selvania.IDAL;
using Selvania.Model;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using Selvania.Common;

namespace Selvania.DAL
{
    /// <summary>
    /// 用户信息数据接入层
    /// </summary>
    public partial class UserInfoDAL : IUserInfoDAL
    {
        #region 一切

        /// <summary>
        /// Member registration data access, created once for each UserInfoDAL instance.
        /// </summary>
        private IMemberRegisterDAL _memberRegistreDAl = new MemberRegisterDAL();
        #endregion

        public List<sv_usershop> getGetMoveUserShoplist(string userid)
        {
            // Escapes the user id, so characters such as & or spaces reach the server as data; for
            // example, "a b" becomes "a%20b".
            CheckResult result = HttpUtils.Get("/api/User/getGetMoveUserShoplist?key=" + Setting.Token
                + "&userid=" + EscapeQueryValue(userid));
            if (result.succeed && result.values != null)
            {
                return JsonConvert.DeserializeObject<List<sv_usershop>>(result.values.ToString());
            }
            // Signals failure with null, not an empty list, so callers must check for null before
            // iterating.
            return null;
        }

        public CheckResult ChangePwd(string oldPassword, string newPassword)
        {
            // Escapes both passwords, but appends the mobile and clerk id from Setting as they
            // are. Setting.UserInfo and Setting.Salesclerk must be set, or building the URL throws
            // NullReferenceException.
            CheckResult result = HttpUtils.Get("/api/User/ChangePwd?key=" + Setting.Token 
                + "&oldPassword=" + EscapeQueryValue(oldPassword) + "&newPassword=" + EscapeQueryValue(newPassword)
                + "&mobile=" + Setting.UserInfo.sv_ul_mobile
                + "&sp_salesclerkid="+Setting.Salesclerk.SalesclerkId);
            // Returns the full CheckResult, so the caller reads the success flag and the error
            // text itself.
            return result;
        }

        /// <summary>
        /// Turns null into an empty parameter value; otherwise percent-encodes the value, so
        /// "a&amp;b=c" becomes "a%26b%3Dc".
        /// </summary>
        private static string EscapeQueryValue(string value)
        {
            return value == null ? string.Empty : Uri.EscapeDataString(value);
        }

        public bool IsUserIdExist(string user_id)
        {
            // Reads existence from the success flag alone, so a call that fails for any other
            // reason also returns false.
            return HttpUtils.Get("/api/UserInfo/IsUserIdExist?key=" + Global.Setting.Token + "&user_id=" + user_id).succeed;
        }

        public List<sv_userinfo> getuserinfolist(string user_id)
        {
            // Returns an empty list on failure.
            CheckResult result = HttpUtils.Get("/api/UserInfo/getuserinfolist?key=" + Global.Setting.Token + "&user_id=" + user_id);
            return result.succeed && result.values != null ? JsonConvert.DeserializeObject<List<sv_userinfo>>(result.values.ToString()) : new List<sv_userinfo>();
        }

        public List<sv_userinfo> Getuserloginlist(string aupplyshop_id, string targetshop_id)
        {
            // Passes the two shop ids through as raw text; returns an empty list on failure.
            CheckResult result = HttpUtils.Get("/api/UserInfo/Getuserloginlist?key=" + Global.Setting.Token + "&aupplyshop_id=" + aupplyshop_id + "&targetshop_id=" + targetshop_id);
            return result.succeed && result.values != null ? JsonConvert.DeserializeObject<List<sv_userinfo>>(result.values.ToString()) : new List<sv_userinfo>();
        }

        public bool DeleteIndustryType(int industrytype_id)
        {
            // Returns only the success flag.
            return HttpUtils.Get("/api/UserInfo/DeleteIndustryType?key=" + Global.Setting.Token + "&industrytype_id=" + industrytype_id).succeed;
        }

        public MemberSimpleDesc GetMemberSimpleDesc(string user_id, DateTime sv_ul_regdate)
        {
            // Writes the date with DateTime.ToString in the current culture, so the text the
            // server receives depends on the machine's regional settings.
            CheckResult result = HttpUtils.Get("/api/UserInfo/GetMemberSimpleDesc?key=" + Global.Setting.Token + "&user_id=" + user_id + "&sv_ul_regdate=" + sv_ul_regdate);
            return result.succeed && result.values != null ? JsonConvert.DeserializeObject<MemberSimpleDesc>(result.values.ToString()) : null;
        }

        public int RetrieveUserInfo(string user_id)
        {
            // Returns the numeric reply as an int, or 0 on failure.
            CheckResult result = HttpUtils.Get("/api/UserInfo/RetrieveUserInfo?key=" + Global.Setting.Token + "&user_id=" + user_id);
            return result.succeed && result.values != null ? Convert.ToInt32(result.values) : 0;
        }

        public int DeleteUserInfo(string user_id)
        {
            // Same shape as RetrieveUserInfo, but calls the DeleteUserInfo endpoint.
            CheckResult result = HttpUtils.Get("/api/UserInfo/DeleteUserInfo?key=" + Global.Setting.Token + "&user_id=" + user_id);
            return result.succeed && result.values != null ? Convert.ToInt32(result.values) : 0;
        }

        public int OperateUserInfo(sv_userinfo ui, string type, bool isSelf)
        {
            // Bool-to-string concatenation writes isSelf as "True" or "False"; the user record is
            // the JSON body.
            CheckResult result = HttpUtils.Post("/api/UserInfo/OperateUserInfo?key=" + Global.Setting.Token + "&type=" + type + "&isSelf=" + isSelf, JsonConvert.SerializeObject(ui));
            return result.succeed && result.values != null ? Convert.ToInt32(result.values) : 0;
        }

        public int OperateUserInfo3(sv_userinfo ui, string type, bool isSelf, int l)
        {
            // Same as OperateUserInfo, but with l added as a number and a different endpoint.
            CheckResult result = HttpUtils.Post("/api/UserInfo/OperateUserInfo3?key=" + Global.Setting.Token + "&type=" + type + "&isSelf=" + isSelf + "&l=" + l, JsonConvert.SerializeObject(ui));
            return result.succeed && result.values != null ? Convert.ToInt32(result.values) : 0;
        }

        public int OperateUserInfo1(sv_userinfo ui, string type, bool isSelf, int co)
        {
            // Same as OperateUserInfo, but with co added as a number and its own endpoint.
            CheckResult result = HttpUtils.Post("/api/UserInfo/OperateUserInfo1?key=" + Global.Setting.Token + "&type=" + type + "&isSelf=" + isSelf + "&co=" + co, JsonConvert.SerializeObject(ui));
            return result.succeed && result.values != null ? Convert.ToInt32(result.values) : 0;
        }

        public List<amaction> GetFunctionPackage()
        {
            // Sends no parameters beyond the key; returns an empty list on failure.
            CheckResult result = HttpUtils.Get("/api/UserInfo/GetFunctionPackage?key=" + Global.Setting.Token);
            return result.succeed && result.values != null ? JsonConvert.DeserializeObject<List<amaction>>(result.values.ToString()) : new List<amaction>();
        }

        public List<sv_userindustrytype> GetIndustryTypeIndex(string name)
        {
            // Sends name as raw text; returns an empty list on failure.
            CheckResult result = HttpUtils.Get("/api/UserInfo/GetIndustryTypeIndex?key=" + Global.Setting.Token + "&name=" + name);
            return result.succeed && result.values != null ? JsonConvert.DeserializeObject<List<sv_userindustrytype>>(result.values.ToString()) : new List<sv_userindustrytype>();
        }

        public List<sv_userindustrytype> GetIndustryType(int industrytype_id, string type)
        {
            // Sends industrytype_id and type; returns an empty list on failure.
            CheckResult result = HttpUtils.Get("/api/UserInfo/GetIndustryType?key=" + Global.Setting.Token + "&industrytype_id=" + industrytype_id + "&type=" + type);
            return result.succeed && result.values != null ? JsonConvert.DeserializeObject<List<sv_userindustrytype>>(result.values.ToString()) : new List<sv_userindustrytype>();
        }

        public int IsSameEmail(string user_id, string email)
        {
            // Returns the server's numeric reply unchanged, so 0 covers both failure and a zero
            // reply.
            CheckResult result = HttpUtils.Get("/api/UserInfo/IsSameEmail?key=" + Global.Setting.Token + "&user_id=" + user_id + "&email=" + email);
            return result.succeed && result.values != null ? Convert.ToInt32(result.values) : 0;
        }

        public int IsSameAccountNo(string user_id, string acountno)
        {
            // Same shape as IsSameEmail, but with the account number.
            CheckResult result = HttpUtils.Get("/api/UserInfo/IsSameAccountNo?key=" + Global.Setting.Token + "&user_id=" + user_id + "&acountno=" + acountno);
            return result.succeed && result.values != null ? Convert.ToInt32(result.values) : 0;
        }

        public CheckResult IsSameMobile(string user_id, string mobile)
        {
            // Unlike IsSameEmail, returns the raw CheckResult and leaves reading values and errmsg
            // to the caller.
            return HttpUtils.Get("/api/UserInfo/IsSameMobile?key=" + Global.Setting.Token + "&user_id=" + user_id + "&mobile=" + mobile);
        }

        public sv_userinfo GetUserInfoDetail(string user_id, int type, int p2)
        {
            // Sends type and p2 as numbers; returns null on failure.
            CheckResult result = HttpUtils.Get("/api/UserInfo/GetUserInfoDetail?key=" + Global.Setting.Token + "&user_id=" + user_id + "&type=" + type + "&p2=" + p2);
            return result.succeed && result.values != null ? JsonConvert.DeserializeObject<sv_userinfo>(result.values.ToString()) : null;
        }

        public sv_userinfo_total GetUserInfoList(string name, int status, int page, int count, int v)
        {
            // Returns a wrapper object, or null on failure; v is sent as a number alongside the
            // paging values.
            CheckResult result = HttpUtils.Get("/api/UserInfo/GetUserInfoList?key=" + Global.Setting.Token + "&name=" + name + "&status=" + status + "&page=" + page + "&count=" + count + "&v=" + v);
            return result.succeed && result.values != null ? JsonConvert.DeserializeObject<sv_userinfo_total>(result.values.ToString()) : null;
        }

        public sv_userinfo GetUserInfoByAccount(string account)
        {
            // Returns null on failure.
            CheckResult result = HttpUtils.Get("/api/UserInfo/GetUserInfoByAccount?key=" + Global.Setting.Token + "&account=" + account);
            return result.succeed && result.values != null ? JsonConvert.DeserializeObject<sv_userinfo>(result.values.ToString()) : null;
        }

        public int ChangePwd(string oldPassword, string newPassword, string userId)
        {
            // This overload uses the /api/UserInfo path with an explicit userId. It appends the
            // passwords without EscapeQueryValue and returns an int instead of a CheckResult.
            CheckResult result = HttpUtils.Get("/api/UserInfo/ChangePwd?key=" + Global.Setting.Token + "&oldPassword=" + oldPassword + "&newPassword=" + newPassword + "&userId=" + userId);
            return result.succeed && result.values != null ? Convert.ToInt32(result.values) : 0;
        }

        public int ChangeSalesclerkPwd(string oldPassword, string newPassword, string userId, int salesclerkId)
        {
            // Adds salesclerkId to the ChangePwd parameters; returns 0 on failure.
            CheckResult result = HttpUtils.Get("/api/UserInfo/ChangeSalesclerkPwd?key=" + Global.Setting.Token + "&oldPassword=" + oldPassword + "&newPassword=" + newPassword + "&userId=" + userId + "&salesclerkId=" + salesclerkId);
            return result.succeed && result.values != null ? Convert.ToInt32(result.values) : 0;
        }

        public bool UpdateLogo(string userId, string url, int id)
        {
            // Appends url as passed, next to userId and id; returns only the success flag.
            return HttpUtils.Get("/api/UserInfo/UpdateLogo?key=" + Global.Setting.Token + "&userId=" + userId + "&url=" + url + "&id=" + id).succeed;
        }

        public int l(string distributor_id, string sv_d_loginpwd)
        {
            // Sends distributor_id and sv_d_loginpwd to the l endpoint and returns its numeric
            // reply, or 0 on failure.
            CheckResult result = HttpUtils.Get("/api/UserInfo/l?key=" + Global.Setting.Token + "&distributor_id=" + distributor_id + "&sv_d_loginpwd=" + sv_d_loginpwd);
            return result.succeed && result.values != null ? Convert.ToInt32(result.values) : 0;
        }

        public int UpdateUserInfo(string d, string xinpwd, string con, string co)
        {
            // Passes d, xinpwd, con and co as raw text; returns the numeric reply or 0.
            CheckResult result = HttpUtils.Get("/api/UserInfo/UpdateUserInfo?key=" + Global.Setting.Token + "&d=" + d + "&xinpwd=" + xinpwd + "&con=" + con + "&co=" + co);
            return result.succeed && result.values != null ? Convert.ToInt32(result.values) : 0;
        }

        public int A(amfunactiontime a)
        {
            // Posts the record as JSON to the A endpoint; returns the numeric reply or 0.
            CheckResult result = HttpUtils.Post("/api/UserInfo/A?key=" + Global.Setting.Token, JsonConvert.SerializeObject(a));
            return result.succeed && result.values != null ? Convert.ToInt32(result.values) : 0;
        }

        public int distributor_id(string app)
        {
            // Sends app as text and returns the numeric reply, or 0 on failure.
            CheckResult result = HttpUtils.Get("/api/UserInfo/distributor_id?key=" + Global.Setting.Token + "&app=" + app);
            return result.succeed && result.values != null ? Convert.ToInt32(result.values) : 0;
        }

        public bool OperateMoveUserShopInfo(sv_usershop model)
        {
            // Posts the shop record as JSON; returns the success flag only.
            return HttpUtils.Post("/api/UserInfo/OperateMoveUserShopInfo?key=" + Global.Setting.Token, JsonConvert.SerializeObject(model)).succeed;
        }

        public sv_usershop GetMoveUserShopInfoByUserId(string user_id)
        {
            CheckResult result = HttpUtils.Get("/api/UserInfo/GetMoveUserShopInfoByUserId?key=" + Global.Setting.Token + "&user_id=" + user_id);
            // Returns one shop record, or null on failure.
            return result.succeed && result.values != null ? JsonConvert.DeserializeObject<sv_usershop>(result.values.ToString()) : null;
        }

        public bool UpdateUserVersionid(string user_id)
        {
            return HttpUtils.Get("/api/UserInfo/UpdateUserVersionid?key=" + Global.Setting.Token + "&user_id=" + user_id).succeed;
        }

        public bool SetDeliveryInfo(sv_userconfig model)
        {
            // Posts the configuration as JSON; returns the success flag only.
            return HttpUtils.Post("/api/UserInfo/SetDeliveryInfo?key=" + Global.Setting.Token, JsonConvert.SerializeObject(model)).succeed;
        }

        public int GetUserShopTotal(string queryTime)
        {
            CheckResult result = HttpUtils.Get("/api/UserInfo/GetUserShopTotal?key=" + Global.Setting.Token + "&queryTime=" + queryTime);
            // Returns the total for GetUserShopPageList with the same queryTime, or 0 on failure.
            return result.succeed && result.values != null ? Convert.ToInt32(result.values) : 0;
        }

        public List<sv_usershop> GetUserShopPageList(string queryTime, int pageIndex, int pageSize)
        {
            CheckResult result = HttpUtils.Get("/api/UserInfo/GetUserShopPageList?key=" + Global.Setting.Token + "&queryTime=" + queryTime + "&pageIndex=" + pageIndex + "&pageSize=" + pageSize);
            // Returns a page of shops, or an empty list on failure.
            return result.succeed && result.values != null ? JsonConvert.DeserializeObject<List<sv_usershop>>(result.values.ToString()) : new List<sv_usershop>();
        }

        public bool UpdateLastLoginTime(string userName)
        {
            // Keyed by user name rather than user id; returns the success flag only.
            return HttpUtils.Get("/api/UserInfo/UpdateLastLoginTime?key=" + Global.Setting.Token + "&userName=" + userName).succeed;
        }

        public sv_distributor DistributorLogin(string userName, string passWord)
        {
            // Sends both credentials in the query string as given; returns null when the call
            // fails or returns no values.
            CheckResult result = HttpUtils.Get("/api/UserInfo/DistributorLogin?key=" + Global.Setting.Token + "&userName=" + userName + "&passWord=" + passWord);
            return result.succeed && result.values != null ? JsonConvert.DeserializeObject<sv_distributor>(result.values.ToString()) : null;
        }

        public sv_distributor DistributorInfoById(int distributorId)
        {
            // Returns null on failure.
            CheckResult result = HttpUtils.Get("/api/UserInfo/DistributorInfoById?key=" + Global.Setting.Token + "&distributorId=" + distributorId);
            return result.succeed && result.values != null ? JsonConvert.DeserializeObject<sv_distributor>(result.values.ToString()) : null;
        }

        public List<SuccessionModel> GetSuccessionListByUserId(string user_id, int pageIndex, int pageSize, string seachStr, string startDate, string endDate)
        {
            // Sends the dates as the given strings, so their format is whatever the caller passes;
            // returns an empty list on failure.
            CheckResult result = HttpUtils.Get("/api/UserInfo/GetSuccessionListByUserId?key=" + Global.Setting.Token + "&user_id=" + user_id + "&pageIndex=" + pageIndex + "&pageSize=" + pageSize + "&seachStr=" + seachStr + "&startDate=" + startDate + "&endDate=" + endDate);
            return result.succeed && result.values != null ? JsonConvert.DeserializeObject<List<SuccessionModel>>(result.values.ToString()) : new List<SuccessionModel>();
        }

        public int GetSuccessionTotal(string user_id, string seachStr, string startDate, string endDate)
        {
            // Returns the total for the same user, search text and dates as
            // GetSuccessionListByUserId.
            CheckResult result = HttpUtils.Get("/api/UserInfo/GetSuccessionTotal?key=" + Global.Setting.Token + "&user_id=" + user_id + "&seachStr=" + seachStr + "&startDate=" + startDate + "&endDate=" + endDate);
            return result.succeed && result.values != null ? Convert.ToInt32(result.values) : 0;
        }

        public sv_userinfo Getuserinfo(string user_id)
        {
            // Returns null on failure.
            CheckResult result = HttpUtils.Get("/api/UserInfo/Getuserinfo?key=" + Global.Setting.Token + "&user_id=" + user_id);
            return result.succeed && result.values != null ? JsonConvert.DeserializeObject<sv_userinfo>(result.values.ToString()) : null;
        }
    }
}
