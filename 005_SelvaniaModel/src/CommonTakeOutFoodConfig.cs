namespace Selvania.Model
{
    /// <summary>
    /// Keys and endpoints for the Ele.me takeout connection; these are credentials and must not be
    /// logged.
    /// </summary>
    public class CommonTakeOutFoodConfig
    {
        /// <summary>
        /// 饿了么开发者Id
        /// </summary>
        public string developerId { get; set; }

        /// <summary>
        /// 商家签名key
        /// </summary>
        public string SignKey { get; set; }

        /// <summary>
        /// 饿了么应用ID.
        /// </summary>
        public string EleMeAppId { get; set; }

        /// <summary>
        /// Gets or sets the EleMeKey.
        /// </summary>
        public string EleMeKey { get; set; }

        /// <summary>
        /// 饿了么下单回调的接口授权秘钥. 用于校验消息来源是否合法.  *必填
        /// </summary>
        public string EleMeSecret { get; set; }

        /// <summary>
        /// ApiDoMain.
        /// </summary>
        public string EleMeAPIDoMain { get; set; }

        /// <summary>
        /// Gets or sets the EleMeCallbackUrl.(饿了么回调地址)
        /// </summary>
        public string EleMeCallbackUrl { get; set; }
    }
    
}
