using Selvania.Common;
using Selvania.Model;
using Selvania.IDAL;
namespace Selvania.DAL
{
    public partial class CommissionDAL : ICommissionDAL
    {
    }
}
