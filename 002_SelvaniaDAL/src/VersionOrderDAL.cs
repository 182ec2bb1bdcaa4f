/*
 * Reads a user's distributor orders as pages with a separate total, and looks up a date for a user
 * and version id. Failure gives an empty list, 0 or DateTime.MinValue.
 */
using static Selvania.Common.Global;
using Selvania.IDAL;
using Selvania.Model;
using System;
using System.Collections.Generic;
using DAL;
using Newtonsoft.Json;
using Selvania.Common;

namespace Selvania.DAL
{
    /// <summary>
    /// 版本升降级支付
    /// </summary>
    public partial class VersionOrderDAL : IVersionOrderDAL
    {
        /// <summary>
        /// pageSize comes before pageIndex in both the signature and the query; returns an empty
        /// list on failure.
        /// </summary>
        public List<sv_distributororder> GetOrderlist(int pageSize, int pageIndex, string userid)
        {
            CheckResult result = HttpUtils.Get("/api/VersionOrder/GetOrderlist?key=" + Global.Setting.Token + "&pageSize=" + pageSize + "&pageIndex=" + pageIndex + "&userid=" + userid);
            return result.succeed && result.values != null ? JsonConvert.DeserializeObject<List<sv_distributororder>>(result.values.ToString()) : new List<sv_distributororder>();
        }

        /// <summary>
        /// Returns the total for GetOrderlist with the same userid.
        /// </summary>
        public int GetOrdercount(string userid)
        {
            CheckResult result = HttpUtils.Get("/api/VersionOrder/GetOrdercount?key=" + Global.Setting.Token + "&userid=" + userid);
            return result.succeed && result.values != null ? Convert.ToInt32(result.values) : 0;
        }

        public DateTime getversioncorddate(string userid, int versionid)
        {
            CheckResult result = HttpUtils.Get("/api/VersionOrder/getversioncorddate?key=" + Global.Setting.Token + "&userid=" + userid + "&versionid=" + versionid);
            // Marks failure or no value with DateTime.MinValue, so callers compare against it
            // instead of checking for null.
            return result.succeed && result.values != null ? Convert.ToDateTime(result.values) : DateTime.MinValue;
        }
    }
}
