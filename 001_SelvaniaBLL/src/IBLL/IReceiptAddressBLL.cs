namespace Selvania.IBLL
{
    /// <summary>
    /// 收货地址业务接口
    /// </summary>
    public interface IReceiptAddressBLL
    {
    }
}
