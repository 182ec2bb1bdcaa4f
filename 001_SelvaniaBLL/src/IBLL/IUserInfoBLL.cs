using Selvania.Model;

namespace Selvania.IBLL
{
    /// <summary>
    /// 用户业务接口
    /// </summary>
    public interface IUserInfoBLL
    {
        /// <summary>
        /// 修改密码
        /// </summary>
        CheckResult ChangePwd(string oldPassword, string newPassword);
    }
}
