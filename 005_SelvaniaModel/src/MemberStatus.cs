namespace Selvania.Model
{
    /// <summary>
    /// 会员状态（sv_mr_status）
    /// </summary>
    public enum MemberStatus
    {
        /// <summary>
        /// 正常
        /// </summary>
        Normal = 0
    }
}
