namespace Selvania.IBLL
{
    /// <summary>
    /// 产品套餐业务接口
    /// </summary>
    public interface IProductPackageBLL
    {
    }
}
