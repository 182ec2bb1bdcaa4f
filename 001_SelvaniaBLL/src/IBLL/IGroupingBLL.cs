namespace Selvania.IBLL
{
    /// <summary>
    /// 角色分组业务接口
    /// </summary>
    public interface IGroupingBLL
    {
    }
}
