namespace Selvania.IBLL
{
    /// <summary>
    /// 支付宝应用业务接口
    /// </summary>
    public interface IAlipayApplicationBLL
    {
    }
}
