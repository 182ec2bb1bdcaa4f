/*
 * Declares sms_smslist reads by member with a date range and paging, where-string queries with top
 * and page plus a count, and the send calls.
 */
using System;
using System.Collections.Generic;
using Selvania.Model;

namespace Selvania.IDAL
{
    public interface ISmsTemplateDAL
    {
        /// <summary>
        /// state defaults to 0 here, but GetGetSmsSmsTotalByMemberId requires it, so callers must
        /// pass it explicitly to keep list and total aligned.
        /// </summary>
        List<sms_smslist> GetSmsSmsListByMemberId(string userId, string memberId, int pageIndex, int pageSize, string beginDate, string endDate, int state = 0);
        List<sms_mes> GetSms_mes(string where);
        List<sms_smslist> GetmesList(string where, int top, int page);
        int GetmesCount(string where);
        bool SendSns(sms_smslist model, int sendType);
        bool SendSnsCode(sms_smslist model);
        bool Getsms_smslistEnabled(string userIp, string userId, string openId, string moblie);
        int GetGetSmsSmsTotalByMemberId(string userId, string memberId, string beginDate, string endDate, int state);
    }
}
