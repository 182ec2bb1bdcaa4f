namespace Selvania.IBLL
{
    /// <summary>
    /// 优惠券领取记录业务接口
    /// </summary>
    public interface ICouponRecordBLL
    {
    }
}
