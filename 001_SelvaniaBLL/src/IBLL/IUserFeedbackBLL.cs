namespace Selvania.IBLL
{
    /// <summary>
    /// 用户反馈业务接口
    /// </summary>
    public interface IUserFeedbackBLL
    {
    }
}
