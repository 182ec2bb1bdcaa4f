/*
 * Both classes carry the same six fields for one version change: user id, version before and
 * after, date and operator.
 */
using System;
namespace Selvania.Model
{
    //超管升级数据到线上
    public class sv_userversionupgraderecord
    {
        public int sv_record { get; set; }
        public string sv_userid { get; set; }
        public int sv_upgradebeforeversion { get; set; }
        public int sv_upgradeafterversion { get; set; }
        public DateTime sv_upgradedate { get; set; }
        public string sv_operator { get; set; }
    }
    /// <summary>
    /// Has the same members and types as sv_userversionupgraderecord but does not inherit from it,
    /// so a field change must be made in both.
    /// </summary>
    public class Sv_UserVersionuPgradeRecordModel
    {
        public int sv_record { get; set; }
        public string sv_userid { get; set; }
        public int sv_upgradebeforeversion { get; set; }
        public int sv_upgradeafterversion { get; set; }
        public DateTime sv_upgradedate { get; set; }
        public string sv_operator { get; set; }
    }
}
