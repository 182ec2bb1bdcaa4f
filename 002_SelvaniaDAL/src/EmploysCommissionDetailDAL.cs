using Selvania.Common;
using System.Data.SQLite;
using Selvania.Model;
using Selvania.IDAL;
namespace Selvania.DAL
{
    public partial class EmploysCommissionDetailDAL : IEmploysCommissionDetailDAL
    {
    }
}
