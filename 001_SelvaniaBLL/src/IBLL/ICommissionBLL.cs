namespace Selvania.IBLL
{
    /// <summary>
    /// 提成业务接口
    /// </summary>
    public interface ICommissionBLL
    {
    }
}
