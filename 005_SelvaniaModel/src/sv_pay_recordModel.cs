using System;

namespace Selvania.Model
{
    /// <summary>
    /// 支付记录
    /// </summary>
    public class sv_pay_recordModel
    {
        /// <summary>
        /// 支付记录ID
        /// </summary>
        public int sv_pay_record_id { get; set; }

        /// <summary>
        /// 支付方式
        /// </summary>
        public string sv_payment_method_name { get; set; }
        /// <summary>
        /// 支付方式Id
        /// </summary>
        public int sv_payment_method_id { get; set; }

        /// <summary>
        /// 用户输入备注信息、其它支付方式
        /// </summary>
        public string sv_note { get; set; }

        /// <summary>
        /// 金额
        /// </summary>
        public decimal sv_money { get; set; }

        /// <summary>
        /// 订单号
        /// </summary>
        public string sv_order_id { get; set; }

        /// <summary>
        /// 支付日期
        /// </summary>
        public DateTime sv_date { get; set; }

        /// <summary>
        /// 会员卡号
        /// </summary>
        public int sv_member_id { get; set; }

        /// <summary>
        /// 操作员
        /// </summary>
        public string sv_operator { get; set; }
    }
}
