/*
 * Holds one commission rule: a ratio, a type, a money range, and the config, position, user and
 * classification it applies to. It has no logic.
 */
namespace Selvania.Model
{
    /// <summary>
    /// 总提成设置
    /// </summary>
    public class sv_CommissionModel
    {
        public int sv_commissionid { get; set; }
        public string sv_commissionname { get; set; }
        public string sv_classificationid { get; set; }
        public string sv_userid { get; set; }
        public int sv_positionid { get; set; }
        public int sv_configid { get; set; }
        public double sv_commissionratio { get; set; }
        public int sv_commissiontype { get; set; }
        /// <summary>
        /// Nothing here keeps sv_minmoney at or below sv_maxmoney.
        /// </summary>
        public double sv_minmoney { get; set; }
        public double sv_maxmoney { get; set; }
        public string sv_configtype { get; set; }
    }
}
