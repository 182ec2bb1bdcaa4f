namespace Selvania.IBLL
{
    /// <summary>
    /// 计费关联业务接口
    /// </summary>
    public interface ICateringChargingRelationBLL
    {
    }
}
