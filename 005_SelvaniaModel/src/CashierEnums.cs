namespace Selvania.Model
{
    /// <summary>
    /// 订单商品状态（order_stutia、sv_return_status）
    /// </summary>
    public enum StatusModel
    {
        /// <summary>
        /// 正常
        /// </summary>
        正常 = 0,
        /// <summary>
        /// 已退
        /// </summary>
        已退 = 2
    }

    /// <summary>
    /// 订单商品打印状态（sv_product_print_status）
    /// </summary>
    public enum printStatus
    {
        /// <summary>
        /// 正常打印
        /// </summary>
        正常打印 = 0
    }

    /// <summary>
    /// 优惠券类型（sv_coupon_type）
    /// </summary>
    public enum ActivitesType
    {
        /// <summary>
        /// 抵现
        /// </summary>
        抵现 = 0
    }

    /// <summary>
    /// 满送活动赠送类型（givingtype：0不赠送 1赠送积分 2立减）
    /// </summary>
    public enum ActivityEnum
    {
        /// <summary>
        /// 满赠送积分赠送
        /// </summary>
        满赠送积分赠送 = 1
    }

    /// <summary>
    /// 会员卡状态（sv_mr_status）
    /// </summary>
    public enum MemberStatusModel
    {
        /// <summary>
        /// 挂失
        /// </summary>
        挂失 = 1
    }
}
