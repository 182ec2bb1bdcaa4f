using System;

namespace Selvania.Model
{
    /// <summary>
    /// One user feedback entry with text, picture and submitter.
    /// </summary>
    public class UserFeedbackModel
    {
        /// <summary>
        /// 意见反馈ID
        /// </summary>
        public int userfeedback_id { get; set; }

        /// <summary>
        /// 反馈内容
        /// </summary>
        public string userfeedback_content { get; set; }

        /// <summary>
        /// 图片
        /// </summary>
        public string picture { get; set; }

        /// <summary>
        /// 意见反馈时间
        /// </summary>
        public DateTime creationdate { get; set; }

        /// <summary>
        /// 反馈人(商家||员工)
        /// </summary>
        public string user_id { get; set; }
    }
}
