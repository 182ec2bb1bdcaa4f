/*
 * Wraps the SMS service: listing and counting sent SMS records, reading SMS entries by a where
 * clause, sending messages and codes, and checking whether sending is enabled. Each method builds
 * a relative URL with Global.Setting.Token as key and calls HttpUtils. It maps the CheckResult to
 * a bool, a deserialized list or an empty list, or a count or 0.
 */
using System.Collections.Generic;
using Selvania.Model;
using Selvania.IDAL;
using Newtonsoft.Json;
using Selvania.Common.Http;
using Selvania.Common;
using System;
using DAL;

namespace Selvania.DAL
{
    public partial class SmsTemplateDAL : ISmsTemplateDAL
    {
        public List<sms_smslist> GetSmsSmsListByMemberId(string userId, string memberId, int pageIndex, int pageSize, string beginDate, string endDate, int state = 0)
        {
            // Unlike the other methods, this one calls under /api/user, puts key last and sends
            // state, which defaults to 0; a failure yields an empty list through the if/else
            // below.
            CheckResult resultModel = global::DAL.HttpUtils.Get("/api/user/GetGetSmsSmsTotal?pageIndex=" + pageIndex + "&pageSize=" + pageSize + "&memberId=" + memberId + "&beginDate=" + beginDate + "&endDate=" + endDate+ "&state="+ state+   "&key=" + Global.Setting.Token);
            if (resultModel.succeed && resultModel.values != null)
            {
                return JsonConvert.DeserializeObject<List<sms_smslist>>(resultModel.values.ToString());
            }
            else
            {
                return new List<sms_smslist>();
            }
        }

        public List<sms_mes> GetSms_mes(string where)
        {
            // The where argument is passed through as a query value for the server to apply.
            // GetmesList and GetmesCount forward it the same way, so a list page and its count
            // should use the same text.
            CheckResult result = HttpUtils.Get("/api/SmsTemplate/GetSms_mes?key=" + Global.Setting.Token + "&where=" + where);
            return result.succeed && result.values != null ? JsonConvert.DeserializeObject<List<sms_mes>>(result.values.ToString()) : new List<sms_mes>();
        }

        public List<sms_smslist> GetmesList(string where, int top, int page)
        {
            CheckResult result = HttpUtils.Get("/api/SmsTemplate/GetmesList?key=" + Global.Setting.Token + "&where=" + where + "&top=" + top + "&page=" + page);
            return result.succeed && result.values != null ? JsonConvert.DeserializeObject<List<sms_smslist>>(result.values.ToString()) : new List<sms_smslist>();
        }

        public int GetmesCount(string where)
        {
            CheckResult result = HttpUtils.Get("/api/SmsTemplate/GetmesCount?key=" + Global.Setting.Token + "&where=" + where);
            return result.succeed && result.values != null ? Convert.ToInt32(result.values) : 0;
        }

        public bool SendSns(sms_smslist model, int sendType)
        {
            // The record goes as JSON in the body and sendType in the query; the result is only
            // the server's succeed flag.
            return HttpUtils.Post("/api/SmsTemplate/SendSns?key=" + Global.Setting.Token + "&sendType=" + sendType, JsonConvert.SerializeObject(model)).succeed;
        }

        public bool SendSnsCode(sms_smslist model)
        {
            return HttpUtils.Post("/api/SmsTemplate/SendSnsCode?key=" + Global.Setting.Token, JsonConvert.SerializeObject(model)).succeed;
        }

        public bool Getsms_smslistEnabled(string userIp, string userId, string openId, string moblie)
        {
            // Returns succeed alone and reads no values, so a failed call and a refusal look the
            // same.
            return HttpUtils.Get("/api/SmsTemplate/Getsms_smslistEnabled?key=" + Global.Setting.Token + "&userIp=" + userIp + "&userId=" + userId + "&openId=" + openId + "&moblie=" + moblie).succeed;
        }

        public int GetGetSmsSmsTotalByMemberId(string userId, string memberId, string beginDate, string endDate, int state)
        {
            CheckResult result = HttpUtils.Get("/api/SmsTemplate/GetGetSmsSmsTotalByMemberId?key=" + Global.Setting.Token + "&userId=" + userId + "&memberId=" + memberId + "&beginDate=" + beginDate + "&endDate=" + endDate + "&state=" + state);
            return result.succeed && result.values != null ? Convert.ToInt32(result.values) : 0;
        }
    }
}
