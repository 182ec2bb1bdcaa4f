/*
 * Holds one shop user's profile as plain auto-properties: contact and login fields, WeChat
 * openids, location, status, owning shop, employee details and a catering flag. ShopFeedbackModel
 * derives from it, and CateringWechatLoginAndShopInfoModel carries it as WechatUserInfoModel.
 */
using System;

namespace Selvania.Model
{
    /// <summary>
    /// 店铺用户Model
    /// </summary>
    public class ShopUserModel
    {
        public int sv_shop_user_id { get; set; }
        /// <summary>
        /// 手机
        /// </summary>
        public string sv_user_mobile { get; set; }
        public string sv_weixin_openid { get; set; }
        public string sv_user_pwd { get; set; }
        public string sv_user_email { get; set; }
        public string sv_nick_name { get; set; }
        /// <summary>
        /// 性别：1-男，2-女
        /// </summary>
        public int sv_sex { get; set; }
        public string sv_headimgurl { get; set; }
        public string sv_country { get; set; }
        public string sv_province { get; set; }
        public string sv_city { get; set; }
        /// <summary>
        /// 停用状态 -1.已停用 0.未登录 1.空闲中 2.接单中
        /// </summary>
        public int sv_user_status { get; set; }
        public DateTime sv_user_regdate { get; set; }
        /// <summary>
        /// 所属店铺
        /// </summary>
        public string sv_default_user_id { get; set; }
        /// <summary>
        /// There are two WeChat openid slots, sv_weixin_openid and sv_weixin_newopenid, and nothing
        /// here says which one a caller should read.
        /// </summary>
        public string sv_weixin_newopenid { get; set; }
        /// <summary>
        /// sv_shop_user_type is a plain int, and this type fixes no values for it.
        /// </summary>
        public int sv_shop_user_type { get; set; }//用户类型
        /// <summary>
        /// Only these audit fields are nullable, so null means never modified, while
        /// sv_user_regdate defaults to DateTime.MinValue.
        /// </summary>
        public DateTime? sv_modification_date { get; set; }
        public int? sv_modified_by { get; set; }
        public bool sv_enabled { get; set; }
        public bool sv_is_active { get; set; }
        public string sv_remark { get; set; }
        public string sv_employee_name { get; set; }
        public string sv_employee_phone { get; set; }
        public string sv_employee_number { get; set; }
        public string sp_salesclerk_accounts { get; set; }
        public string sp_grouping_name { get; set; }
        /// <summary>
        /// 是否是餐饮权限
        /// </summary>
        public bool sv_is_enable_catering { get; set; }
    }
}
