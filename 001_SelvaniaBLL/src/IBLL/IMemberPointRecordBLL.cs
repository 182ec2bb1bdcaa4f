namespace Selvania.IBLL
{
    /// <summary>
    /// 会员积分记录业务接口
    /// </summary>
    public interface IMemberPointRecordBLL
    {
    }
}
