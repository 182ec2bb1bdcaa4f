namespace Selvania.Model
{
    /// <summary>
    /// 页面赠送短信之后是下面的几个数量
    /// </summary>
    public class SmsContionModel
    {
        /// <summary>
        /// 获得的充值短信的数量
        /// </summary>
        public  string chongzhimes { get; set; }

        /// <summary>
        /// 获得的储值短信的数量
        /// </summary>
        public string chuxumes { get; set; }

        /// <summary>
        /// 获得的消费短信的数量
        /// </summary>
        public string xiaofeimes { get; set; }

        /// <summary>
        /// 获得的营业短信的数量
        /// </summary>
        public string yinyemes { get; set; }

        /// <summary>
        /// 获得的新会员短信的数量
        /// </summary>
        public string newisermes { get; set; }

        /// <summary>
        /// 获得的计次短信的数量
        /// </summary>
        public string jicimes { get; set; }

        /// <summary>
        /// 获得的生日短信的数量
        /// </summary>
        public string syzfumes { get; set; }

        /// <summary>
        /// 获得的计次充值短信的数量
        /// </summary>
        public string chongcimes { get; set; }
    }
}
