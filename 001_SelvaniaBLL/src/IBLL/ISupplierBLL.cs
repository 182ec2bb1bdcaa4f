namespace Selvania.IBLL
{
    /// <summary>
    /// 供应商业务接口
    /// </summary>
    public interface ISupplierBLL
    {
    }
}
