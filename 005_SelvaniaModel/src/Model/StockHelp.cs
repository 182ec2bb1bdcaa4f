/*
 * Holds memberrechargerecordTimesCount, which pairs a top-up payment method with its count.
 */
using System.Collections.Concurrent;

namespace Model
{
    class StockHelpcs
    {
    }


    public class memberrechargerecordTimesCount
    {
        /// <summary>
        /// 支付方式
        /// </summary>
        public string sv_topup_payment { get; set; }

        /// <summary>
        /// 次数
        /// </summary>
        public int sv_topup_count { get; set; }
    }
}
