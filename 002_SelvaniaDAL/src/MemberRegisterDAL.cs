/*
 * Implements the member-register data access interface by calling a REST server over HTTP rather
 * than querying a database. Each method that does real work builds a URL from a path and the
 * session token in Common.Global.Setting.Token. It sends the model as JSON through DAL.HttpUtils
 * and turns the CheckResult reply into a model, a bool, or the result itself. The class keeps no
 * state of its own. The token and server URL are read from globals on every call, so they must be
 * set before any method here is used.
 */
using Selvania.IDAL;
using Selvania.Model;
using Selvania.Model.Map;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;

namespace Selvania.DAL
{
    public class MemberRegisterDAL : IMemberRegisterDAL
    {
        /// <summary>
        /// Posts the whole model as JSON. The token goes in as a path segment here, while most
        /// other calls pass it as a key query parameter. The HttpUtils result is returned
        /// unchanged.
        /// </summary>
        public CheckResult Addmemberregister(MemberRegisterModel model)
        {
            CheckResult result = global::DAL.HttpUtils.Post("api/User/" + Common.Global.Setting.Token, Newtonsoft.Json.JsonConvert.SerializeObject(model));
            return result;
        }
        public CheckResult Updatememberregister(MemberRegisterModel model)
        {
            CheckResult result = new CheckResult();
            // Uses RestClient directly because the update needs a PUT. Its endpoint must carry the
            // full Common.Global.ServerUrl prefix, whereas HttpUtils.Post and Get are given
            // relative paths.
            var client = new global::DAL.HttpUtils.RestClient();
            client.EndPoint = Common.Global.ServerUrl + "api/User/" + Common.Global.Setting.Token;
            client.Method = global::DAL.HttpVerb.PUT;
            client.PostData = (Newtonsoft.Json.JsonConvert.SerializeObject(model));
            client.ContentType = "application/json";
            result = client.MakeRequest();
            // A failed request is handed back as-is. On success, values holds the server's own
            // serialized CheckResult, which is unwrapped and replaces the outer result, so the
            // caller sees the server's succeed flag.
            if (!result.succeed) return result;
            result = Newtonsoft.Json.JsonConvert.DeserializeObject<CheckResult>(result.values.ToString());
            return result;
        }
        public CheckResult Replacecardno(MemberRegisterModel model, out int msg)
        {
            CheckResult result = new CheckResult();
            // The out parameter must be assigned before returning; it stays 0 on every path.
            msg = 0;
            result = global::DAL.HttpUtils.Post("api/User/Replacecardno?key=" + Common.Global.Setting.Token, Newtonsoft.Json.JsonConvert.SerializeObject(model));
            // The server reports the card-replacement outcome as a code in values. Only codes 3,
            // 2, -2 and -3 are swapped for user-facing messages: card number already exists, card
            // invalid or already issued to this member, no permission, and member not allowed
            // across stores. The succeed flag is left untouched. Any other value, including null
            // (the ?. makes every comparison false), is passed through as it came.
            if (result.values?.ToString() == "3")
            {
                result.values = "补卡失败。此卡号已存在,请查询卡号信息重新操作补卡";
            }
            else if (result.values?.ToString() == "2")
            {
                result.values = "补卡失败,此卡无效,当前会员已补过此卡号，请重新补卡";
            }
            else if (result.values?.ToString() == "-2")
            {
                result.values = "你没有该操作权限";
            }
            else if (result.values?.ToString() == "-3")
            {
                result.values = "当前会员不支持跨店操作";
            }
            return result;
        }
        public bool Updatememberregister(string name, object value, string Menber_id)
        {
            // Updates a single field: name and value travel as a FormModel body, and the member id
            // goes in the query string.
            CheckResult result = global::DAL.HttpUtils.Post("api/User/Updatememberregister?key=" + Common.Global.Setting.Token + "&memberId=" + Menber_id, Newtonsoft.Json.JsonConvert.SerializeObject(new global::Model.FormModel { name = name, value = value }));
            // Only the transport flag is returned, so anything the server put in values is
            // dropped.
            return result.succeed;
        }

        public bool compareMes(string where)
        {
            throw new NotImplementedException();
        }

        public int GetUser_count(string where)
        {
            throw new NotImplementedException();
        }

        public List<MemberRegisterModel> GetUser_List(string where, int page)
        {
            throw new NotImplementedException();
        }

        public List<MemberRegisterModel> GetUser_List(string where, int page, int top)
        {
            throw new NotImplementedException();
        }

        public List<MemberRegisterModel> GetMemberListByFilter(string sqlStr)
        {
            throw new NotImplementedException();
        }

        public List<MemberRegisterModel> GetUser_List(string where)
        {
            throw new NotImplementedException();
        }

        public List<MemberRegisterModel> GetUser_List(string where, int page, int top, string order)
        {
            throw new NotImplementedException();
        }

        public MemberRegisterModel GetUserModel(string member_id, string key)
        {
            string url = "/api/user/" + member_id + "?key=" + Common.Global.Setting.Token;
            CheckResult result = global::DAL.HttpUtils.Get(url);
            // On failure or an empty reply this returns a new, empty model instead of null.
            // Callers therefore have to check its fields. Getsv_userconfig below returns null in
            // the same situation.
            if (result.succeed && result.values != null)
            {
                return (Model.MemberRegisterModel)Newtonsoft.Json.JsonConvert.DeserializeObject<Model.MemberRegisterModel>((result.values).ToString());
            }
            else { return new MemberRegisterModel(); }
        }

        public MemberRegisterModel QueryUserModel(string where)
        {
            throw new NotImplementedException();
        }

        public sv_userconfig Getsv_userconfig()
        {
            // Reads the user's settings page and deserializes values into sv_userconfig. It
            // returns null when the request fails or values is null.
            CheckResult result = global::DAL.HttpUtils.Get("/System/GetUserPage?key=" + Common.Global.Setting.Token);
            if (result.succeed && result.values != null)
            {
                return (Model.sv_userconfig)Newtonsoft.Json.JsonConvert.DeserializeObject<Model.sv_userconfig>((result.values).ToString());
            }
            else { return null; }
        }

        public List<sv_membertag> Getsv_membertag(string user_id)
        {
            throw new NotImplementedException();
        }

        public List<sv_memberlevel> Getsv_memberlevel(string user_id, int type = 0)
        {
            throw new NotImplementedException();
        }

        public List<sv_membergroup> Getsv_membergroup(string user_id)
        {
            throw new NotImplementedException();
        }

        public bool delete(string meber_id, string user_id, string sv_mr_modifier = "")
        {
            bool result = true;

            // Every argument travels in the query string, and the body is an empty string. With
            // the default modifier the URL ends in "&sv_mr_modifier=" with an empty value. The
            // initial true is always overwritten by the request's succeed flag.
            CheckResult checkResult = global::DAL.HttpUtils.Post("/api/user/DeleteMember?key=" + Common.Global.Setting.Token + "&memberId=" + meber_id + "&userId=" + user_id + "&sv_mr_modifier=" + sv_mr_modifier, "");
            result = checkResult.succeed;
            return result;
        }

        public List<sv_memberpointrecord> Getsv_memberpointrecord(string member_id)
        {
            throw new NotImplementedException();
        }

        public MemberRegisterModel getmemberregister(string member_id, string user_id, string sv_mr_pwd = "")
        {
            throw new NotImplementedException();
        }

        public MemberInfoModel GetMemberInfoByMemberId(string member_id, string user_id)
        {
            throw new NotImplementedException();
        }

        public MemberInfoModel GetMemberInfoByMemberCardNo(string cardNo, string user_id)
        {
            throw new NotImplementedException();
        }

        public RecommendedPeopleModel GetMemberlistByRecommendedPeopleid(string RecommendedPeopleid, string user_id)
        {
            throw new NotImplementedException();
        }

        public List<MemberRegisterModel> GetMemberRegisterListByUserId(string userId, int pageIndex, int pageSize, string creationDate)
        {
            throw new NotImplementedException();
        }

        public int GetMemberRegisterTotalByUserId(string userId, string creationDate)
        {
            throw new NotImplementedException();
        }

        public string GetShopUserOpenIdByMemberId(string memberId)
        {
            throw new NotImplementedException();
        }

        public AllCodeLibraries GetGoodsInfoByBarcode(string barcode)
        {
            throw new NotImplementedException();
        }

        public List<sv_arrears_listModel> GetArrearsList(string memberid, string user_id)
        {
            throw new NotImplementedException();
        }

        public bool Repayment(List<RepaymentParameterModel> repaymentList)
        {
            throw new NotImplementedException();
        }

        public List<sv_pay_recordModel> GetRepaymentList(long memberid)
        {
            throw new NotImplementedException();
        }

        public bool DeleteArrearsList(long[] list)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// Returns 0 for every card and phone without contacting the server.
        /// </summary>
        public int CheckCardAndPhone(string card, string phone)
        {
            return 0;
        }
    }
}
