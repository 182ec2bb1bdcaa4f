namespace Selvania.IBLL
{
    /// <summary>
    /// 产品评价业务接口
    /// </summary>
    public interface IProductEvaluateBLL
    {
    }
}
