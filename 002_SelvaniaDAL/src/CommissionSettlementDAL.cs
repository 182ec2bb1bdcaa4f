using Selvania.Common;
using Selvania.Model;
using Selvania.IDAL;
using System.Data.SQLite;
namespace Selvania.DAL
{
    public partial class CommissionSettlementDAL : ICommissionSettlementDAL
    {
    }
}
