/*
 * Manages user functions and function packages through the web API, with per-id calls, detail
 * lookups, paged lists and posted records for each kind. Numeric replies become an int, with 0 on
 * failure. Detail and list lookups return null on failure. GetAllUserFunction returns the raw
 * reply value.
 */
using Selvania.IDAL;
using Selvania.Model;
using Selvania.Model.Map;
using System;
using System.Collections.Generic;
using DAL;
using Newtonsoft.Json;
using Selvania.Common;

namespace Selvania.DAL
{
    public class UserFunctionDAL : IUserFunctionDAL
    {
        /// <summary>
        /// Puts the package id in the query and returns the server's numeric reply, or 0 on
        /// failure.
        /// </summary>
        public int RetrieveUFP(int package_id)
        {
            CheckResult result = HttpUtils.Get("/api/UserFunction/RetrieveUFP?key=" + Global.Setting.Token + "&package_id=" + package_id);
            return result.succeed && result.values != null ? Convert.ToInt32(result.values) : 0;
        }

        /// <summary>
        /// Same shape as RetrieveUFP, but calls the DeleteUFP endpoint.
        /// </summary>
        public int DeleteUFP(int package_id)
        {
            CheckResult result = HttpUtils.Get("/api/UserFunction/DeleteUFP?key=" + Global.Setting.Token + "&package_id=" + package_id);
            return result.succeed && result.values != null ? Convert.ToInt32(result.values) : 0;
        }

        /// <summary>
        /// Posts the package as JSON and returns the reply value as an int, or 0 on failure.
        /// </summary>
        public int OperateUFP(sv_userfunctionpackage ufp)
        {
            CheckResult result = HttpUtils.Post("/api/UserFunction/OperateUFP?key=" + Global.Setting.Token, JsonConvert.SerializeObject(ufp));
            return result.succeed && result.values != null ? Convert.ToInt32(result.values) : 0;
        }

        /// <summary>
        /// Returns result.values as it is, without checking succeed or parsing, so callers receive
        /// whatever object the reply held.
        /// </summary>
        public object GetAllUserFunction()
        {
            CheckResult result = HttpUtils.Get("/api/UserFunction/GetAllUserFunction?key=" + Global.Setting.Token);
            return result.values;
        }

        /// <summary>
        /// Returns one package, or null when the call fails or sends nothing.
        /// </summary>
        public sv_userfunctionpackage GetUFPDetail(int package_id)
        {
            CheckResult result = HttpUtils.Get("/api/UserFunction/GetUFPDetail?key=" + Global.Setting.Token + "&package_id=" + package_id);
            return result.succeed && result.values != null ? JsonConvert.DeserializeObject<sv_userfunctionpackage>(result.values.ToString()) : null;
        }

        /// <summary>
        /// Returns one wrapper object for the page rather than a list, so a failed call yields null
        /// instead of an empty list.
        /// </summary>
        public sv_userfunctionpackage_total GetUFPList(string name, int status, int page, int count)
        {
            CheckResult result = HttpUtils.Get("/api/UserFunction/GetUFPList?key=" + Global.Setting.Token + "&name=" + name + "&status=" + status + "&page=" + page + "&count=" + count);
            return result.succeed && result.values != null ? JsonConvert.DeserializeObject<sv_userfunctionpackage_total>(result.values.ToString()) : null;
        }

        /// <summary>
        /// Same numeric-reply shape as RetrieveUFP, keyed by userfunction_id.
        /// </summary>
        public int RetrieveUserFunction(int userfunction_id)
        {
            CheckResult result = HttpUtils.Get("/api/UserFunction/RetrieveUserFunction?key=" + Global.Setting.Token + "&userfunction_id=" + userfunction_id);
            return result.succeed && result.values != null ? Convert.ToInt32(result.values) : 0;
        }

        /// <summary>
        /// Same shape as DeleteUFP, keyed by userfunction_id; returns 0 on failure.
        /// </summary>
        public int DeleteUserFunction(int userfunction_id)
        {
            CheckResult result = HttpUtils.Get("/api/UserFunction/DeleteUserFunction?key=" + Global.Setting.Token + "&userfunction_id=" + userfunction_id);
            return result.succeed && result.values != null ? Convert.ToInt32(result.values) : 0;
        }

        /// <summary>
        /// Returns null on failure.
        /// </summary>
        public sv_userfunction GetUserFunctionDetail(int userfunction_id)
        {
            CheckResult result = HttpUtils.Get("/api/UserFunction/GetUserFunctionDetail?key=" + Global.Setting.Token + "&userfunction_id=" + userfunction_id);
            return result.succeed && result.values != null ? JsonConvert.DeserializeObject<sv_userfunction>(result.values.ToString()) : null;
        }

        /// <summary>
        /// Passes name, status, page and count through; returns null on failure.
        /// </summary>
        public sv_userfunction_total GetUserFunctionList(string name, int status, int page, int count)
        {
            CheckResult result = HttpUtils.Get("/api/UserFunction/GetUserFunctionList?key=" + Global.Setting.Token + "&name=" + name + "&status=" + status + "&page=" + page + "&count=" + count);
            return result.succeed && result.values != null ? JsonConvert.DeserializeObject<sv_userfunction_total>(result.values.ToString()) : null;
        }

        /// <summary>
        /// Returns the reply value as text, or an empty string on failure, instead of an int as
        /// OperateUFP does.
        /// </summary>
        public string OperateUserFunction(sv_userfunction uf)
        {
            CheckResult result = HttpUtils.Post("/api/UserFunction/OperateUserFunction?key=" + Global.Setting.Token, JsonConvert.SerializeObject(uf));
            return result.succeed && result.values != null ? result.values.ToString() : "";
        }
    }
}
