namespace Selvania.IBLL
{
    /// <summary>
    /// 套餐版本业务接口
    /// </summary>
    public interface IPackageVersionBLL
    {
    }
}
