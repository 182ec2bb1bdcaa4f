namespace Selvania.Model
{
    /// <summary>
    /// 查询订单商品附加信息
    /// </summary>
    public class FindOrderProductModel
    {
        /// <summary>
        /// 原始价(原始时价,原始重价)
        /// </summary>
        public decimal sv_p_originalprice { get; set; }
        /// <summary>
        /// 时价，重价
        /// </summary>
        public decimal sv_p_unitprice { get; set; }
        /// <summary>
        /// 当日时价(只有时价秤商品使用)
        /// </summary>
        public decimal sv_move_p_unitprice { get; set; }
        /// <summary>
        ///商品重量（称重商品有效）
        /// </summary>
        public decimal sv_p_total_weight { get; set; }
        /// <summary>
        ///销售计价方式
        /// </summary>
        public EnumPricingMethod sv_pricing_method { get; set; }
        /// <summary>
        /// 商品在当前店铺的库存
        /// </summary>
        public decimal sv_p_storage { get; set; }
        /// <summary>
        /// 商品分类ID
        /// </summary>
        public int producttype_id { get; set; }
        /// <summary>
        /// 商品在当前店ID
        /// </summary>
        public int product_id { get; set; }
    }
}
