using System.Collections.Generic;
using Selvania.Model;
using Selvania.IDAL;
using Newtonsoft.Json;
using Selvania.Common.Http;
using Selvania.Common;

namespace Selvania.DAL
{
    public partial class SmsTemplateDAL : ISmsTemplateDAL
    {
        public List<sms_smslist> GetSmsSmsListByMemberId(string userId, string memberId, int pageIndex, int pageSize, string beginDate, string endDate, int state = 0)
        {
            // Values are joined into the query without encoding, so dates or IDs containing & or
            // spaces change the request. The userId argument is not sent.
            CheckResult resultModel = global::DAL.HttpUtils.Get("/api/user/GetGetSmsSmsTotal?pageIndex=" + pageIndex + "&pageSize=" + pageSize + "&memberId=" + memberId + "&beginDate=" + beginDate + "&endDate=" + endDate+ "&state="+ state+   "&key=" + Global.Setting.Token);
            // A failed call and an empty reply both give an empty list, so callers cannot tell an
            // error from no messages.
            if (resultModel.succeed && resultModel.values != null)
            {
                return JsonConvert.DeserializeObject<List<sms_smslist>>(resultModel.values.ToString());
            }
            else
            {
                return new List<sms_smslist>();
            }
        }
    }
}
