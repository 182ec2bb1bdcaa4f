namespace Selvania.Model
{
    /// <summary>
    /// One order line. price and quantity are decimal while box_price and food_discount are double,
    /// so convert before mixing them.
    /// </summary>
    public class MeiTuanOrderProductModel
    {
        /// <summary>
        /// 菜品组标识
        /// </summary>
        public int product_id { get; set; }
        /// <summary>
        /// 60007335^sa
        /// </summary>
        public string app_food_code { get; set; }
        /// <summary>
        /// 盒子个数
        /// </summary>
        public int box_num { get; set; }
        /// <summary>
        /// 餐盒数量
        /// </summary>
        public double box_price { get; set; }
        /// <summary>
        /// 菜品名称 
        /// </summary>
        public string food_name { get; set; }
        /// <summary>
        /// 菜品价格
        /// </summary>
        public decimal price { get; set; }
        /// <summary>
        /// 门店商品资料规格关系标识"271640"
        /// </summary>
        public string sku_id { get; set; }
        /// <summary>
        /// 菜品数量
        /// </summary>
        public decimal quantity { get; set; }
        /// <summary>
        /// 份 
        /// </summary>
        public string unit { get; set; }
        /// <summary>
        /// 优惠价格
        /// </summary>
        public double food_discount { get; set; }
        /// <summary>
        /// 菜品属性（做法）
        /// 规格^^备注^^做法1^偏方1_做法2^偏方2
        /// </summary>
        public string food_property { get; set; }
        /// <summary>
        /// 商品信息
        /// </summary>
        public int cart_id { get; set; }
    }
}
