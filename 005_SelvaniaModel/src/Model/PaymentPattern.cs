using System.Collections.Generic;

namespace Model
{
    /// <summary>
    /// Payment methods switched on for the shop, one flag per built-in method.
    /// </summary>
    public class PaymentPattern
    {
        /// <summary>
        /// 扫码支付
        /// </summary>
        public bool p_scanpay { get; set; }
        /// <summary>
        /// 支付宝
        /// </summary>
        public bool p_alipay { get; set; }

        /// <summary>
        /// 微信支付
        /// </summary>
        public bool p_weChatpay { get; set; }
        /// <summary>
        /// 银行卡
        /// </summary>
        public bool p_bank { get; set; }

        /// <summary>
        /// 代金券
        /// </summary>
        public bool p_coupon { get; set; }
        /// <summary>
        /// 美团点评（团付）
        /// </summary>
        public bool p_meituan { get; set; }
        /// <summary>
        /// 口碑支付
        /// </summary>
        public bool p_koubei { get; set; }
        /// <summary>
        /// 美团点评（55钱包）
        /// </summary>
        public bool p_meituan55 { get; set; }

        /// <summary>
        /// 赊账
        /// </summary>
        public bool p_shezhang { get; set; } 

        /// <summary>
        /// Shop-defined payment methods added to the built-in ones; may be null when none are set.
        /// </summary>
        public List<c_custorm_payment> c_custorm_payment { get; set; }
    }
    /// <summary>
    /// One custom payment method; only entries with enable true are offered.
    /// </summary>
    public class c_custorm_payment
    {
        /// <summary>
        /// Key that tells this custom method apart from the others.
        /// </summary>
        public string type { get; set; }
        public string name { get; set; }
        public string icon { get; set; }
        public bool enable { get; set; }
    }
}
