namespace Selvania.Model
{
    /// <summary>
    /// Dashboard counters. costAvg is stored as given and is not derived from costSum and costCount
    /// here.
    /// </summary>
    public class MemberSimpleDesc
    {
        /// <summary>
        /// 今日过生日会员人数---生日人数
        /// </summary>
        public int todayBirthCount { get; set; }
        /// <summary>
        /// 过生日会员人数-----昨天和过去时间的生日人数
        /// </summary>
        public int afterBirthCount { get; set; }
        /// <summary>
        /// 总会员人数-----总会员人数
        /// </summary>
        public int sumMember { get; set; }
        /// <summary>
        /// 昨日新增会员数--------新创建用户数人
        /// </summary>
        public int avgMember { get; set; }
        /// <summary>
        /// 会员消费总金额
        /// </summary>
        public decimal costSum { get; set; }
        /// <summary>
        /// 会员消费总次数
        /// </summary>
        public int costCount { get; set; }
        /// <summary>
        /// 平均消费
        /// </summary>
        public decimal costAvg { get; set; }
    }
}
