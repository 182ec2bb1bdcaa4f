using DAL;
using static Selvania.Common.Global;
using Selvania.IDAL;
using Selvania.Model;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;

namespace Selvania.DAL
{
    /// <summary>
    /// 用户信息数据接入层
    /// </summary>
    public partial class UserInfoDAL : IUserInfoDAL
    {
        #region 一切

        private IMemberRegisterDAL _memberRegistreDAl = new MemberRegisterDAL();
        #endregion

        /// <summary>
        /// Returns null when the call fails or carries no values, so callers must check for null
        /// and not only for an empty list.
        /// </summary>
        public List<sv_usershop> getGetMoveUserShoplist(string userid)
        {
            CheckResult result = HttpUtils.Get("/api/User/getGetMoveUserShoplist?key=" + Setting.Token
                + "&userid=" + EscapeQueryValue(userid));
            if (result.succeed && result.values != null)
            {
                return JsonConvert.DeserializeObject<List<sv_usershop>>(result.values.ToString());
            }
            return null;
        }

        public CheckResult ChangePwd(string oldPassword, string newPassword)
        {
            // Both passwords are escaped so that characters like & or = cannot break the query;
            // mobile and clerk id are appended as they stand.
            CheckResult result = HttpUtils.Get("/api/User/ChangePwd?key=" + Setting.Token 
                + "&oldPassword=" + EscapeQueryValue(oldPassword) + "&newPassword=" + EscapeQueryValue(newPassword)
                + "&mobile=" + Setting.UserInfo.sv_ul_mobile
                + "&sp_salesclerkid="+Setting.Salesclerk.SalesclerkId);
            return result;
        }

        private static string EscapeQueryValue(string value)
        {
            // A null value becomes an empty parameter rather than throwing.
            return value == null ? string.Empty : Uri.EscapeDataString(value);
        }
    }
}
