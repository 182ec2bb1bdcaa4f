using Selvania.Model;
using System;
using System.Collections.Generic;

namespace Selvania.Model {
    /// <summary>
    /// 会员注册模型
    /// </summary>
    public class MemberRegisterModel : sv_memberwallet {
        /// <summary>
        /// Upload flag, matching sv_memberrechargerecord.sv_upload.
        /// </summary>
        public int sv_upload { get; set; }
        //离线注册id
        private string sv_offlineId;
        /// <summary>
        /// Public wrapper over the private field. Serializers see this property name, not the
        /// field.
        /// </summary>
        public string Sv_offlineId {
            get => sv_offlineId; set => sv_offlineId = value;
        }
        /// <summary>
        /// 会员卡号
        /// </summary>
        public string sv_mr_cardno { get; set; }
        /// <summary>
        /// 手机号码
        /// </summary>
        public string sv_mr_mobile { get; set; }
        /// <summary>
        /// 密码
        /// </summary>
        public string sv_mr_pwd { get; set; }
        /// <summary>
        /// 姓名
        /// </summary>
        public string sv_mr_name { get; set; }
        /// <summary>
        /// 电子邮箱
        /// </summary>
        public string sv_mr_email { get; set; }
        /// <summary>
        /// 微信
        /// </summary>
        public string sv_mr_wechat { get; set; }
        /// <summary>
        /// qq
        /// </summary>
        public string sv_mr_qq { get; set; }
        /// <summary>
        /// 兴趣
        /// </summary>
        public string sv_mr_favorite { get; set; }
        /// <summary>
        /// 昵称
        /// </summary>
        public string sv_mr_nick { get; set; }
        /// <summary>
        /// 地址
        /// </summary>
        public string sv_mr_address { get; set; }
        /// <summary>
        /// 注册操作员
        /// </summary>
        public string sv_mr_creator { get; set; }
        /// <summary>
        /// 会员等级
        /// </summary>
        public int memberlevel_id { get; set; }
        /// <summary>
        /// 备注
        /// </summary>
        public string sv_mr_remark { get; set; }
        /// <summary>
        /// 会员分组标识
        /// </summary>
        public int membergroup_id { get; set; }
        //会员组别1为会员，0为拓客
        public int memberlevegroup { get; set; }
        /// <summary>
        /// 生日
        /// </summary>
        public Nullable<DateTime> sv_mr_birthday { get; set; }
        /// <summary>
        /// 纪念日
        /// </summary>
        /// <remarks>类型待确认</remarks>
        public object sv_mr_anniversary { get; set; }
        /// <summary>
        /// 扩展<br/>
        /// 服装：平常上装 上衣 马甲 毛衣 大衣 裙子 羽绒服
        /// </summary>
        /// <remarks>类型待确认</remarks>
        public object sv_mr_extension { get; set; }
        /// <summary>
        /// 添加日期
        /// </summary>
        public Nullable<DateTime> sv_mr_adddate { get; set; }
        /// <summary>
        /// 门店号
        /// </summary>
        public string user_id { get; set; }
        /// <summary>
        /// 所属门店
        /// </summary>
        public string userName { get; set; }
        /// <summary>
        /// Redeclares the inherited member of the same name and hides it. Code that reads through
        /// an sv_memberpointrecord or sv_memberwallet reference gets the base value, which is
        /// separate storage.
        /// </summary>
        public string consumeusername { get; set; }
        /// <summary>
        /// Hides the inherited consumeuserid in the same way. Set it through the type the reader
        /// will use.
        /// </summary>
        public string consumeuserid { get; set; }
        /// <summary>
        /// 截至时间
        /// </summary>
        public Nullable<DateTime> sv_mr_deadline { get; set; }
        /// <summary>
        /// 会员图片
        /// </summary>
        public string sv_mr_headimg { get; set; }
        /// <summary>
        /// 是否会员固定等级
        /// </summary>
        public bool sv_mr_islocklevel { get; set; }
        /// <summary>
        /// 会员等级名
        /// </summary>
        public string sv_ml_name { get; set; }
        /// <summary>
        /// 会员分组名
        /// </summary>
        public string sv_mg_name { get; set; }
        /// <summary>
        /// 会员普通折扣
        /// </summary>
        public string sv_ml_commondiscount { get; set; }
        /// <summary>
        /// 会员标签
        /// </summary>
        public object membertag { get; set; }
        /// <summary>
        /// 会员状态
        /// </summary>
        public int sv_mr_status { get; set; }
        /// <summary>
        /// 微信openid(二维码里面的usreid+会员电话号码)
        /// </summary>
        public string sv_mr_openid { get; set; }
        /// <summary>
        /// 淘宝id
        /// </summary>
        public string sv_mr_taobao { get; set; }
        /// <summary>
        /// 补全会员id
        /// </summary>
        public string issupplement_id { get; set; }
        /// <summary>
        /// 会员伪删除状态
        /// </summary>
        public bool sv_isdelete { get; set; }
        /// <summary>
        /// Lets one request carry several members, for example a batch registration.
        /// </summary>
        public List<MemberRegisterModel> list { get; set; }
        /// <summary>
        /// Numeric store id, separate from the string user_id.
        /// </summary>
        public int sv_shop_user_id { get; set; }
        /// <summary>
        /// Registration flag or count, kept next to the top-up fields sent with the same form.
        /// </summary>
        public int sv_registration { get; set; }
        /// <summary>
        /// Opening top-up amount sent with the registration. It uses the same names as
        /// sv_memberrechargerecord so the values can be copied across one to one.
        /// </summary>
        public decimal sv_mrr_money { get; set; }
        /// <summary>
        /// Bonus amount for the opening top-up, in the same unit as sv_mrr_money.
        /// </summary>
        public decimal sv_mrr_present { get; set; }
        /// <summary>
        /// Payment method for the opening top-up, stored as text like sv_mrr_payment on the
        /// recharge record.
        /// </summary>
        public string sv_mrr_payment { get; set; }
        //提成人员姓名
        public string sv_commissionemployes { get; set; }
        //字段配置
        public List<CustomFieldRelationModel> CustomFieldList { get; set; }
        /// <summary>
        /// 字段配置
        /// </summary>
        public List<CustomFieldConfigModel> CustomFieldConfigList { get; set; }
        /// <summary>
        /// Operator id. sv_operatorname holds the matching display name.
        /// </summary>
        public string sv_operator { get; set; }
        /// <summary>
        /// 操作员姓名
        /// </summary>
        public string sv_operatorname { get; set; }
        //判断会员是否过期
        public bool isOverdue { get; set; }
        /// <summary>
        /// 送充类型 0按倍数 1按比例
        /// </summary>
        public int sv_user_givingtype { get; set; }
        /// <summary>
        /// 比例数值
        /// </summary>
        public int sv_detali_proportionalue { get; set; }
        /// <summary>
        /// 赠送倍数
        /// </summary>
        public int sv_detail_value { get; set; }
        /// <summary>
        /// 推荐人
        /// </summary>
        public string sv_recommended_peopleid { get; set; }
        /// <summary>
        /// 推荐人名字
        /// </summary>
        public string sv_recommended_peoplename { get; set; }
        /// <summary>
        /// 微信新接口
        /// </summary>
        public string sv_weixin_newopenid { get; set; }
        /// <summary>
        /// 会员获取车牌号
        /// </summary>
        public string sv_mr_platenumber { get; set; }
        /// <summary>
        /// 消费次数
        /// </summary>
        public int shoppingCount { get; set; }
        /// <summary>
        /// 消费商品次数
        /// </summary>
        public int shoppingGoodCount { get; set; }
        /// <summary>
        /// 上次推送短信日期
        /// </summary>
        public DateTime sv_last_sendsmsdate { get; set; }
        /// <summary>
        /// 上次销售日期
        /// </summary>
        public DateTime sv_last_salesdate { get; set; }
        /// <summary>
        ///  编辑人
        /// </summary>
        public string sv_mr_modifier { get; set; }
        /// <summary>
        /// 编辑时间
        /// </summary>
        public DateTime sv_modificationtime { get; set; }
        /// <summary>
        /// 单据id
        /// </summary>
        public string sv_receipt_id { get; set; }
    }
}
