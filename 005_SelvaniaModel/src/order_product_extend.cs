namespace Selvania.Model
{
    /// <summary>
    /// 订单商品扩展字段(物流追踪)
    /// </summary>
    public class order_product_extend
    {
    }
}
