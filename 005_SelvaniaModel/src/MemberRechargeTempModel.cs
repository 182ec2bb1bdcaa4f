using System;

namespace Selvania.Model
{
    /// <summary>
    /// Pending top-up order. It holds everything needed to apply the recharge once payment
    /// completes, with sv_order_success recording that outcome.
    /// </summary>
    public class MemberRechargeTempModel
    {
        /// <summary>
        /// Surrogate key of the pending record.
        /// </summary>
        public int sv_temp_id { get; set; }
        /// <summary>
        /// 订单编号
        /// </summary>
        public string sv_temp_ordernumber { get; set; }
        /// <summary>
        /// 会员id
        /// </summary>
        public string member_id { get; set; }
        /// <summary>
        /// 商户ID
        /// </summary>
        public string user_id { get; set; }
        /// <summary>
        /// 充值金额
        /// </summary>
        public decimal sv_recharge_money { get; set; }
        /// <summary>
        /// 充次金额
        /// </summary>
        public int sv_recharge_num { get; set; }
        /// <summary>
        /// 充值产品id
        /// </summary>
        public int product_id { get; set; }
        /// <summary>
        /// 充值方式
        /// </summary>
        public EnumMemberRechargeType sv_recharge_type { get; set; }
        /// <summary>
        /// 充值方式
        /// </summary>
        public EnumPayMethod sv_payment_method { get; set; }
        /// <summary>
        /// 赠送金额
        /// </summary>
        public decimal sv_give_money { get; set; }
        /// <summary>
        /// 充值方式
        /// </summary>
        public DateTime? sv_active_time { get; set; }

        /// <summary>
        /// 是否有效
        /// </summary>
        public bool sv_is_active { get; set; }
        /// <summary>
        /// 添加时间
        /// </summary>
        public DateTime sv_creation_date { get; set; }
        /// <summary>
        /// 充值方式
        /// </summary>
        public string sv_created_by { get; set; }
        /// <summary>
        /// 修改时间
        /// </summary>
        public DateTime sv_modification_date { get; set; }
        /// <summary>
        /// 修改者
        /// </summary>
        public string sv_modified_by { get; set; }


        /// <summary>
        /// 备注
        /// </summary>
        public string sv_remark { get; set; }
        /// <summary>
        /// 订单是否成功支付
        /// </summary>
        public bool sv_order_success { get; set; }

        /// <summary>
        /// Product name and commission staff are copied onto the order so they survive later
        /// product edits.
        /// </summary>
        public string sv_productname { get; set; }
        public string sv_commissionemployes { get; set; }


        /// <summary>
        /// 第三方支付授权码
        /// </summary>
        public string authcode { get; set; }
        /// <summary>
        /// Id of the staff member credited with the sale.
        /// </summary>
        public string consumeuserid { get; set; }
        /// <summary>
        /// 0自然消费 1卡次扣减 2积分兑换 3生日打折
        /// </summary>
        public int sv_mrr_type { get; set; }
        /// <summary>
        /// 操作员ID
        /// </summary>
        public string sv_mcr_operator { set; get; }
        /// <summary>
        /// 赠送方式------赠送类型 0.无赠送 1.充值赠送 2.充值满赠 3.定时赠送
        /// </summary>
        public int sv_user_givingtype { set; get; }
        /// <summary>
        /// 充值送比例值-------充值送赠送比例
        /// </summary>
        public int sv_detali_proportionalue { set; get; }
        /// <summary>
        /// 充值送、充值满送赠送金额-------充值满送赠送值
        /// </summary>
        public int sv_detail_value { set; get; }
    }
}
