namespace Selvania.Model
{
    /// <summary>
    /// 餐饮订单统计数量MODEL
    /// </summary>
    public class CateringWithoutListOrderCountModel
    {
        /// <summary>
        ///  待支付订单统计数量
        /// </summary>
        public decimal PendingPaymentCount { get; set; }

        /// <summary>
        ///  已支付订单统计数量
        /// </summary>
        public decimal PaidCount { get; set; }

    }
}
