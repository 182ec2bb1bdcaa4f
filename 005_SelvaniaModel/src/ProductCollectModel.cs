namespace Selvania.Model
{
    /// <summary>
    /// 商品收藏
    /// </summary>
    public class ProductCollectModel
    {
    }
}
