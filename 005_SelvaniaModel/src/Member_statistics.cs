/*
 * Holds summary figures for a member list: member count, birthday counts, order count, received
 * amount, and a derived average. It also carries the top members as a list of MemberRegisterModel.
 * Only average is computed; every other member is set by the code that fills the object.
 */
using System;
using System.Collections.Generic;

namespace Selvania.Model
{
    public class Member_statistics
    {
        /// <summary>
        /// 用户总数量
        /// </summary>
        public int usercount { get; set; }
        /// <summary>
        /// 生日的会员数量
        /// </summary>
        public int bircount { get; set; }
        /// <summary>
        /// 实收金额
        /// </summary>
        public decimal receivable_count { get; set; }

        /// <summary>
        /// 未来七天过生日的会员数量
        /// </summary>
        public int mbircount { get; set; }
        /// <summary>
        /// 消费总单数
        /// </summary>
        public int ordercount { get; set; }
        /// <summary>
        /// 实收金额均值
        /// </summary>
        public decimal average
        {
            get
            {
                // Both values must be positive. A zero usercount would otherwise make the decimal
                // division throw, and a zero or negative received amount has no average to report.
                if (receivable_count > 0 && usercount > 0)
                {
                    // The average is decimal division rounded to two places, and Math.Round on
                    // decimal rounds halves to even. For example, 100 received over 3 users gives
                    // 33.333… and returns 33.33.
                    return Math.Round(receivable_count / usercount, 2);
                }
                else
                {
                    // Any case that fails the check, including negative amounts, reports 0 instead
                    // of throwing.
                    return 0;
                }
            }
        }

        /// <summary>
        /// 存储消费用户的id 找出最近一天加入的有消费记录的用户
        /// </summary>
        public string averageUser { get; set; }

        /// <summary>
        /// 根据消费记录去找到会员信息
        /// </summary>
        public List<MemberRegisterModel> topUser { get; set; }

        /// <summary>
        /// The balance amount is a double, unlike the decimal amounts above.
        /// </summary>
        public double blanceamount { get; set; }
    }
}
