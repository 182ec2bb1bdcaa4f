namespace Selvania.IBLL
{
    /// <summary>
    /// 用户功能业务接口
    /// </summary>
    public interface IUserFunctionBLL
    {
    }
}
