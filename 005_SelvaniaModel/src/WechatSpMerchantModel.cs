/*
 * Holds one merchant WeChat account entry: name, number and phone under a user_id, the usual audit
 * columns, and an int sv_alipayinfo_id. It has no logic.
 */
using System;

namespace Selvania.Model
{
    /// <summary>
    /// 商家微信号Model
    /// </summary>
    public class WechatSpMerchantModel
    {
        public int sv_wechat_id { get; set; }

        public string sv_wechat_name { get; set; }

        public string sv_wechat_number { get; set; }

        public string sv_wechat_phone { get; set; }

        public string user_id { get; set; }

        public bool sv_is_active { get; set; }

        /// <summary>
        /// Non-nullable, so unset creation and modification dates read as DateTime.MinValue.
        /// </summary>
        public DateTime sv_creation_date { get; set; }

        public string sv_created_by { get; set; }

        public DateTime sv_modification_date { get; set; }

        public string sv_modified_by { get; set; }

        public bool sv_enabled { get; set; }

        public string sv_remark { get; set; }

        public int sv_alipayinfo_id { get; set; }
    }
}
