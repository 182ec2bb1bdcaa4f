namespace Selvania.Model
{
    /// <summary>
    /// 商品评价
    /// </summary>
    public class ProductEvaluateModel
    {
    }
}
