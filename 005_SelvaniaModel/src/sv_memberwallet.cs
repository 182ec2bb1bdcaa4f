using System;
namespace Selvania.Model {
    //会员钱包
    public class sv_memberwallet : sv_memberpointrecord {
        /// <summary>
        /// 会员钱包余额
        /// </summary>
        public decimal sv_mw_credit { get; set; }
        /// <summary>
        /// 历史总积分
        /// </summary>
        public int sv_mw_sumpoint { get; set; }
        /// <summary>
        /// 积分数
        /// </summary>
        public int sv_mw_availablepoint { get; set; }
        /// <summary>
        /// 计算值，总消费积分
        /// </summary>
        public int sv_mw_sumExpensePoint {
            // Returns 0 unless the lifetime total is positive, the available points are not negative
            // and the lifetime total is at least the available points. Example: sum 500, available
            // 120 gives 380. Sum 500, available 0 gives 500.
            get {
                if (this.sv_mw_sumpoint > 0 && this.sv_mw_availablepoint >= 0 && this.sv_mw_sumpoint >= this.sv_mw_availablepoint) {
                    return this.sv_mw_sumpoint - this.sv_mw_availablepoint;
                } else {
                    return 0;
                }
            }
        }
        /// <summary>
        /// 历史总额度
        /// </summary>
        public decimal sv_mw_sumamount { get; set; }
        /// <summary>
        /// 可用额度
        /// </summary>
        public decimal sv_mw_availableamount { get; set; }
        /// <summary>
        /// 历史总充值额
        /// </summary>
        public decimal sv_mw_sumrechargeamount { get; set; }
        //总充值
        public decimal sv_total_topup { get; set; }
        /// <summary>
        /// 最后消费日期
        /// </summary>
        public DateTime sv_mw_lastcostdate { get; set; }
        /// <summary>
        /// 距上次消费天数
        /// </summary>
        public int sv_mw_lastcostday {
            get {
                // An unset date (DateTime.MinValue) fails the year test and yields 0 days instead
                // of a huge count.
                if (this.sv_mw_lastcostdate.Year > 1997) {
                    TimeSpan ts1 = new TimeSpan(DateTime.Now.Ticks);
                    TimeSpan ts2 = new TimeSpan(this.sv_mw_lastcostdate.Ticks);
                    // Duration makes the result non-negative, so a future date also counts as days
                    // away.
                    TimeSpan ts = ts1.Subtract(ts2).Duration();
                    // F0 rounds to the nearest whole day, so 2.6 days gives 3.
                    return int.Parse(ts.TotalDays.ToString("F0"));
                } else {
                    return 0;
                }
            }
        }

    }
}
