namespace Selvania.IBLL
{
    /// <summary>
    /// 员工提成明细业务接口
    /// </summary>
    public interface IEmploysCommissionDetailBLL
    {
    }
}
