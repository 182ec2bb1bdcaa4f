namespace Selvania.Model
{
    /// <summary>
    /// 饿了么Message
    /// <para>http调起例子 请求参数对象</para>
    /// </summary>
    /// <typeparam name="T">请求参数类型</typeparam>
    public class EleMeHttpRequestModel<T>
    {
        /// <summary>
        /// 基于OAuth2.0授权机制生成的token。
        /// </summary>
        public string token { get; set; }
        /// <summary>
        /// 协议版本号。示例值：1.0.0
        /// </summary>
        public string nop { get; set; }

        /// <summary>
        /// 请求参数对象
        /// </summary>
        public EleMeRequestMetasModel metas { get; set; }
        /// <summary>
        /// 应用级输入参数。<para>参数类型：dict</para>
        /// </summary>
        public T @params { get; set; }
        /// <summary>
        /// 系统级参数。<para>API名称，需使用全称。</para><para>示例值：eleme.order.getOrder</para>
        /// </summary>
        public string action { get; set; }
        /// <summary>
        /// 消息id
        /// </summary>
        public string id { get; set; }
        /// <summary>
        /// 系统级签名。请参考饿了么OpenAPI接口签名中的计算方法。
        /// </summary>
        public string signature { get; set; }
    }
}
