using System.Collections.Generic;

namespace Selvania.Model
{
    /// <summary>
    /// MsgCount is stored apart from MsgContent.Count, so the two can differ.
    /// </summary>
    public class MessageModel
    {
        /// <summary>
        /// 信息条数
        /// </summary>
        public int MsgCount { get; set; }
        /// <summary>
        /// 主键
        /// </summary>
        public string MessageId { get; set; }
        /// <summary>
        /// 信息主题
        /// </summary>
        public string MsgTheme { get; set; }
        /// <summary>
        /// 信息内容
        /// </summary>
        public List<Dictionary<string, string>> MsgContent { get; set; }
    }
}
