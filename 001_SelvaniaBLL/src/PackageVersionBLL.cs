/*
 * Reads package version data and a user's upgrade records, and adds an upgrade record for a user.
 * Each call goes unchanged to the version DAL given to the constructor.
 */
using Selvania.IBLL;
using Selvania.IDAL;
using Selvania.Model;
using System.Collections.Generic;

namespace Selvania.BLL
{
    public class PackageVersionBLL : IPackageVersionBLL
    {
        IPackageVersionDAL pvdal;
        public PackageVersionBLL(IPackageVersionDAL ipvdal)
        {
            pvdal = ipvdal;
        }

        public List<sv_VersionInfoModel> GetPackageVersion()
        {
            return pvdal.GetPackageVersion();
        }

        public sv_VersionInfoModel GetPackageVersioninfoByVersionid(int sv_versionid)
        {
            return pvdal.GetPackageVersioninfoByVersionid(sv_versionid);
        }

        /// <summary>
        /// Both user_id and version go to the DAL as given; nothing here checks for a blank id or
        /// an out-of-range version.
        /// </summary>
        public List<Sv_UserVersionuPgradeRecordModel> GetUserVersionuRecordByUserid(string user_id,int version)
        {
            return pvdal.GetUserVersionuRecordByUserid(user_id,version);
        }

        public int AddVersionUpgradeRecord(sv_userinfo userinfo)
        {
            return pvdal.AddVersionUpgradeRecord(userinfo);
        }
    }
}
