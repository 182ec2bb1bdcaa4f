/*
 * Declares reads of package version data, a per-user record lookup by user id and version, and an
 * insert that takes a whole user info model and returns an int.
 */
using System;
using System.Collections.Generic;
using Selvania.Model;

namespace Selvania.IDAL
{
    /// <summary>
    /// 版本数据接口
    /// </summary>
    public interface IPackageVersionDAL
    {
        List<sv_VersionInfoModel> GetPackageVersion();
        sv_VersionInfoModel GetPackageVersioninfoByVersionid(int sv_versionid);
        List<Sv_UserVersionuPgradeRecordModel> GetUserVersionuRecordByUserid(string user_id, int version);
        int AddVersionUpgradeRecord(sv_userinfo userinfo);
    }
}
