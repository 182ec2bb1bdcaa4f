using System;
using System.Collections.Generic;

namespace Selvania.Model
{
    /// <summary>
    /// 交接班小结模板数据
    /// </summary>
    public class ConnectTemplateData
    {
        public ConnectTemplateData()
        {
            AmountByPaymentMethod = new Dictionary<string, decimal>();
            AmountByRefund = new Dictionary<string, decimal>();
            AmountByRecharge = new Dictionary<string, Tuple<int, decimal>>();
            AmountByCoupon = new Dictionary<string, decimal>();
            CategoryList = new List<CategoryInfo>();
        }

        /// <summary>
        /// 标题
        /// </summary>
        public string Title { get; set; }
        /// <summary>
        /// 开始时间
        /// </summary>
        public DateTime BeginTime { get; set; }
        /// <summary>
        /// 结束时间
        /// </summary>
        public DateTime EndTime { get; set; }
        /// <summary>
        /// 收银员
        /// </summary>
        public string Cashier { get; set; }
        /// <summary>
        /// 门店
        /// </summary>
        public string ShopName { get; set; }
        /// <summary>
        /// 营业额
        /// </summary>
        public decimal Turnover { get; set; }
        /// <summary>
        /// 买单笔数
        /// </summary>
        public int CountOfPay { get; set; }

        /// <summary>
        /// 按支付方式统计的实收金额
        /// </summary>
        public Dictionary<string, decimal> AmountByPaymentMethod { get; set; }
        /// <summary>
        /// 实收金额合计
        /// </summary>
        public decimal TotalOfAmountByPaymentMethod { get; set; }

        /// <summary>
        /// 按支付方式统计的退款金额
        /// </summary>
        public Dictionary<string, decimal> AmountByRefund { get; set; }
        /// <summary>
        /// 退款合计
        /// </summary>
        public decimal TotalOfAmountByRefund { get; set; }

        /// <summary>
        /// 按支付方式统计的充值 (笔数, 金额)
        /// </summary>
        public Dictionary<string, Tuple<int, decimal>> AmountByRecharge { get; set; }
        /// <summary>
        /// 充值合计
        /// </summary>
        public decimal TotalOfAmountByRecharge { get; set; }

        /// <summary>
        /// 按类型统计的优惠金额
        /// </summary>
        public Dictionary<string, decimal> AmountByCoupon { get; set; }
        /// <summary>
        /// 优惠合计
        /// </summary>
        public decimal TotalOfAmountByCoupon { get; set; }

        /// <summary>
        /// 出品汇总 (按分类)
        /// </summary>
        public List<CategoryInfo> CategoryList { get; set; }
        /// <summary>
        /// 出品合计
        /// </summary>
        public decimal TotalOfCategory { get; set; }
    }
}
