using System;

namespace Selvania.Model
{
    /// <summary>
    /// A gift exchange row plus four switches. The switches tell the write path which follow-up
    /// records to produce. They are not persisted columns.
    /// </summary>
    public class GiftexchangeModel
    {

        /// <summary>
        /// 兑换记录ID
        /// </summary>
        public int sv_giftexchange_id { get; set; }

        /// <summary>
        /// 卡号
        /// </summary>
        public string member_id { get; set; }

        /// <summary>
        /// 兑换时间
        /// </summary>
        public DateTime sv_creationdate { get; set; }

        /// <summary>
        /// 兑换数量
        /// </summary>
        public int sv_giftchangenumber { get; set; }

        /// <summary>
        /// 赠品ID
        /// </summary>
        public int sv_gift_id { get; set; }

        /// <summary>
        /// 消耗积分
        /// </summary>
        public int sv_creditsexchange { get; set; }

        /// <summary>
        /// 导购员
        /// </summary>
        public int sp_salesclerkid { get; set; }

        /// <summary>
        /// 商户id
        /// </summary>
        public string user_id { get; set; }
        /// <summary>
        /// 写入是否需要添加会员折扣等级日志 0否 1是
        /// </summary>
        public bool MembershipGradeGroupingIsON { get; set; }
        /// <summary>
        /// 写入是否需要添加降级历史 0否 1是
        /// </summary>
        public bool rankDemotion { get; set; }
        /// <summary>
        /// 写入是否需要扣除赠送的活动积分 0否 1是
        /// </summary>
        public bool availableIntegralSwitch { get; set; }
        /// <summary>
        /// 写入是否需要添加升级历史 0否 1是
        /// </summary>
        public bool rankPromotionIsON { get; set; }
    }
}
