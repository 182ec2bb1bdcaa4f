using Selvania.IDAL;
using Selvania.Model;

namespace Selvania.DAL
{
    public partial class CouponDAL : ICouponDAL
    {
    }
}
