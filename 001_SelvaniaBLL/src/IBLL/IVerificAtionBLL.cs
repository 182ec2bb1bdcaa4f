namespace Selvania.IBLL
{
    /// <summary>
    /// 验证码业务接口
    /// </summary>
    public interface IVerificAtionBLL
    {
    }
}
