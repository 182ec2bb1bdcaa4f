/*
 * Shapes a template message as three nested types: TemplateMsgModel names the receiver, template
 * and link, its data holds the fixed slots first, keyword1 to keyword5 and remark, and each slot
 * is a TempleteMsgItem with a value and a color.
 */
namespace Selvania.Model
{
    /// <summary>
    /// 模板消息结构
    /// </summary>
    public class TemplateMsgModel
    {
        public string touser { get; set; }
        public string template_id { get; set; }
        public string url { get; set; }
        public TempleteMsgData data { get; set; }

    }
    /// <summary>
    /// 模板消息消息体
    /// </summary>
    public class TempleteMsgData
    {
        /// <summary>
        /// A slot left unset stays null.
        /// </summary>
        public TempleteMsgItem first { get; set; }
        public TempleteMsgItem keyword1 { get; set; }
        public TempleteMsgItem keyword2 { get; set; }
        public TempleteMsgItem keyword3 { get; set; }
        public TempleteMsgItem keyword4 { get; set; }
        public TempleteMsgItem keyword5 { get; set; }
        public TempleteMsgItem remark { get; set; }

    }
    /// <summary>
    /// 模板消息的项目
    /// </summary>
    public class TempleteMsgItem
    {
        public string value { get; set; }
        public string color { get; set; }
    }
}
