namespace Selvania.IBLL
{
    /// <summary>
    /// 礼品短信记录业务接口
    /// </summary>
    public interface IGiftsmsRecordBLL
    {
    }
}
