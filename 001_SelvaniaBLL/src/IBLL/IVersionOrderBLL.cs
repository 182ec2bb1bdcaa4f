namespace Selvania.IBLL
{
    /// <summary>
    /// 版本订单业务接口
    /// </summary>
    public interface IVersionOrderBLL
    {
    }
}
