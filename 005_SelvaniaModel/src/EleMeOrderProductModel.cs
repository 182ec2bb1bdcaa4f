namespace Selvania.Model
{
    /// <summary>
    /// 饿了么订单商品
    /// </summary>
    public class EleMeOrderProductModel
    {
    }
}
