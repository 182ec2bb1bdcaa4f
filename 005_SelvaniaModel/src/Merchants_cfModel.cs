/*
 * Holds one account's WeChat and Alipay integration settings, audit columns and WeChat
 * message-push settings as plain strings, ints and bools, with no logic.
 * CateringWechatLoginAndShopInfoModel carries it as WechatPayParameter.
 */
using System;

namespace Selvania.Model
{
    /// <summary>
    /// 第三方系统和API接口
    /// </summary>
    public class Merchants_cfModel
    {
        public string user_id { get; set; }
        public string mc_appid { get; set; }
        public string mc_appsecret { get; set; }
        public string mc_encodingaeskey { get; set; }
        public string mc_weixinkey { get; set; }
        public string mc_alipayappid { get; set; }
        public string mc_weixinnober { get; set; }
        public string mc_alipaykey { get; set; }
        public string mc_merchant_private_key { get; set; }
        public string mc_alipaynomber { get; set; }
        public string mc_alipayencoding { get; set; }
        /// <summary>
        /// mc_weixintype is a bare int and mc_weixinisno a bool; this type places no range or
        /// meaning on either.
        /// </summary>
        public int mc_weixintype { get; set; }
        public bool mc_weixinisno { get; set; }

        public DateTime sv_creation_date { get; set; }
        public string sv_created_by { get; set; }
        public DateTime sv_modification_date { get; set; }
        public string sv_modified_by { get; set; }
        public bool sv_is_active { get; set; }

        /// <summary>
        /// 微信消息推送配置
        /// </summary>
        public string sv_wechat_msg_url { get; set; }
        /// <summary>
        /// The token and sv_wechat_msg_des_type sit beside the push URL above; des_type is a plain
        /// int with no range fixed here.
        /// </summary>
        public string sv_wechat_msg_token { get; set; }
        public int sv_wechat_msg_des_type { get; set; }
        public bool sv_enabled { get; set; }
        public string sv_remark { get; set; }
        public string sv_wechat_verification_file { get; set; }
    }
}
