namespace Selvania.IBLL
{
    /// <summary>
    /// 用户登录日志业务接口
    /// </summary>
    public interface IUserLoginLogBLL
    {
    }
}
