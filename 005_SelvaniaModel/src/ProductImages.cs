namespace Selvania.Model
{
    /// <summary>
    /// 商品图片
    /// </summary>
    public class ProductImages
    {
        /// <summary>
        /// 图片地址
        /// </summary>
        public string code { get; set; }
    }
}
