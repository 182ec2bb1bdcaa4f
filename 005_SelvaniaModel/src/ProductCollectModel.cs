namespace Selvania.Model
{
    /// <summary>
    /// 商品收藏
    /// </summary>
    public class ProductCollectModel
    {
        /// <summary>
        /// 收藏的商城用户ID
        /// </summary>
        public int sv_shop_user_id { get; set; }

        /// <summary>
        /// 商品ID
        /// </summary>
        public int product_id { get; set; }
    }
}
