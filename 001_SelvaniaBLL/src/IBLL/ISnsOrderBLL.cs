namespace Selvania.IBLL
{
    /// <summary>
    /// 短信订单业务接口
    /// </summary>
    public interface ISnsOrderBLL
    {
    }
}
