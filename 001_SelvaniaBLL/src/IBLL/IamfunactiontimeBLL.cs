namespace Selvania.IBLL
{
    /// <summary>
    /// App功能权限业务接口
    /// </summary>
    public interface IamfunactiontimeBLL
    {
    }
}
