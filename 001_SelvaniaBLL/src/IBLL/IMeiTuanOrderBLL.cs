namespace Selvania.IBLL.订单相关
{
    /// <summary>
    /// 美团订单业务接口
    /// </summary>
    public interface IMeiTuanOrderBLL
    {
    }
}
