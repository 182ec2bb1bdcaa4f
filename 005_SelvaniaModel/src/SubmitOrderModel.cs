namespace Selvania.Model
{
    /// <summary>
    /// 订单脱机插入表之前需要的对象
    /// </summary>
    public class SubmitOrderModel
    {
        /// <summary>
        /// 商品总数量
        /// </summary>
        public int TotalNum { get; set; }
        /// <summary>
        /// 商品总价
        /// </summary>
        public decimal TotalPrice { get; set; }
        /// <summary>
        /// 配送费用
        /// </summary>
        public decimal Freight { get; set; }
        /// <summary>
        /// 折扣
        /// </summary>
        public decimal Discount { get; set; }
        /// <summary>
        /// 配送方式
        /// </summary>
        public string DistributionMode { get; set; }
    }
}
