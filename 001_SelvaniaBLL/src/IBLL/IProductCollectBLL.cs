namespace Selvania.IBLL
{
    /// <summary>
    /// 产品收藏业务接口
    /// </summary>
    public interface IProductCollectBLL
    {
    }
}
