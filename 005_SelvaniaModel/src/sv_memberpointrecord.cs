using System;

namespace Selvania.Model {
    /// <summary>
    /// Base class for sv_memberwallet, so every wallet and registration model also carries these
    /// point-history fields.
    /// </summary>
    public class sv_memberpointrecord {
        /// <summary>
        /// 积分记录编号
        /// </summary>
        public int pointrecord_id { get; set; }
        /// <summary>
        /// 积分变动原因
        /// </summary>
        public string sv_mpr_reason { get; set; }
        /// <summary>
        /// 积分变动类型
        /// <para>1为充值，-1为消费，2为导购员设置积分，3为等级赠送积分，4为生日赠送积分，5为余额转入积分。</para>
        /// </summary>
        public int sv_mpr_type { get; set; }
        /// <summary>
        /// 变动前积分值
        /// </summary>
        public int sv_mpr_pointbefore { get; set; }
        /// <summary>
        /// 变动后积分值
        /// </summary>
        public int sv_mpr_pointafter { get; set; }
        /// <summary>
        /// 变动积分值
        /// </summary>
        public int sv_mpr_pointdif { get; set; }
        /// <summary>
        /// 变动日期
        /// </summary>
        public DateTime sv_mpr_date { get; set; }
        /// <summary>
        /// Member whose points changed. Together with user_id it ties the record to one member in
        /// one store.
        /// </summary>
        public string member_id { get; set; }
        public string user_id { get; set; }
        /// <summary>
        /// 溯源导购员课
        /// </summary>
        public string memberuserName { get; set; }
        /// <summary>
        /// Staff details for the person who handled the change, kept beside memberuserName.
        /// </summary>
        public string consumeusername { get; set; }
        public string consumeuserid { get; set; }
    }
}
