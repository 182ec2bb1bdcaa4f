/*
 * Holds one graphic message article as strings only: media id, author, title, source link, body,
 * digest, cover flag and URLs.
 */
namespace Selvania.Model
{
    /// <summary>
    /// 微信图文消息Model
    /// </summary>
    public class WechatGraphicMsgModel
    {
        public string thumb_media_id { get; set; }
        public string author { get; set; }
        public string title { get; set; }
        public string content_source_url { get; set; }
        public string content { get; set; }
        public string digest { get; set; }
        /// <summary>
        /// The cover flag is text, not a bool.
        /// </summary>
        public string show_cover_pic { get; set; }
        public string thumb_url { get; set; }
        public string url { get; set; }
    }
}
