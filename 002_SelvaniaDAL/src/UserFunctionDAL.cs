using Selvania.IDAL;
using Selvania.Model;
using Selvania.Model.Map;

namespace Selvania.DAL
{
    /// <summary>
    /// Declares no members of its own; it only binds the type to IUserFunctionDAL.
    /// </summary>
    public partial class UserFunctionDAL : IUserFunctionDAL
    {
    }
}
