/*
 * Stores take-out platform credentials for a user, with sv_config_data_type naming the platform (0
 * MeiTuan, 1 EleMe, 2 Baidu, 3 AliKouBei); MeiTuan-specific and ele.me-specific fields sit side by
 * side in the same row.
 */
using System;

namespace Selvania.Model
{
    /// <summary>
    /// 外卖配置
    /// </summary>
    public class TakeOutFoodConfigModel
    {
        public int sv_config_id { get; set; }
        /// <summary>
        /// appid
        /// </summary>
        public string sv_config_appid { get; set; }
        /// <summary>
        /// appsecret
        /// </summary>
        public string sv_config_appsecret { get; set; }
        /// <summary>
        /// String auth token, the same shape as appAuthToken in MeiTuanTokenCallbackModel.
        /// </summary>
        public string sv_config_appauth_token { get; set; }
        /// <summary>
        /// 外卖配置生成类型
        /// 0 MeiTuan
        /// 1 EleMe
        /// 2 Baidu
        /// 3 AliKouBei
        /// </summary>
        public EnumTakeOutFoodConfig sv_config_data_type { get; set; }

        public string user_id { get; set; }
        public DateTime sv_creation_date { get; set; }
        public int sv_created_by { get; set; }
        /// <summary>
        /// Nullable, so a row that was never modified can carry no date, unlike sv_creation_date.
        /// </summary>
        public DateTime? sv_modification_date { get; set; }
        public int sv_modified_by { get; set; }
        public Boolean sv_enabled { get; set; }
        public Boolean sv_is_active { get; set; }
        public string sv_remark { get; set; }
        /// <summary>
        /// String, like the ePoiId fields in the MeiTuan models, whereas eleme_shop_id is a long
        /// like the ele.me shopId fields.
        /// </summary>
        public string sv_config_epoi_id { get; set; }
        public string sv_meituan_shop_name { get; set; }
        /// <summary>
        /// POS机的外卖售卖点ID
        /// </summary>
        public string meituan_pos_id { get; set; }
        /// <summary>
        /// 饿了么授权标识
        /// </summary>
        public string eleme_callback_state { get; set; }
        /// <summary>
        /// 饿了么门店id
        /// </summary>
        public long eleme_shop_id { get; set; }
        /// <summary>
        /// 授权码
        /// </summary>
        public string sv_config_key { get; set; }
        /// <summary>
        /// 刷新Token
        /// </summary>
        public string eleme_refresh_token { get; set; }
    }
}
