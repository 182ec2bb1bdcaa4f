/*
 * Adds and queries amfunactiontime records through the web API, with one insert, two list queries,
 * a text lookup by version name and a numeric phone check. Failure yields 0, an empty list or an
 * empty string.
 */
using static Selvania.Common.Global;
using Selvania.IDAL;
using Selvania.Model;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using DAL;
using Selvania.Common;

namespace Selvania.DAL
{
    /// <summary>
    /// 功能试用记录
    /// </summary>
    public partial class amfunactiontimeDAL : IamfunactiontimeDAL
    {
        /// <summary>
        /// Posts the record as JSON; returns the reply value as an int, or 0.
        /// </summary>
        public int AddPermissions(amfunactiontime u)
        {
            CheckResult result = HttpUtils.Post("/api/amfunactiontime/AddPermissions?key=" + Global.Setting.Token, JsonConvert.SerializeObject(u));
            return result.succeed && result.values != null ? Convert.ToInt32(result.values) : 0;
        }

        /// <summary>
        /// Sends obj as raw text; returns an empty list on failure.
        /// </summary>
        public List<amfunactiontime> GetPermissions(string obj)
        {
            CheckResult result = HttpUtils.Get("/api/amfunactiontime/GetPermissions?key=" + Global.Setting.Token + "&obj=" + obj);
            return result.succeed && result.values != null ? JsonConvert.DeserializeObject<List<amfunactiontime>>(result.values.ToString()) : new List<amfunactiontime>();
        }

        /// <summary>
        /// Returns the reply text, or an empty string on failure, so "" can't be told apart from an
        /// empty server reply.
        /// </summary>
        public string GetPermissionsByVersionName(string versionname)
        {
            CheckResult result = HttpUtils.Get("/api/amfunactiontime/GetPermissionsByVersionName?key=" + Global.Setting.Token + "&versionname=" + versionname);
            return result.succeed && result.values != null ? result.values.ToString() : "";
        }

        /// <summary>
        /// Returns the numeric reply, with 0 on failure.
        /// </summary>
        public int IsSavePhone(string phone)
        {
            CheckResult result = HttpUtils.Get("/api/amfunactiontime/IsSavePhone?key=" + Global.Setting.Token + "&phone=" + phone);
            return result.succeed && result.values != null ? Convert.ToInt32(result.values) : 0;
        }

        /// <summary>
        /// Sends s as raw text; returns an empty list on failure.
        /// </summary>
        public List<amfunactiontime> ActionAll(string s)
        {
            CheckResult result = HttpUtils.Get("/api/amfunactiontime/ActionAll?key=" + Global.Setting.Token + "&s=" + s);
            return result.succeed && result.values != null ? JsonConvert.DeserializeObject<List<amfunactiontime>>(result.values.ToString()) : new List<amfunactiontime>();
        }
    }
}
