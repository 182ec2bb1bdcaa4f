using static Selvania.Common.Global;
using Selvania.IDAL;
using Selvania.Model;

namespace Selvania.DAL
{
    /// <summary>
    /// 版本升降级支付
    /// </summary>
    public partial class VersionOrderDAL : IVersionOrderDAL
    {
    }
}
