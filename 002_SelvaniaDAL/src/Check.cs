/*
 * Holds login reply data as plain fields: token, expiry, user and clerk identifiers, and clerk
 * settings. All are text except is_salesclerk.
 */
namespace Selvania.DAL
{
    public class Check
    {
        public string expires_in;
        public string access_token;
        public string user_id;
        public bool is_salesclerk;
        public string salesclerk_id;
        public string sv_app_config;
        public string sp_salesclerk_privilege;
        public string sv_employee_name;
    }
}
