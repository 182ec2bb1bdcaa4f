/*
 * Stores one login-log row: user and clerk ids, client network and location details, browser,
 * platform and app version, login time and a description.
 */
using System;

namespace Selvania.Model
{
    public class UserLoginLogModel
    {
        public int sv_loginid { get; set; }
        public string user_id { get; set; }
        public int sp_salesclerkid { get; set; }
        public string sv_login_ip { get; set; }
        public string sv_login_code { get; set; }
        public string sv_login_cityname { get; set; }
        public string sv_login_mac { get; set; }
        public string sv_browser_name { get; set; }
        public string sv_browser_version { get; set; }
        public string sv_operating_platform { get; set; }
        public string sv_system_name { get; set; }
        public DateTime sv_logintime { get; set; }
        public string sv_log_logindec { get; set; }
        public string sv_ul_name { get; set; }
        public string sv_acountno { get; set; }
        /// <summary>
        /// A plain int, so nothing in this model restricts which values are valid.
        /// </summary>
        public int sv_login_user_type { get; set; }
        public string sv_app_version { get; set; }
        public string sv_language { get; set; }
    }
}
