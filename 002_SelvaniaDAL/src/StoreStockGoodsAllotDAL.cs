using static Selvania.Common.Global;
using Selvania.IDAL;
using Selvania.Model;

using Newtonsoft.Json;

namespace Selvania.DAL
{
    /// <summary>
    /// Only binds the type to IStoreStockGoodsAllotDAL; no members are declared.
    /// </summary>
    public partial class StoreStockGoodsAllotDAL: IStoreStockGoodsAllotDAL
    {
    }
}
