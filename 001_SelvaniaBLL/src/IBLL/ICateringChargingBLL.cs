namespace Selvania.IBLL
{
    /// <summary>
    /// 计费 办理、包房业务接口
    /// </summary>
    public interface ICateringChargingBLL
    {
    }
}
