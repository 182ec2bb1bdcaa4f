namespace Selvania.IBLL
{
    /// <summary>
    /// 短信订单账单业务接口
    /// </summary>
    public interface ISnsOrdeBillBLL
    {
    }
}
