namespace Selvania.IBLL
{
    /// <summary>
    /// 消息盒子业务接口
    /// </summary>
    public interface IMessageBoxBLL
    {
    }
}
