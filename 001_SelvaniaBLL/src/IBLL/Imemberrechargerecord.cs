namespace Selvania.IBLL
{
    /// <summary>
    /// 会员充值记录业务接口
    /// </summary>
    public interface Imemberrechargerecord
    {
    }
}
