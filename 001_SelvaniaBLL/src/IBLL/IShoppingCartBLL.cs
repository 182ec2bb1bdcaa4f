namespace Selvania.IBLL
{
    /// <summary>
    /// 购物车业务接口
    /// </summary>
    public interface IShoppingCartBLL
    {
    }
}
