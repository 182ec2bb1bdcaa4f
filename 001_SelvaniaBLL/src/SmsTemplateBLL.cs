/*
 * Serves SMS templates, sent-message lists and counts, sending, and send-limit checks by
 * forwarding each call to an SmsTemplateDAL. Unlike the other classes here, it has no constructor
 * parameter. The data-layer object is created with the instance, so a different one cannot be
 * supplied from outside.
 */
using Selvania.IBLL;
using Selvania.IDAL;
using Selvania.Model;
using System.Collections.Generic;
using Selvania.DAL;

namespace Selvania.BLL
{
    public class SmsTemplateBLL : ISmsTemplateBLL
    {
        /// <summary>
        /// Created with each SmsTemplateBLL instance and marked readonly, so each instance keeps
        /// its own data-layer object for its whole lifetime.
        /// </summary>
        private readonly ISmsTemplateDAL dal = new SmsTemplateDAL();
        /// <summary>
        /// 根据条件获取30条信息模板数据
        /// </summary>
        public List<sms_mes> GetSms_mes(string where)
        {
            return dal.GetSms_mes(where);
        }

        /// <summary>
        /// 获取短信清单
        /// </summary>
        public List<sms_smslist> GetmesList(string where, int top, int page)
        {
            return dal.GetmesList(where, top, page);
        }

        /// <summary>
        /// 获取短信总条数
        /// </summary>
        public int GetmesCount(string where)
        {
            return dal.GetmesCount(where);
        }

        /// <summary>
        /// 发送短信,并返回结果
        /// </summary>
        public bool SendSns(sms_smslist model, int sendType)
        {
            return dal.SendSns(model, sendType);
        }

        /// <summary>
        /// 发送验证短信,并返回结果
        /// </summary>
        public bool SendSnsCode(sms_smslist model)
        {
            return dal.SendSnsCode(model);
        }

        /// <summary>
        /// 检查发送短信是否大于四次
        /// </summary>
        public bool Getsms_smslistEnabled(string userIp, string userId, string openId, string moblie)
        {
            // The IP, user id, open id and mobile are passed through together; the data layer
            // alone decides whether sending is allowed.
            return dal.Getsms_smslistEnabled(userIp, userId, openId, moblie);
        }

        /// <summary>
        /// 根据门店webid 获取短信记录
        /// </summary>
        public List<sms_smslist> GetSmsSmsListByMemberId(string userId, string memberId, int pageIndex, int pageSize, string beginDate, string endDate,int state = 0)
        {
            // state defaults to 0 here and in the total method below. Pass the same value to both
            // so the count matches the listed pages.
            return dal.GetSmsSmsListByMemberId(userId, memberId, pageIndex, pageSize, beginDate, endDate, state);
        }

        /// <summary>
        /// 返回短信总数值
        /// </summary> 
        public int GetGetSmsSmsTotalByMemberId(string userId, string memberId, string beginDate, string endDate,int state=0)
        {
            return dal.GetGetSmsSmsTotalByMemberId(userId, memberId, beginDate, endDate, state);
        }
    }
}
