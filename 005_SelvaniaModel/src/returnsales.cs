using System;

namespace Selvania.Model
{
    /// <summary>
    /// 退货单
    /// </summary>
    public class returnsales
    {
        /// <summary>
        /// 退货自增长ID
        /// </summary>
        public int returnsales_id { get; set; }

        /// <summary>
        /// 会员卡号
        /// </summary>
        public string user_cardno { get; set; }

        /// <summary>
        /// 是否启用分组积分折扣
        /// </summary>
        public bool MembershipGradeGroupingIsON { get; set; }

        /// <summary>
        /// 是否启用积分折扣降级
        /// </summary>
        public bool rankDemotion { get; set; }

        /// <summary>
        /// 是否允许使用积分退款
        /// </summary>
        public bool availableIntegralSwitch { get; set; }

        /// <summary>
        /// 是否启用积分折扣升级
        /// </summary>
        public bool rankPromotionIsON { get; set; }

        /// <summary>
        /// 订单号
        /// </summary>
        public string order_id { get; set; }

        /// <summary>
        /// 退货原因
        /// </summary>
        public string return_cause { get; set; }

        /// <summary>
        /// 退货备注
        /// </summary>
        public string return_remark { get; set; }

        /// <summary>
        /// 退货日期
        /// </summary>
        public DateTime return_datetime { get; set; }

        /// <summary>
        /// 操作员
        /// </summary>
        public string user_id { get; set; }

        /// <summary>
        /// 操作员工号
        /// </summary>
        public string user_nober { get; set; }

        /// <summary>
        /// 退货数量
        /// </summary>
        public double return_num { get; set; }

        /// <summary>
        /// 退回整笔还是单品
        /// 1整单退，0单品退
        /// </summary>
        public int return_type { get; set; }

        /// <summary>
        /// 如果是状态单品退，退的商品id
        /// </summary>
        public int return_pordcot { get; set; }

        /// <summary>
        /// 退货金额
        /// </summary>
        public decimal return_money { get; set; }

        /// <summary>
        /// 创建人
        /// </summary>
        public string sv_operator { get; set; }


        /// <summary>
        /// 需要退货的商品交易重量
        /// </summary>
        public double sv_p_weight { get; set; }


        /// <summary>
        /// 销售计价方式
        /// </summary>
        public EnumPricingMethod sv_pricing_method { get; set; }

        /// <summary>
        ///退货/退款商品ID
        /// </summary>
        public long order_product_id { get; set; }



    }
}
