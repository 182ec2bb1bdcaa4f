namespace Selvania.IBLL
{
    /// <summary>
    /// 门店仓库业务接口
    /// </summary>
    public interface IWarehouseBLL
    {
    }
}
