namespace Selvania.IBLL
{
    /// <summary>
    /// 移动端订单业务接口
    /// </summary>
    public interface IMoveOrderListBLL
    {
    }
}
