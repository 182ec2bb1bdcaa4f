namespace Selvania.IBLL
{
    /// <summary>
    /// 分店业务接口
    /// </summary>
    public interface IBranchStoreBLL
    {
    }
}
