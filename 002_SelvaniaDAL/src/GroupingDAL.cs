using Selvania.Model;
using Selvania.IDAL;

namespace Selvania.DAL
{
    public partial class GroupingDAL : IGroupingDAL
    {
    }
}
