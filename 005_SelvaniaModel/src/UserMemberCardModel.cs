using System;

namespace Selvania.Model
{
    /// <summary>
    /// 会员关联的会员卡
    /// </summary>
    public class UserMemberCardModel : MemberRegisterModel
    {
        /// <summary>
        /// 会员卡ID
        /// </summary>
        public int sv_member_card_id { get; set; }
        /// <summary>
        /// 会员关联会员卡的时间
        /// </summary>
        public DateTime sv_add_date { get; set; }

    }
}
