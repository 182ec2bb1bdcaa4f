namespace Selvania.Model
{
    /// <summary>
    /// 拓展功能操作Model
    /// </summary>
    public class Ps_ExtensionPermissionsModel
    {
        /// <summary>
        /// 库存警报
        /// </summary>
        public bool StockWarning { get; set; }
        /// <summary>
        /// 自定义logo
        /// </summary>
        public bool CustomLogo { get; set; }
        /// <summary>
        /// 自定义打印小票
        /// </summary>
        public bool CustomTicketSmallTicket { get; set; }
        /// <summary>
        /// 微信公众号粉丝转会员
        /// </summary>
        public bool WeiXinFansTurnMember { get; set; }
        /// <summary>
        /// 微信会员管理
        /// </summary>
        public bool WeiXinMemberManage { get; set; }
        /// <summary>
        /// 会员自检
        /// </summary>
        public bool MemberSelfCheck { get; set; }
    }
}
