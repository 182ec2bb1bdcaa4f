namespace Selvania.Model
{
    /// <summary>
    /// Credentials for one payment terminal. signkey is a secret used for signing and should be
    /// handled that way.
    /// </summary>
    public class DecPaymentModel
    {
        public string merid { get; set; }
        public string termid { get; set; }
        public string signkey { get; set; }
    }

    /// <summary>
    /// Request settings for one XL scan-to-pay call. txamt is a string and is sent in whatever
    /// format the caller puts in it.
    /// </summary>
    public class XLPayConfig
    {
        public string scanCodeId { get; set; }
        public string outOrderNum { get; set; }
        public string payURL { get; set; }
        public string inscd { get; set; }
        public string signKey { get; set; }
        public string mchntid { get; set; }
        public string chcd { get; set; }
        public string frontUrl { get; set; }
        public string backUrl { get; set; }
        public string txamt { get; set; }
    }

    /// <summary>
    /// Request settings for the XYBao provider. Presign and scan orders each have their own signing
    /// key as well as signKey.
    /// </summary>
    public class XYBaoPayConfig
    {
        /// <summary>
        /// 请求地址
        /// </summary>
        public string payURL { get; set; }
        /// <summary>
        /// 机构号
        /// </summary>
        public string orgNo { get; set; }
        /// <summary>
        /// 终端编号
        /// </summary>
        public string trmNo { get; set; }
        /// <summary>
        /// 渠道
        /// </summary>
        public string payChannel { get; set; }
        /// <summary>
        /// 秘钥
        /// </summary>
        public string signKey { get; set; }
        /// <summary>
        /// 商户代码
        /// </summary>
        public string merCode { get; set; }
        /// <summary>
        /// 返回页面
        /// </summary>
        public string frontUrl { get; set; }
        /// <summary>
        /// 异步通知地址
        /// </summary>
        public string backUrl { get; set; }
        /// <summary>
        /// 交易金额
        /// </summary>
        public string orderamt { get; set; }
        /// <summary>
        /// 付款码串
        /// </summary>
        public string scanCodeId { get; set; }
        /// <summary>
        /// 订单号
        /// </summary>
        public string outOrderNum { get; set; }
        /// <summary>
        /// 预下单签名
        /// </summary>
        public string presignKey { get; set; }
        /// <summary>
        /// 扫码下单签名
        /// </summary>
        public string scansignKey { get; set; }
    }

    /// <summary>
    /// Request settings for the SP provider. They match XYBaoPayConfig except for mercId and txamt
    /// and the lack of separate per-step keys.
    /// </summary>
    public class SPPayConfig
    {
         /// <summary>
        /// 请求地址
        /// </summary>
        public string payURL { get; set; }
        /// <summary>
        /// 机构号
        /// </summary>
        public string orgNo { get; set; }
        /// <summary>
        /// 终端编号
        /// </summary>
        public string trmNo { get; set; }
        /// <summary>
        /// 渠道
        /// </summary>
        public string payChannel { get; set; }
        /// <summary>
        /// 秘钥
        /// </summary>
        public string signKey { get; set; }
        /// <summary>
        /// 商户代码
        /// </summary>
        public string mercId { get; set; }
        /// <summary>
        /// 返回页面
        /// </summary>
        public string frontUrl { get; set; }
        /// <summary>
        /// 异步通知地址
        /// </summary>
        public string backUrl { get; set; }
        /// <summary>
        /// 交易金额
        /// </summary>
        public string txamt { get; set; }
        /// <summary>
        /// 付款码串
        /// </summary>
        public string scanCodeId { get; set; }
        /// <summary>
        /// 订单号
        /// </summary>
        public string outOrderNum { get; set; }
    }
}
