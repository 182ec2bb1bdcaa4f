/*
 * Adds the signed-in user's full profile record to the Check login fields.
 */
using Selvania.Model;

namespace Selvania.DAL
{
    /// <summary>
    /// 返回登录结果
    /// </summary>
    public class CheckLoginResult : Check
    {
        public sv_userinfo userInfo { get; set; }
    }
}
