/*
 * Describes one message category as plain auto-properties with no logic: id, name, sort key, audit
 * fields and two separate on/off flags.
 */
namespace Selvania.Model
{
    /// <summary>
    /// 消息类型表
    /// </summary>
    public class MessageTypeModel
    {
        public int sv_type_id
        {
            get;
            set;
        }
        public string sv_type_name
        {
            get;
            set;
        }
        public int sv_type_sort
        {
            get;
            set;
        }
        public System.DateTime sv_creation_date
        {
            get;
            set;
        }
        public string sv_created_by
        {
            get;
            set;
        }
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
        /// <summary>
        /// sv_enabled is stored apart from sv_is_active, and nothing here ties one to the other, so
        /// each must be set on its own.
        /// </summary>
        public bool sv_enabled
        {
            get;
            set;
        }
        public string sv_remark
        {
            get;
            set;
        }
    }
}
