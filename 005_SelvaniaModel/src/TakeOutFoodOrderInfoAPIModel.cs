namespace Selvania.Model
{
    /// <summary>
    /// 外卖订单信息(接口)
    /// </summary>
    public class TakeOutFoodOrderInfoAPIModel
    {
        /// <summary>
        /// 订单商品明细 (MeiTuanOrderProductModel 列表的 JSON)
        /// </summary>
        public string detail { get; set; }
    }
}
