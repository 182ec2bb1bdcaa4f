namespace Selvania.IBLL
{
    /// <summary>
    /// 数据同步业务接口
    /// </summary>
    public interface ISynchronizationBLL
    {
    }
}
