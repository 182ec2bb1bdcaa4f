namespace Selvania.IBLL
{
    /// <summary>
    /// 礼品兑换业务接口
    /// </summary>
    public interface IGiftexchangeBLL
    {
    }
}
