/*
 * Holds an error code and message with the returned template_id, and has no logic.
 */
namespace Selvania.Model
{
    /// <summary>
    /// 微信模板消息返回结果集Model
    /// </summary>
    public class WechatResultTpIdModel
    {
        public int errcode { get; set; }
        public string errmsg { get; set; }
        public string template_id { get; set; }
    }
}
