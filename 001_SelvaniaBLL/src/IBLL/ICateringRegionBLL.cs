namespace Selvania.IBLL
{
    /// <summary>
    /// 区域业务接口
    /// </summary>
    public interface ICateringRegionBLL
    {
    }
}
