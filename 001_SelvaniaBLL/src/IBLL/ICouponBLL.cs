namespace Selvania.IBLL
{
    /// <summary>
    /// 优惠券业务接口
    /// </summary>
    public interface ICouponBLL
    {
    }
}
