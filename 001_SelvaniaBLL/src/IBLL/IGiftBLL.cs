namespace Selvania.IBLL
{
    /// <summary>
    /// 礼品业务接口
    /// </summary>
    public interface IGiftBLL
    {
    }
}
