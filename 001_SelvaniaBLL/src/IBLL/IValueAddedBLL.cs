namespace Selvania.IBLL
{
    /// <summary>
    /// 增值服务业务接口
    /// </summary>
    public interface IValueAddedBLL
    {
    }
}
