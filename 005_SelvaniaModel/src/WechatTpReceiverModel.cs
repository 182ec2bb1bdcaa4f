/*
 * Holds one receiver of template messages: the WeChat user's openid, nickname, sex and avatar, the
 * employee and user_id it is tied to, audit columns, and the template it receives by
 * sv_systpmsg_id and template_id. permissions is a free string, so its listed values are not
 * enforced by this type.
 */
using System;

namespace Selvania.Model
{
    /// <summary>
    /// 微信模板消息接收者
    /// </summary>
    public class WechatTpReceiverModel
    {
        public int sv_wechat_receiver_id { get; set; }
        public string sv_wechat_openid { get; set; }
        public string sv_nick_name { get; set; }
        /// <summary>
        /// 性别：1-男，2-女
        /// </summary>
        public int sv_sex { get; set; }
        public string sv_headimgurl { get; set; }
        /// <summary>
        /// It is an int, so it reads 0 when never set; there is no null.
        /// </summary>
        public int sv_employee_id { get; set; }
        public string user_id { get; set; }

        public bool sv_is_active { get; set; }

        public DateTime sv_creation_date { get; set; }

        public string sv_created_by { get; set; }

        public DateTime sv_modification_date { get; set; }

        public string sv_modified_by { get; set; }

        public bool sv_enabled { get; set; }

        public string sv_remark { get; set; }

        public string sv_random_code { get; set; }
        /// <summary>
        /// 微信模板消息主体
        /// </summary>
        public int sv_systpmsg_id { get; set; }
        /// <summary>
        /// 微信模板消息
        /// </summary>
        public string template_id { get; set; }
        /// <summary>
        /// 权限:act-活动，member-会员，order-预约，groupbuy-团购，staff-员工申请，accounts-会员卡账户消费
        /// </summary>
        public string permissions { get; set; }
    }
}
