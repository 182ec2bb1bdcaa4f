/*
 * Wraps the member endpoints of a remote HTTP API in static calls that each return a ResultInfo.
 * Every method builds a URL that carries the token, sends it through HttpHelper and receives a
 * CheckResult. A transport failure passes HttpHelper's message straight through. A CheckResult
 * whose succeed flag is false, or whose values are null, becomes a failure message made of a
 * Chinese prefix plus ToErrorMsg. Data and IsSucc are filled only when both checks pass. The two
 * query methods log and absorb exceptions, while the add method lets them reach the caller.
 */
using Selvania.Common;
using Selvania.Model;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System;
using System.Collections.Generic;

namespace Selvania.DAL
{
    public static class MemberService
    {
        #region 添加会员
        /// <summary>
        /// 添加会员
        /// </summary>
        public static ResultInfo<bool> Addmemberregister(string token, MemberRegisterModel model)
        {
            ResultInfo<bool> result = new ResultInfo<bool>();

            var url = "api/User/" + token;
            // The model is sent whole as a JSON body, and the token is the last route segment
            // rather than a key query parameter. There is no try/catch here, so serialization or
            // HTTP exceptions reach the caller.
            ResultInfo<CheckResult> temp = new HttpHelper().HttpPost<CheckResult>(url, JsonConvert.SerializeObject(model)
                , null);

            if (!temp.IsSucc)
            {
                result.Msg = temp.Msg;
                return result;

            }
            var checkResult = temp.Data;
            // A response that reports success but carries null values still counts as a failed
            // add.
            if (!checkResult.succeed || ((dynamic)checkResult.values) == null)
            {
                result.Msg = "添加会员失败"+checkResult.ToErrorMsg();
                return result;
            }

            // The chained assignment sets both Data and IsSucc to true.
            result.Data = result.IsSucc = true;
            return result;
        }
        #endregion

        #region 获取会员列表
        /// <summary>
        /// Returns a tuple of a count and one page of members. The search text and card number go
        /// into the query string, and the other filters are sent empty; a null cardNo interpolates
        /// as an empty cardno value.
        /// </summary>
        public static ResultInfo<Tuple<int, List<MemberRegisterModel>>> GetMemberList(string token,
            int pageIndex, int pageSize, string search, string cardNo = null)
        {
            var result = new ResultInfo<Tuple<int, List<MemberRegisterModel>>>();
            try
            {
                string url = $"/api/user/GetMemberList?key={token}&page={pageIndex}&top={pageSize}&dengji=&fenzhu=&liusi=&sectkey={search}&biaoqian=&birthday=&hasmoney=&range=false&range=0&cardno={cardNo}";

                var temp = new HttpHelper().HttpGet<CheckResult>(url);
                if (!temp.IsSucc)
                {
                    result.Msg = temp.Msg;
                    return result;
                }

                var checkResult = temp.Data;
                if (!checkResult.succeed || ((dynamic)checkResult.values) == null)
                {
                    result.Msg = "查询会员失败" + checkResult.ToErrorMsg();
                    return result;
                }

                // The values are cast to JObject, so a payload that is not an object throws and
                // lands in the catch below. Members are then read from each element of its list
                // array through the list[*] path.
                JObject json = (JObject)checkResult.values;
                var list = json.GetValues<MemberRegisterModel>("list[*]");
                var total = pageSize * json.GetValue<int>("total");

                result.Data = new Tuple<int, List<MemberRegisterModel>>(total, list);
                result.IsSucc = true;

            }
            catch (Exception e)
            {
                // The exception is logged and turned into a generic message, so the caller sees a
                // failed result rather than an exception.
                AppLogger.Error(e.Message, e);
                result.Msg = "查询会员期间，应用程序发生异常";
            }

            return result;
        }

        #endregion

        /// <summary>
        /// Uses the same request pattern and checks as the list query, but maps the whole values
        /// object onto Member_statistics with ToObject.
        /// </summary>
        public static ResultInfo<Member_statistics> GetUser_Coutnt(string token)
        {

            var result = new ResultInfo<Member_statistics>();
            try
            {
                string url = $"/api/user/GetUser_Coutnt?key={token}";

                var temp = new HttpHelper().HttpGet<CheckResult>(url);
                if (!temp.IsSucc)
                {
                    result.Msg = temp.Msg;
                    return result;
                }

                var checkResult = temp.Data ;
                if (!checkResult.succeed || ((dynamic)checkResult.values) == null)
                {
                    result.Msg = "查询会员失败" + checkResult.ToErrorMsg();
                    return result;
                }
                JObject json = (JObject)checkResult.values;
                result.Data = json.ToObject<Member_statistics>();
                result.IsSucc = true;

            }
            catch (Exception e)
            {
                AppLogger.Error(e.Message, e);
                result.Msg = "查询会员期间，应用程序发生异常";
            }
            return result;

        }

    }
}
