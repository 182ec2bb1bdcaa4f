using static Selvania.Common.Global;
using Selvania.IDAL;
using Selvania.Model;
using Selvania.Model.Map;

namespace Selvania.DAL
{
    /// <summary>
    /// 版本数据接口
    /// </summary>
    public partial class PackageVersionDAL : IPackageVersionDAL
    {
    }
}
