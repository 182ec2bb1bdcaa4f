/*
 * Holds one system template-message definition: name, type, content, code, URL, audit columns and
 * template_id. WechatTpReceiverModel and WechatTpUserModel carry a property with the same name and
 * type as sv_systpmsg_id.
 */
using System;

namespace Selvania.Model
{
    /// <summary>
    /// 微信模板消息Model
    /// </summary>
    public class WechatTpSettingModel
    {
        public int sv_systpmsg_id { get; set; }

        public string sv_systpmsg_name { get; set; }
        /// <summary>
        /// 模板类型：1-会员服务 2-积分服务
        /// </summary>
        public int sv_systpmsg_type { get; set; }
        /// <summary>
        /// 模板内容
        /// </summary>
        public string sv_systpmsg_content { get; set; }
        /// <summary>
        /// 模板编号
        /// </summary>
        public string sv_systpmsg_code { get; set; }

        public string sv_systpmsg_url { get; set; }

        public bool sv_is_active { get; set; }

        public DateTime sv_creation_date { get; set; }

        public string sv_created_by { get; set; }

        public DateTime sv_modification_date { get; set; }

        public string sv_modified_by { get; set; }

        public bool sv_enabled { get; set; }

        public string sv_remark { get; set; }

        /// <summary>
        /// template_id is a string kept beside the int sv_systpmsg_id, and this type does not tie
        /// the two together.
        /// </summary>
        public string template_id { get; set; }
    }
}
