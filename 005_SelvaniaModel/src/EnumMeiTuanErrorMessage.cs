namespace Selvania.Model
{
    /// <summary>
    /// Values count up from 0 in declaration order, so insert new members only at the end.
    /// </summary>
    public enum EnumMeiTuanErrorMessage
    {
        /// <summary>
        /// 签名生成失败
        /// </summary>
        签名生成失败 = 0,
        /// <summary>
        /// 美团参数配置错误
        /// </summary>
        美团参数配置错误,
        /// <summary>
        /// 美团接口请求失败
        /// </summary>
        美团接口请求失败,
        /// <summary>
        /// 美团接口请求地址不能为空
        /// </summary>
        美团接口请求地址不能为空,
        /// <summary>
        /// 美团接口请求异常
        /// </summary>
        美团接口请求异常,
        /// <summary>
        /// 其它系统错误
        /// </summary>
        其它系统错误,
        /// <summary>
        /// 美团接口请求参数错误
        /// </summary>
        美团接口请求参数错误
    }
}
