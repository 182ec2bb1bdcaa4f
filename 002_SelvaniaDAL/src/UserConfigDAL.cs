/*
 * Writes user configuration, member levels, member groups, tags and shop data, and starts data
 * clearing, through the web API. Most methods return the call's success flag, or a count that is 0
 * on failure. SaveConfigdetailList instead posts to a take-out endpoint through PostRetrunString
 * and returns 3 when the reply value can't be read.
 */
using DAL;
using static Selvania.Common.Global;
using Selvania.IDAL;
using Selvania.Model;
using Selvania.Model.Map;
using Newtonsoft.Json;
using System;
using System.Data.SQLite;
using System.Linq.Expressions;
using System.Security.Cryptography;
using System.Windows;
using System.Collections.Generic;
using Selvania.Common;

namespace Selvania.DAL
{
    public class UserConfigDAL : IUserConfigDAL
    {
        /// <summary>
        /// Does not check the success flag; the reply value alone decides the result.
        /// </summary>
        public int SaveConfigdetailList(UserModuleConfigdetailModel configdetailModel)
        {
            CheckResult resonse = HttpUtils.PostRetrunString("/api/TakeOutFood/SaveConfigdetailList?key=" + Setting.Token, JsonConvert.SerializeObject(configdetailModel), "");
            try
            {
                // Returns the reply value as that number when it converts to an int.
                return Convert.ToInt32(resonse.values);

            }
            catch (Exception)
            {
                // Returns 3 on any exception while reading the reply, such as a non-numeric value
                // or a null result object.
                return 3;
            }
        }

        /// <summary>
        /// Sends set and where as raw text and returns only the success flag.
        /// </summary>
        public bool UpdateUserconfig(String set, String where)
        {
            return HttpUtils.Get("/api/UserConfig/UpdateUserconfig?key=" + Global.Setting.Token + "&set=" + set + "&where=" + where).succeed;
        }

        /// <summary>
        /// Puts the user id in the query and sends the level list as the JSON body.
        /// </summary>
        public bool Update_memberlevel(List<sv_memberlevel> list, String user_id)
        {
            return HttpUtils.Post("/api/UserConfig/Update_memberlevel?key=" + Global.Setting.Token + "&user_id=" + user_id, JsonConvert.SerializeObject(list)).succeed;
        }

        /// <summary>
        /// Returns only whether the server accepted the call.
        /// </summary>
        public bool Delete_memberlevel(int id, string user_id)
        {
            return HttpUtils.Get("/api/UserConfig/Delete_memberlevel?key=" + Global.Setting.Token + "&id=" + id + "&user_id=" + user_id).succeed;
        }

        public bool Delete_Membergroup(int id, string user_id)
        {
            return HttpUtils.Get("/api/UserConfig/Delete_Membergroup?key=" + Global.Setting.Token + "&id=" + id + "&user_id=" + user_id).succeed;
        }

        /// <summary>
        /// Sends id, name and user_id in the query and returns only the success flag.
        /// </summary>
        public bool UpdateMembergroup(int id, string name, string user_id)
        {
            return HttpUtils.Get("/api/UserConfig/UpdateMembergroup?key=" + Global.Setting.Token + "&id=" + id + "&name=" + name + "&user_id=" + user_id).succeed;
        }

        /// <summary>
        /// Sends name and color as text next to the id and user id.
        /// </summary>
        public bool Disposetag(int id, string name, string color, string user_id)
        {
            return HttpUtils.Get("/api/UserConfig/Disposetag?key=" + Global.Setting.Token + "&id=" + id + "&name=" + name + "&color=" + color + "&user_id=" + user_id).succeed;
        }

        public bool ClearData(string[] strin, string user_id)
        {
            // Joins the array with commas, so {"a","b"} is sent as strin=a,b. An empty array sends
            // an empty value, and a null array throws ArgumentNullException.
            return HttpUtils.Get("/api/UserConfig/ClearData?key=" + Global.Setting.Token + "&strin=" + string.Join(",", strin) + "&user_id=" + user_id).succeed;
        }

        /// <summary>
        /// Joins the array the same way as ClearData, and adds pageSize as a number.
        /// </summary>
        public bool ClearDataBySize(string[] strin, string user_id, int pageSize)
        {
            return HttpUtils.Get("/api/UserConfig/ClearDataBySize?key=" + Global.Setting.Token + "&strin=" + string.Join(",", strin) + "&user_id=" + user_id + "&pageSize=" + pageSize).succeed;
        }

        /// <summary>
        /// Returns the row count as an int, or 0 on failure.
        /// </summary>
        public int GetClearDataRowCount(string user_id)
        {
            CheckResult result = HttpUtils.Get("/api/UserConfig/GetClearDataRowCount?key=" + Global.Setting.Token + "&user_id=" + user_id);
            return result.succeed && result.values != null ? Convert.ToInt32(result.values) : 0;
        }

        /// <summary>
        /// Posts the whole user record as JSON and returns only the success flag.
        /// </summary>
        public Boolean UpdateShop(sv_userinfo model)
        {
            return HttpUtils.Post("/api/UserConfig/UpdateShop?key=" + Global.Setting.Token, JsonConvert.SerializeObject(model)).succeed;
        }

        /// <summary>
        /// Posts the SMS record as JSON and returns the success flag.
        /// </summary>
        public Boolean DeductionSmsByUserid(sms_smslist model)
        {
            return HttpUtils.Post("/api/UserConfig/DeductionSmsByUserid?key=" + Global.Setting.Token, JsonConvert.SerializeObject(model)).succeed;
        }

        /// <summary>
        /// Sends creationDate as the text it was given; returns an empty list on failure.
        /// </summary>
        public List<sv_userconfig> GetUserConfigList(int pageIndex, int pageSize, string creationDate)
        {
            CheckResult result = HttpUtils.Get("/api/UserConfig/GetUserConfigList?key=" + Global.Setting.Token + "&pageIndex=" + pageIndex + "&pageSize=" + pageSize + "&creationDate=" + creationDate);
            return result.succeed && result.values != null ? JsonConvert.DeserializeObject<List<sv_userconfig>>(result.values.ToString()) : new List<sv_userconfig>();
        }

        /// <summary>
        /// Returns the total for GetUserConfigList's creationDate filter, or 0 on failure.
        /// </summary>
        public int GetUserConfigTotal(string creationDate)
        {
            CheckResult result = HttpUtils.Get("/api/UserConfig/GetUserConfigTotal?key=" + Global.Setting.Token + "&creationDate=" + creationDate);
            return result.succeed && result.values != null ? Convert.ToInt32(result.values) : 0;
        }

        public void AnniversaryOfRemind()
        {
            // Discards the reply, so callers get no signal of success or failure.
            HttpUtils.Get("/api/UserConfig/AnniversaryOfRemind?key=" + Global.Setting.Token);
        }
    }
}
