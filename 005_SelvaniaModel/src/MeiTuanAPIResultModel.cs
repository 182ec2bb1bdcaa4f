namespace Selvania.Model
{
    /// <summary>
    /// MeiTuan response envelope. Check error before reading data, because data is left untyped as
    /// object.
    /// </summary>
    public class MeiTuanAPIResultModel
    {
        /// <summary>
        /// 请求成功，业务逻辑返回数据
        /// </summary>
        public object data { get; set; }
        /// <summary>
        /// 请求失败
        /// </summary>
        public MeiTuanErrorResultModel error { get; set; }
    }
    /// <summary>
    /// 请求失败返回实体
    /// </summary>
    public class MeiTuanErrorResultModel
    {
        /// <summary>
        /// 第三方错误码，可能为空
        /// </summary>
        public string code { get; set; }
        /// <summary>
        /// 错误类型
        /// (sign(验签失败)/params(参数校验失败)/intervalLimit(频率控制)/system(系统错误))
        /// </summary>
        public string error_type { get; set; }
        /// <summary>
        /// 错误信息
        /// </summary>
        public string message { get; set; }
    }
}
