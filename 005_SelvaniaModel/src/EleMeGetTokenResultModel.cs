namespace Selvania.Model
{
    /// <summary>
    /// 饿了么Message 返回值
    /// <para>获取Token</para>
    /// </summary>
    public class EleMeGetTokenResultModel
    {
        /// <summary>
        /// 访问令牌
        /// </summary>
        public string access_token { get; set; }

        /// <summary>
        /// 令牌类型
        /// </summary>
        public string token_type { get; set; }

        /// <summary>
        /// 有效期
        /// </summary>
        public string expires_in { get; set; }

        /// <summary>
        /// 刷新令牌
        /// </summary>
        public string refresh_token { get; set; }

        /// <summary>
        /// Scope
        /// </summary>
        public string scope { get; set; }

        /// <summary>
        /// 错误码
        /// </summary>
        public string error { get; set; }

        /// <summary>
        /// 错误消息
        /// </summary>
        public string error_description { get; set; }
    }


}
