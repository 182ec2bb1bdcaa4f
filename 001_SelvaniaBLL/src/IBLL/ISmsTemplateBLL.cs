using System.Collections.Generic;
using Selvania.Model;

namespace Selvania.IBLL
{
    /// <summary>
    /// 短信业务接口
    /// </summary>
    public interface ISmsTemplateBLL
    {
        /// <summary>
        /// 根据门店webid 获取短信记录
        /// </summary>
        List<sms_smslist> GetSmsSmsListByMemberId(string userId, string memberId, int pageIndex, int pageSize, string beginDate, string endDate, int state = 0);
    }
}
