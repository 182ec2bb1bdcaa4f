using Selvania.IDAL;
using Selvania.Model;
using Selvania.Common;
namespace Selvania.DAL
{
    public partial class BranchStoreDAL : IBranchStoreDAL
    {
    }
}
