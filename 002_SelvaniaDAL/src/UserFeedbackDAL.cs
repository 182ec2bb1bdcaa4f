using static Selvania.Common.Global;
using Selvania.IDAL;
using Selvania.Model;

namespace Selvania.DAL
{
    /// <summary>
    /// 用户反馈信息数据
    /// </summary>
    public partial class UserFeedbackDAL : IUserFeedbackDAL
    {
    }
}
