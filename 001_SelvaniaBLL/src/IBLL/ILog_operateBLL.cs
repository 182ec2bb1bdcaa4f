namespace Selvania.IBLL
{
    /// <summary>
    /// 操作日志业务接口
    /// </summary>
    public interface ILog_operateBLL
    {
    }
}
