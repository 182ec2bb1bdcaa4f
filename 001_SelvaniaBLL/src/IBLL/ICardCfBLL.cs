namespace Selvania.IBLL
{
    /// <summary>
    /// 会员卡配置业务接口
    /// </summary>
    public interface ICardCfBLL
    {
    }
}
