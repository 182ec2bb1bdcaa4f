/*
 * Holds the error code and message returned by a WeChat request.
 */
namespace Selvania.Model
{
    /// <summary>
    /// 微信请求返回的错误信息
    /// </summary>
    public class WeiXinErrorMsg
    {
        public int errcode { get; set; }

        public string errmsg { get; set; }
    }
}
