namespace Selvania.Model
{
    /// <summary>
    /// 微信支付的参数
    /// </summary>
    public class WechatPayeeInfo
    {
        /// <summary>
        /// 微信支付的APPID
        /// </summary>
        public string Appid { get; set; }
        /// <summary>
        /// 微信支付的商户号
        /// </summary>
        public string Nober { get; set; }
        /// <summary>
        /// 微信支付的秘钥值
        /// </summary>
        public string PayKey { get; set; }
        /// <summary>
        /// 微信支付的AppSecret
        /// </summary>
        public string AppSecret { get; set; }

    }
}
