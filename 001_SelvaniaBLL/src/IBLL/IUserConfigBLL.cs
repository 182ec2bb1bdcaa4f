namespace Selvania.IBLL
{
    /// <summary>
    /// 其他设置业务接口
    /// </summary>
    public interface IUserConfigBLL
    {
    }
}
