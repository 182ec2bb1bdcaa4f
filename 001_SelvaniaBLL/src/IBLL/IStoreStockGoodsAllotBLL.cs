namespace Selvania.IBLL
{
    /// <summary>
    /// 门店库存调拨业务接口
    /// </summary>
    public interface IStoreStockGoodsAllotBLL
    {
    }
}
