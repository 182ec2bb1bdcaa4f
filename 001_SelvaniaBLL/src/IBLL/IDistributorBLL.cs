namespace Selvania.IBLL
{
    /// <summary>
    /// 分销商业务接口
    /// </summary>
    public interface IDistributorBLL
    {
    }
}
