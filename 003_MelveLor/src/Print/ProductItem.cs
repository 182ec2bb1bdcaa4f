/*
 * Removes this product item by passing it to PublicResources.remove.
 */
namespace MelveLor.Print
{
    public partial class ProductItem
    {
        /// <summary>
        /// 从打印列表移除
        /// </summary>
        public void remove()
        {
            PublicResources.remove(this);
        }
    }
}
