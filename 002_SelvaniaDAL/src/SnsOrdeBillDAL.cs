using Selvania.Model;
using Selvania.IDAL;
using Newtonsoft.Json;
using Selvania.Common.Http;

namespace Selvania.DAL
{
    public partial class SnsOrdeBillDAL : ISnsOrdeBillDAL
    {
    }
}
