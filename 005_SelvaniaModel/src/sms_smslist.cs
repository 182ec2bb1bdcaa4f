/*
 * Holds one SMS send log entry with no logic: the shop, member and phone, the text, the send
 * status, the message id the other side returned, an openid pair, the app type, the user's IP and
 * city, and a code.
 */
using System;

namespace Selvania.Model
{
   public class sms_smslist
    {
        public int sms_smslist_id { get; set; }
        public string user_id { get; set; }
        public string member_id { get; set; }
        public string sms_smslist_text { get; set; }
        public string sms_smslistmoble { get; set; }
        public string member_name { get; set; }
        /// <summary>
        /// 发送状态
        /// </summary>
        public int member_sate { get; set; }
        /// <summary>
        /// 对方返回接口信息
        /// </summary>
        public string msgid { get; set; }

        public string openid_old { get; set; }
        public string openid_new { get; set; }
        public int sv_shop_user_id { get; set; }
        public DateTime sms_smslistdate { get; set; }
        public int apptype { get; set; }
        public string sv_user_ip { get; set; }
        public string sv_user_cityname { get; set; }
        public string sv_code { get; set; }

        /// <summary>
        /// begindate is a string while sms_smslistdate is a DateTime, so nothing here parses or
        /// checks it as a date.
        /// </summary>
        public string begindate { get; set; }
        public string note { get; set; }
    }
}
