using static Selvania.Common.Global;
using Selvania.IDAL;
using Selvania.Model;
using Newtonsoft.Json;

namespace Selvania.DAL
{
    /// <summary>
    /// 功能试用记录
    /// </summary>
    public partial class amfunactiontimeDAL : IamfunactiontimeDAL
    {
    }
}
