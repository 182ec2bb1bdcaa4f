/*
 * Holds an SMS template text and category id, plus an enum of template kinds.
 */
namespace Selvania.Model
{
    public class sms_mes
    {
        public int sms_mes_id { get; set; }
        public string sms_mes_text { get; set; }
        public int sms_category_id { get; set; }

        /// <summary>
        /// 短信模板类型通知
        /// </summary>
        public enum Temptype
        {
            充值感谢=1,
            储值消费感谢=2,
            消费感谢=3,
            今日营业报表=4,
            新会员欢迎=5,
            计次消费感谢=6,
            生日祝福=7,
            /// <summary>
            /// Values jump from 7 to 15, so 8 to 14 map to no name.
            /// </summary>
            计次充值感谢=15
        }
    }
}
