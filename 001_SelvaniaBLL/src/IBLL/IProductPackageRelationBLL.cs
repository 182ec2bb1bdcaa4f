namespace Selvania.IBLL
{
    /// <summary>
    /// 产品套餐关联业务接口
    /// </summary>
    public interface IProductPackageRelationBLL
    {
    }
}
