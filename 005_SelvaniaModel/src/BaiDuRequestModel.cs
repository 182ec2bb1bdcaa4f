namespace Selvania.Model
{
    /// <summary>
    /// 百度请求公共MODEL
    /// </summary>
    public class BaiDuRequestModel<T>
    {
        /// <summary>
        /// 请求类型
        /// </summary>
        public string cmd { get; set; }

        /// <summary>
        /// 请求时间戳
        /// </summary>
        public string timestamp { get; set; }

        /// <summary>
        /// 请求版本号
        /// </summary>
        public string version { get; set; }

        /// <summary>
        /// /token
        /// </summary>
        public string ticket { get; set; }

        /// <summary>
        /// 来源
        /// </summary>
        public string source { get; set; }

        /// <summary>
        /// /signature
        /// </summary>
        public string sign { get; set; }

        /// <summary>
        /// 请求体
        /// </summary>
        public T body { get; set; }

        /// <summary>
        /// 是否加密
        /// </summary>
        public string encrypt { get; set; }

        /// <summary>
        /// fields字段
        /// </summary>
        public string fields { get; set; }
    }

}
