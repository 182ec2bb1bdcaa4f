namespace Selvania.Model
{
    /// <summary>
    /// Shortcut key for each checkout action, stored as a string.
    /// </summary>
    public class HotKeyConfig
    {
        /// <summary>
        /// 快捷键-现金
        /// </summary>
        public string PayByCash { get; set; }
        /// <summary>
        /// 快捷键-会员卡
        /// </summary>
        public string PayByMembershipCard { get; set; }
        /// <summary>
        /// 快捷键-扫码支付
        /// </summary>
        public string PayByScanCode { get; set; }
        /// <summary>
        /// 快捷键-微信
        /// </summary>
        public string PayByWeChat { get; set; }
        /// <summary>
        /// 快捷键-支付宝
        /// </summary>
        public string PayByAlipay { get; set; }
        /// <summary>
        /// 快捷键-银行卡
        /// </summary>
        public string PayByBankCard { get; set; }
        /// <summary>
        /// 快捷键-组合支付
        /// </summary>
        public string PayOnCombination { get; set; }
        /// <summary>
        /// 快捷键-口碑
        /// </summary>
        public string PayByKouBei { get; set; }
        /// <summary>
        /// 快捷键-闪惠
        /// </summary>
        public string PayByShanHui { get; set; }
        /// <summary>
        /// 快捷键-美团
        /// </summary>
        public string PayByMeiTuan { get; set; }
        /// <summary>
        /// 快捷键-代金券
        /// </summary>
        public string Coupon { get; set; }
        /// <summary>
        /// 快捷键-赊帐
        /// </summary>
        public string Credit { get; set; }
        /// <summary>
        /// 快捷键-打印小票
        /// </summary>
        public string PrintOfReceipt { get; set; }
    }
}
