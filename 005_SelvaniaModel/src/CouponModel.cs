using System;
using System.Collections.Generic;

namespace Selvania.Model
{
    /// <summary>
    /// 优惠券模型
    /// </summary>
    public class CouponModel
    {
        /// <summary>
        /// Numeric key of the coupon definition. CouponRecordModel inherits it, so every issue
        /// record also carries the id of the coupon it was issued from.
        /// </summary>
        public int sv_coupon_id { get; set; }
        /// <summary>
        /// 卡劵名称
        /// </summary>
        public string sv_coupon_name { get; set; }
        /// <summary>
        /// 卡券类别 1：折扣 2：现金 3：项目赠送
        /// </summary>
        public int sv_coupon_type { get; set; }
        /// <summary>
        /// 卡劵面值
        /// </summary>
        public double sv_coupon_money { get; set; }
        /// <summary>
        /// 使用条件
        /// </summary>
        public double sv_coupon_use_conditions { get; set; }
        /// <summary>
        /// 是否允许卡劵叠加
        /// </summary>
        public bool sv_coupon_is_superposition { get; set; }
        /// <summary>
        /// 有效期类型 1：有效时间段 2：有效天数
        /// </summary>
        public int sv_coupon_termofvalidity_type { get; set; }
        /// <summary>
        /// 卡劵发行开始日期
        /// </summary>
        public DateTime sv_coupon_bendate { get; set; }
        /// <summary>
        /// 卡券发行结束日期
        /// </summary>
        public DateTime sv_coupon_enddate { get; set; }
        /// <summary>
        /// 是否允许出售卡券
        /// </summary>
        public bool sv_coupon_is_sale { get; set; }
        /// <summary>
        /// 是否允许赠送
        /// </summary>
        public bool sv_coupon_is_donation { get; set; }
        /// <summary>
        /// 卡券销售价格
        /// </summary>
        public double sv_coupon_selling_price { get; set; }
        /// <summary>
        /// 是否支持跨店使用
        /// </summary>
        public bool sv_coupon_is_crossshop { get; set; }
        /// <summary>
        /// 卡券总张数
        /// </summary>
        public int sv_coupon_toal_num { get; set; }
        /// <summary>
        /// 卡劵发行数量 是／否
        /// </summary>
        public bool sv_coupon_grant_is_num { get; set; }
        /// <summary>
        ///卡劵使用范围 1：全国使用 2：仅限本店可用
        /// </summary>
        public int sv_coupon_use_scope { get; set; }
        /// <summary>
        /// 租户ID
        /// </summary>
        public string user_id { get; set; }

        /// <summary>
        /// State is a plain int with no value list shown here. Callers must agree on its meaning,
        /// because the compiler cannot check it.
        /// </summary>
        public int sv_coupon_state { get; set; }

        /// <summary>
        /// Creator and modifier are ints in this model. The reminder, merchant and template models
        /// type the same audit fields as strings, so mapping between them needs a conversion.
        /// </summary>
        public int sv_created_by { get; set; }

        /// <summary>
        /// A non-nullable DateTime. A record built without setting it holds DateTime.MinValue, not
        /// null.
        /// </summary>
        public DateTime sv_creation_date { get; set; }

        /// <summary>
        /// Like the creation date, this defaults to DateTime.MinValue when unset.
        /// </summary>
        public DateTime sv_modification_date { get; set; }


        /// <summary>
        /// Paired with sv_modification_date and also an int. It is 0, not null, when the record was
        /// never edited.
        /// </summary>
        public int sv_modified_by { get; set; }

        /// <summary>
        /// sv_is_active and sv_enabled are separate flags. Both default to false, so a new instance
        /// starts inactive and disabled until they are set.
        /// </summary>
        public bool sv_is_active { get; set; }

        /// <summary>
        /// Independent of sv_is_active. Filters that need a usable coupon must check both flags.
        /// </summary>
        public bool sv_enabled { get; set; }

        /// <summary>
        /// Free text with no length rule in this model. It may be null.
        /// </summary>
        public string sv_remark { get; set; }
        /// <summary>
        /// 最低消费额限制
        /// </summary>
        public double sv_coupon_totalmoney { get; set; }
        /// <summary>
        /// 卡券剩余发行数量 单独卡券使用次数
        /// </summary>
        public int sv_coupon_surplus_num { get; set; }

        /// <summary>
        /// 优惠券已使用金额
        /// </summary>
        public double sv_coupon_already_money { get; set; }

        /// <summary>
        /// 发行多少天
        /// </summary>
        public int sv_coupon_numday { get; set; }

        /// <summary>
        /// 发行ID
        /// </summary>
        public int sv_record_id { get; set; }

        /// <summary>
        /// 二维码
        /// </summary>
        public string couponCode { get; set; }
    }
    /// <summary>
    /// 优惠券发行记录模型
    /// </summary>
    public class CouponRecordModel : CouponModel
    {
        /// <summary>
        /// 卡券编码
        /// </summary>
        public string sv_coupon_code { get; set; }
        /// <summary>
        /// 发行人的CRM账户ID
        /// </summary>
        public string sv_grant_member_id { get; set; }
        /// <summary>
        /// 卡卷使用人的CRM会员ID
        /// </summary>
        public string sv_use_member_id { get; set; }
        /// <summary>
        /// 卡卷来源 1：线上购买 2：线下发行 3：购物赠送
        /// </summary>
        public int sv_grant_type { get; set; }
        /// <summary>
        /// 卡卷支付方式 : 1 积分购买 2 微信 3 支付宝 4 现金 5 刷卡 0免费赠送
        /// </summary>
        public int sv_coupon_payment { get; set; }
        /// <summary>
        /// 购买时间
        /// </summary>
        public DateTime sv_buying_time { get; set; }
        /// <summary>
        /// 领取者的CRM账户
        /// </summary>
        public string sv_donation_member_id { get; set; }
        /// <summary>
        /// 领取状态 0、未领取 1、已领取
        /// </summary>
        public bool sv_donation_state { get; set; }
        /// <summary>
        /// 优惠券使用门店
        /// </summary>
        public string sv_use_user_id { get; set; }
        /// <summary>
        /// 生成卡券的类型
        /// </summary>
        public EnumGenerateCouponType GenerateCouponType { get; set; }
        /// <summary>
        /// 生成卡券实际是员工还是会员
        /// </summary>
        public List<GenerateCouponUseInfoModel> GenerateUseIds { get; set; }
        /// <summary>
        /// 生成的优惠券数量
        /// </summary>
        public int GenerateCouponNum { get; set; }
        /// <summary>
        /// 门店名称
        /// </summary>
        public string ShopName { get; set; }
    }
    /// <summary>
    /// 生成优惠券使用者
    /// </summary>
    public class GenerateCouponUseInfoModel
    {
        /// <summary>
        /// 员工或者会员ID
        /// </summary>
        public string UseIds { get; set; }
        /// <summary>
        /// 手机号
        /// </summary>
        public string sv_mr_mobile { get; set; }
        /// <summary>
        /// 名称
        /// </summary>
        public string sv_mr_name { get; set; }
    }
    /// <summary>
    /// 查询优惠券记录的Model参数
    /// </summary>
    public class QueryCouponRecordModel:CommonQueryModel
    {
        /// <summary>
        /// 是否查询数量
        /// </summary>
        public bool IsCount { get; set; }
        /// <summary>
        /// 使用状态
        /// </summary>
        public int UsingState { get; set; }
        /// <summary>
        /// 是否查询记录总数
        /// </summary>
        public bool IsQueryRecordTotal { get; set; }
        /// <summary>
        /// 是否查询列表
        /// </summary>
        public bool IsQueryPageList { get; set; }
    }
    /// <summary>
    /// 查询优惠券数量返回
    /// </summary>
    public class QueryCouponRecordCountModel
    {
        /// <summary>
        /// 总共优惠券
        /// </summary>
        public int CouponTotal { get; set; }
        /// <summary>
        /// 已使用的数量
        /// </summary>
        public int AlreadyUseCount { get; set; }
        /// <summary>
        /// 未使用的数量
        /// </summary>
        public int SurplusCount { get; set; }
    }
    /// <summary>
    /// 查询优惠券记录返回数据
    /// </summary>
    public class QueryCouponRecordResultInfoModel
    {
        /// <summary>
        /// 优惠券列表
        /// </summary>
        public List<CouponRecordModel> RecordList { get; set; }
        /// <summary>
        /// 记录总数
        /// </summary>
        public int CouponRecordTotal { get; set; }
        /// <summary>
        /// 优惠券总数
        /// </summary>
        public QueryCouponRecordCountModel CountInfo { get; set; }
    }
}
