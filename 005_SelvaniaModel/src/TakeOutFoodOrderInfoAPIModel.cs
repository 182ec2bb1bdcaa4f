namespace Selvania.Model
{
    /// <summary>
    /// 外卖订单信息(接口)
    /// </summary>
    public class TakeOutFoodOrderInfoAPIModel
    {
    }
}
