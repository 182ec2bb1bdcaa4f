namespace Selvania.IBLL
{
    /// <summary>
    /// 营业员业务接口
    /// </summary>
    public interface ISalesclerkBLL
    {
    }
}
