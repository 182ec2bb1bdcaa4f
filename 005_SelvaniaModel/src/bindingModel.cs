/*
 * Holds one record that pairs a 64-bit key with an openid and a date.
 */
using System;

namespace Selvania.Model
{
    public class bindingModel
    {
        public Int64 weixin_id { get; set; }//主键
        public string wein_openid { get; set; }//微信端ID
        public DateTime weixin_date { get; set; }//活动时间
    }
}
