/*
 * Flat row for exporting sales flow reports, joining order, order line, product and member fields
 * in one object with no logic. Money and quantity fields are decimals, while order_state and
 * sv_pricing_method stay plain ints. Non-nullable numeric and date members read as 0 or
 * DateTime.MinValue when a source leaves them empty.
 */
using System;

namespace Selvania.Model
{
    /// <summary>
    /// 销售流水报表导出model
    /// </summary>
    public class ReportExportModel
    {
        /// <summary>
        /// 会员卡号
        /// </summary>
        public string user_cardno { get; set; }

        /// <summary>
        /// 收银员
        /// </summary>
        public string user_id { get; set; }

        /// <summary>
        /// 产品名称
        /// </summary>
        public string product_name { get; set; }

        /// <summary>
        /// 单号
        /// </summary>
        public string order_running_id { get; set; }

        /// <summary>
        /// 会员姓名
        /// </summary>
        public string sv_mr_name { get; set; }

        /// <summary>
        /// 单价
        /// </summary>
        public decimal product_price { get; set; }

        /// <summary>
        /// 折扣
        /// </summary>
        public string discounttype { get; set; }

        /// <summary>
        /// 数量
        /// </summary>
        public decimal product_num { get; set; }

        /// <summary>
        /// 应收
        /// </summary>
        public decimal order_receivable { get; set; }

        /// <summary>
        /// 支付方式
        /// </summary>
        public string order_payment { get; set; }

        /// <summary>
        /// 金额
        /// </summary>
        public decimal order_money { get; set; }

        /// <summary>
        /// 金额
        /// </summary>
        public decimal order_money2 { get; set; }

        /// <summary>
        /// 支付方式
        /// </summary>
        public string order_payment2 { get; set; }

        /// <summary>
        /// 操作人
        /// </summary>
        public string consumeusername { get; set; }

        /// <summary>
        /// 会员
        /// </summary>
        public string memberuserName { get; set; }

        /// <summary>
        /// 时间
        /// </summary>
        public DateTime order_datetime { get; set; }

        /// <summary>
        /// 备注
        /// </summary>
        public string sv_remarks { get; set; }

        /// <summary>
        /// 操作人员
        /// </summary>
        public string order_operator_name { get; set; }

        /// <summary>
        /// Member user id kept next to memberuserName and member_id; the class does not link them.
        /// </summary>
        public string memberuserid { get; set; }

        /// <summary>
        /// Raw operator value stored beside order_operator_name; both are plain strings.
        /// </summary>
        public string order_operator
        {
            get;
            set;
        }

        public string sv_p_barcode
        {
            get;
            set;
        }

        /// <summary>
        /// 会员手机号
        /// </summary>
        public string sv_mr_mobile
        {
            get;
            set;
        }

        /// <summary>
        /// 最低售价
        /// </summary>
        public decimal sv_p_minunitprice
        {
            // Non-nullable here, so a product without a minimum price exports as 0, unlike the
            // decimal? of the same name in SalesModel.
            get;
            set;
        }

        public string member_id
        {
            get;
            set;
        }

        /// <summary>
        /// product_orig_discount, product_discount and order_discount are stored separately; no
        /// member computes one from another.
        /// </summary>
        public decimal product_orig_discount
        {
            get;
            set;
        }

        public decimal sv_p_mindiscount
        {
            get;
            set;
        }

        public decimal sv_p_memberprice
        {
            get;
            set;
        }

        public decimal product_discount
        {
            get;
            set;
        }

        public decimal order_discount
        {
            get;
            set;
        }

        /// <summary>
        /// Weight as decimal, while SalesModel uses double for sv_p_weight, so a value copied
        /// across changes type.
        /// </summary>
        public decimal sv_p_weight
        {
            get;
            set;
        }


        /// <summary>
        /// Pricing method as a raw int, while SalesModel types the same name as EnumPricingMethod.
        /// </summary>
        public int sv_pricing_method
        {
            get;
            set;
        }

        public decimal product_unitprice
        {
            get;
            set;
        }

        /// <summary>
        /// Stored line total; nothing here checks it against unit price times quantity.
        /// </summary>
        public decimal product_total
        {
            get;
            set;
        }

        public int order_state
        {
            get;
            set;
        }

        /// <summary>
        /// Return cause and remark sit on the same row as the sale, so one export row can describe
        /// a returned line.
        /// </summary>
        public string return_cause
        {
            get;
            set;
        }

        public string return_remark
        {
            get;
            set;
        }
    }
}
