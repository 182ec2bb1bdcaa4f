using System;
using System.Collections.Generic;

namespace Selvania.Model
{
    /// <summary>
    /// 欠款表
    /// </summary>
    public class sv_arrears_listModel
    {
        /// <summary>
        /// 订单号
        /// </summary>
        public string order_running_id { get; set; }

        /// <summary>
        /// 是否已还款，true表示已还款，false表示未还款
        /// </summary>
        public bool sv_is_repayment { get; set; }

        /// <summary>
        /// 订单的真实主键ID，备份表是没有主键的，为了方便把欠款和订单关联起来
        /// </summary>
        public int sv_mw_order_id { get; set; }

        /// <summary>
        /// 支付方式
        /// </summary>
        public string order_payment { get; set; }

        /// <summary>
        /// 支付方式2
        /// </summary>
        public string order_payment2 { get; set; }

        /// <summary>
        /// 会员额外消费
        /// </summary>
        public decimal order_money2 { get; set; }

        /// <summary>
        /// 应收金额,订单的总额
        /// </summary>
        public decimal order_money { get; set; }

        /// <summary>
        /// 操作员
        /// </summary>
        public string order_operator { get; set; }

        /// <summary>
        /// 订单时间
        /// </summary>
        public DateTime order_datetime { get; set; }

        /// <summary>
        /// 会员ID
        /// </summary>
        public string sv_member_id { get; set; }

        /// <summary>
        /// 订单商品集合(MODEL不参与ORM运算)
        /// </summary>
        public List<order_product> order_product { get; set; }
        /// <summary>
        /// 实享赊欠总额
        /// </summary>
        public decimal sv_credit_money { get; set; }
        /// <summary>
        /// 订单ID
        /// </summary>
        public long order_id { get; set; }
    }
}
