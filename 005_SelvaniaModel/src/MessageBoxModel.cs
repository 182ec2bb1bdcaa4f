/*
 * Carries one message record as plain auto-properties with no logic of its own: what to show
 * (title, content, link, push data), when and to whom it is sent, its type and level, delivery
 * flags, and audit fields. Non-nullable DateTime and bool members read as DateTime.MinValue and
 * false when a source leaves them unset.
 */
namespace Selvania.Model
{
    public class MessageBoxModel
    {
        /// <summary>
        /// Int id of the record; nothing here generates or checks it.
        /// </summary>
        public int sv_message_id
        {
            get;
            set;
        }
        /// <summary>
        /// 消息类型
        /// </summary>
        public int sv_type_id
        {
            // Same name and int type as MessageTypeModel.sv_type_id.
            get;
            set;
        }
        /// <summary>
        /// 消息内容
        /// </summary>
        public string sv_message_content
        {
            get;
            set;
        }
        /// <summary>
        /// 发送时间
        /// </summary>
        public System.DateTime sv_send_time
        {
            get;
            set;
        }
        /// <summary>
        /// 接收人
        /// </summary>
        public string sv_sendee
        {
            get;
            set;
        }

        /// <summary>
        /// 消息级别
        /// </summary>
        public int sv_message_level
        {
            get;
            set;
        }
        /// <summary>
        /// 是否定时发送
        /// </summary>
        public bool sv_is_delayed_sending
        {
            get;
            set;
        }
        /// <summary>
        /// 是否阅读
        /// </summary>
        public bool sv_message_isread
        {
            // sv_message_isread and sv_message_isplay are independent flags; setting one does not
            // change the other.
            get;
            set;
        }
        /// <summary>
        /// 是否已放送语音
        /// </summary>
        public bool sv_message_isplay
        {
            get;
            set;
        }
        public System.DateTime sv_creation_date
        {
            get;
            set;
        }
        /// <summary>
        /// Creator and modifier are strings here, unlike the int sv_created_by in
        /// GiftsmsRecordModel.
        /// </summary>
        public string sv_created_by
        {
            get;
            set;
        }
        /// <summary>
        /// Non-nullable, so a record that was never modified still holds a date value rather than
        /// null.
        /// </summary>
        public System.DateTime sv_modification_date
        {
            get;
            set;
        }
        public string sv_modified_by
        {
            get;
            set;
        }
        public bool sv_is_active
        {
            get;
            set;
        }
        public string sv_remark
        {
            get;
            set;
        }
        /// <summary>
        /// 标题
        /// </summary>
        public string sv_message_title
        {
            get;
            set;
        }
        /// <summary>
        /// 指向地址
        /// </summary>
        public string sv_message_url
        {
            get;
            set;
        }
        /// <summary>
        /// 备用字段1
        /// </summary>
        public string sv_message_code
        {
            get;
            set;
        }
        /// <summary>
        /// 主要用来推送的字符串
        /// </summary>
        public string sv_message_data { get; set; }
    }
}
