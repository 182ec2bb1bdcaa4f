using Selvania.Model;

namespace Selvania.IBLL
{
    /// <summary>
    /// 会员登记业务接口
    /// </summary>
    public interface IMemberRegisterBLL
    {
        /// <summary>
        /// 新增会员
        /// </summary>
        CheckResult Addmemberregister(MemberRegisterModel model);

        /// <summary>
        /// 修改会员
        /// </summary>
        CheckResult Updatememberregister(MemberRegisterModel model);

        /// <summary>
        /// 更换会员卡号
        /// </summary>
        CheckResult Replacecardno(MemberRegisterModel model, out int msg);

        /// <summary>
        /// 修改会员的单个字段
        /// </summary>
        bool Updatememberregister(string name, object value, string Menber_id);

        /// <summary>
        /// 获取会员信息
        /// </summary>
        MemberRegisterModel GetUserModel(string member_id, string key);

        /// <summary>
        /// 删除会员
        /// </summary>
        bool delete(string id, string User_id, string sv_mr_modifier = "");
    }
}
