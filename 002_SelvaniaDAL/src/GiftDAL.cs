using Selvania.Common;
using Selvania.IDAL;
using Selvania.Model;
using Selvania.Model.Map;
using System.Data.SQLite;

namespace Selvania.DAL
{
    /// <summary>
    /// 礼品
    /// </summary>
    public partial class GiftDAL : IGiftDAL
    {
    }
}
