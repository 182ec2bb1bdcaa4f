namespace Selvania.Model
{
    /// <summary>
    /// Delivery status push. state and subState share one enum, so a cancel or exception reason
    /// arrives in subState using the same enum type as the main state.
    /// </summary>
    public class EleMeDistributionChangeMsgModel
    {
        /// <summary>
        /// 订单 ID
        /// </summary>
        public string orderId { get; set; }
        /// <summary>
        /// 门店 ID
        /// </summary>
        public long shopId { get; set; }
        /// <summary>
        /// ELEME_TO_BE_ASSIGNED_MERCHANT(待分配配送商)
        /// ELEME_TO_BE_ASSIGNED_COURIER(待分配配送员)
        /// ELEME_TO_BE_FETCHED(配送员待取餐)
        /// ELEME_DELIVERING(配送员配送中)
        /// ELEME_COMPLETED(配送成功)
        /// ELEME_CANCELLED(配送取消)
        /// ELEME_EXCEPTION(配送异常)
        /// ELEME_ARRIVED(配送员已到店)
        /// ELEME_SELF_DELIVERY(商家自行配送)
        /// ELEME_NO_MORE_DELIVERY(商家不再配送)
        /// </summary>
        public EnumEleMeDistributionState state { get; set; }
        /// <summary>
        /// 订单子状态
        /// 当配送状态变化时，取消原因如下:
        /// ELEME_REJECT(饿了么拒单)
        /// ELEME_MERCHANT(商户取消)
        /// ELEME_CARRIER(配送方取消)
        /// ELEME_USER(客户取消)
        /// ELEME_SYSTEM(系统取消)
        /// 当配送状态变化时，异常原因如下:
        /// ELEME_MERCHANT_CALL_LATER(耽误骑手：给骑手备货的时间过短，导致骑手在商户等餐时间较长)
        /// ELEME_MERCHANT_FOOD(餐厅出餐问题：出餐速度慢或者过迟，没有在取餐时间完成出餐)
        /// ELEME_MERCHANT_INTERRUPT_DELIVERY(商户中断配送：商户要求订单改为自配送或者订单上新的配送中断标签，导致订单不再进行饿了么物流配送，骑手需要返回门店)
        /// </summary>
        public EnumEleMeDistributionState subState { get; set; }
        /// <summary>
        /// 骑手姓名
        /// </summary>
        public string name { get; set; }
        /// <summary>
        /// 骑手手机号
        /// </summary>
        public string phone { get; set; }
        /// <summary>
        /// 发生时间
        /// </summary>
        public long updateAt { get; set; }
    }
}
