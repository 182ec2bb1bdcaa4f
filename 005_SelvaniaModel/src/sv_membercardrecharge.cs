using System;

namespace Selvania.Model
{
    /// <summary>
    /// Top-up and consumption record. The before and after counts let a reader check that
    /// countafter equals countbefore plus or minus sv_mcr_count.
    /// </summary>
    public class sv_membercardrecharge
    {
        /// <summary>
        /// 充值及消费记录表主健
        /// </summary>
        public int cardrecharge_id { get; set; }
        /// <summary>
        /// 会员id
        /// </summary>
        public string sv_mcr_desc { get; set; }
        /// <summary>
        /// 信息
        /// </summary>
        public int sv_mcr_count { get; set; }
        /// <summary>
        /// 产品id
        /// </summary>
        public int product_id { get; set; }
        /// <summary>
        /// 会员产品名称
        /// </summary>
        public string sv_mcr_productname { get; set; }
        /// <summary>
        /// 会员产品添加前
        /// </summary>
        public int sv_mcr_countbefore { get; set; }
        /// <summary>
        /// 会员产品添加后
        /// </summary>
        public int sv_mcr_countafter { get; set; }
        /// <summary>
        /// 操作员ID
        /// </summary>
        public string sv_mcr_operator { set; get; }
        /// <summary>
        /// 操作时间
        /// </summary>
        public DateTime sv_mcr_date { set; get; }
        /// <summary>
        /// 支付方式
        /// </summary>
        public string sv_mcr_payment { set; get; }

        /// <summary>
        /// 充值金额或扣款充值金额
        /// </summary>
        public decimal sv_mcr_money { set; get; }

        /// <summary>
        /// 会员ID
        /// </summary>
        public string member_id { get; set; }

        /// <summary>
        /// 有效期
        /// </summary>
        public DateTime validity_date { get; set; }

        /// <summary>
        /// 存储商户下的id
        /// </summary>
        public string user_id { get; set; }

        /// <summary>
        /// 存储商户下的名字
        /// </summary>
        public string memberuserName { get; set; }

        /// <summary>
        /// 销售人名字
        /// </summary>
        public string consumeusername { get; set; }

        /// <summary>
        /// 记录销售人的ID
        /// </summary>
        public string consumeuserid { get; set; }
        /// <summary>
        /// Stored as free text, and its format is not checked here.
        /// </summary>
        public string sv_commissionemployes { get; set; }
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
        /// <summary>
        /// 推荐人id
        /// </summary>
        public string sv_recommended_peopleid { set; get; }
    }
}
