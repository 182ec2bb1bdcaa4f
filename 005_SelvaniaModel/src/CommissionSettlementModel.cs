/*
 * Records one commission settlement: the employee and shop user it belongs to, the source table
 * name, the start and end of the period covered, its state, who settled it and when, and the
 * amount as a double.
 */
using System;

namespace Selvania.Model
{
    /// <summary>
    /// 提成结算
    /// </summary>
    public class CommissionSettlementModel
    {
        public int sv_settlementid { get; set; }

        public string sv_user_id { get; set; }

        public string sv_recordtable { get; set; }

        public DateTime sv_recordtstartdate { get; set; }

        public DateTime sv_recordtenddate { get; set; }

        public int sv_settlementstate { get; set; }

        public int sv_employeeid { get; set; }

        public string sv_operatorid { get; set; }

        public DateTime sv_settlementdate { get; set; }

        /// <summary>
        /// Nullable, so null marks a settlement that was never modified, while the other unset
        /// dates read as DateTime.MinValue.
        /// </summary>
        public DateTime? sv_modifydate { get; set; }

        /// <summary>
        /// 结算金额
        /// </summary>
        public double sv_settlementmoney { get; set; }
    }
}
