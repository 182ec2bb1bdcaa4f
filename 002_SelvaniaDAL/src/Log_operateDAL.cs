using Selvania.IDAL;
using Selvania.Model;
using Selvania.Common;
using Dal;

namespace Selvania.DAL
{
    public partial class Log_operateDAL : ILog_operateDAL
    {
    }
}
