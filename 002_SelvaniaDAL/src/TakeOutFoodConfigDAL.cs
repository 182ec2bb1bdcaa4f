using Selvania.IDAL;
using Selvania.Model;

namespace Selvania.DAL
{
    /// <summary>
    /// No members of its own; any ITakeOutFoodConfigDAL members must come from elsewhere in the
    /// class.
    /// </summary>
    public partial class TakeOutFoodConfigDAL : ITakeOutFoodConfigDAL
    {
    }
}
