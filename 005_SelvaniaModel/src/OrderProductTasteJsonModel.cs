namespace Selvania.Model
{
    /// <summary>
    /// 订单商品口味JSON
    /// </summary>
    public class OrderProductTasteJsonModel
    {
        /// <summary>
        /// 口味名称
        /// </summary>
        public string name { get; set; }

        /// <summary>
        /// 口味价格
        /// </summary>
        public decimal price { get; set; }
    }
}
