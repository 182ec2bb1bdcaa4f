namespace Selvania.IBLL
{
    /// <summary>
    /// 支出业务接口
    /// </summary>
    public interface IExpenditureBLL
    {
    }
}
