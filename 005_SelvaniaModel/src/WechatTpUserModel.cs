/*
 * Pairs a user_id with a system template by sv_systpmsg_id and template_id, adds its own code
 * string, and carries the usual audit columns.
 */
using System;

namespace Selvania.Model
{
    /// <summary>
    /// 微信模板消息用户关系Model
    /// </summary>
    public class WechatTpUserModel
    {
        public int sv_usertpmsg_id { get; set; }

        public string user_id { get; set; }

        public int sv_systpmsg_id { get; set; }

        public string template_id { get; set; }

        public string sv_usertpmsg_code { get; set; }

        public bool sv_is_active { get; set; }

        /// <summary>
        /// The audit dates are non-nullable and read as DateTime.MinValue when unset.
        /// </summary>
        public DateTime sv_creation_date { get; set; }

        public string sv_created_by { get; set; }

        public DateTime sv_modification_date { get; set; }

        public string sv_modified_by { get; set; }

        public bool sv_enabled { get; set; }

        public string sv_remark { get; set; }
    }
}
