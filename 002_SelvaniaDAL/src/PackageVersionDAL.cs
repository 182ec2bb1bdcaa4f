/*
 * Reads package version data and writes upgrade records through the web API. Every call carries
 * Global.Setting.Token as the key. When a call fails or sends null values, the list queries return
 * an empty list, the single lookup returns null and the insert returns 0.
 */
using static Selvania.Common.Global;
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
    /// <summary>
    /// 版本数据接口
    /// </summary>
    public partial class PackageVersionDAL : IPackageVersionDAL
    {
        /// <summary>
        /// Returns an empty list, not null, when nothing comes back, so callers can iterate the
        /// result directly.
        /// </summary>
        public List<sv_VersionInfoModel> GetPackageVersion()
        {
            CheckResult result = HttpUtils.Get("/api/PackageVersion/GetPackageVersion?key=" + Global.Setting.Token);
            return result.succeed && result.values != null ? JsonConvert.DeserializeObject<List<sv_VersionInfoModel>>(result.values.ToString()) : new List<sv_VersionInfoModel>();
        }

        /// <summary>
        /// The version id is added as its decimal text, so 3 gives sv_versionid=3. Returns null on
        /// failure.
        /// </summary>
        public sv_VersionInfoModel GetPackageVersioninfoByVersionid(int sv_versionid)
        {
            CheckResult result = HttpUtils.Get("/api/PackageVersion/GetPackageVersioninfoByVersionid?key=" + Global.Setting.Token + "&sv_versionid=" + sv_versionid);
            return result.succeed && result.values != null ? JsonConvert.DeserializeObject<sv_VersionInfoModel>(result.values.ToString()) : null;
        }

        /// <summary>
        /// Returns an empty list on failure, the same as GetPackageVersion; user_id is sent as
        /// given and version as a number.
        /// </summary>
        public List<Sv_UserVersionuPgradeRecordModel> GetUserVersionuRecordByUserid(string user_id, int version)
        {
            CheckResult result = HttpUtils.Get("/api/PackageVersion/GetUserVersionuRecordByUserid?key=" + Global.Setting.Token + "&user_id=" + user_id + "&version=" + version);
            return result.succeed && result.values != null ? JsonConvert.DeserializeObject<List<Sv_UserVersionuPgradeRecordModel>>(result.values.ToString()) : new List<Sv_UserVersionuPgradeRecordModel>();
        }

        /// <summary>
        /// Posts the whole user record as the JSON body and returns the reply value as an int, or 0
        /// when the call fails.
        /// </summary>
        public int AddVersionUpgradeRecord(sv_userinfo userinfo)
        {
            CheckResult result = HttpUtils.Post("/api/PackageVersion/AddVersionUpgradeRecord?key=" + Global.Setting.Token, JsonConvert.SerializeObject(userinfo));
            return result.succeed && result.values != null ? Convert.ToInt32(result.values) : 0;
        }
    }
}
