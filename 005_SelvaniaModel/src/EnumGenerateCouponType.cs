/*
 * Selects how coupons are generated: by member list, level, group, all members, or number.
 */
namespace Selvania.Model
{
    /// <summary>
    /// 生成优惠券类型
    /// </summary>
    public enum EnumGenerateCouponType
    {
        MemberListIds = 0,
        MemberLevelIds = 1,
        MemberGroupIds = 2,
        GenerateCouponMemberAll = 3,
        GenerateCouponNum = 4,
    }
}
