namespace Selvania.Model
{
    /// <summary>
    /// 微信推广二维码获取
    /// </summary>
    public class WechatCodeModel
    {
        /// <summary>
        /// 获取的二维码ticket，后续可以用过ticket换取二维码。
        /// </summary>        
        public string ticket { get; set; }
        /// <summary>
        /// 二维码的有效时间，单位为秒，最大不超过1800。
        /// </summary>
        public string expire_seconds { get; set; }
        /// <summary>
        /// 二维码图片解析后的地址，开发者可根据该地址自行生成需要的二维码图片
        /// </summary>
        public string url { get; set; }
    }
}
