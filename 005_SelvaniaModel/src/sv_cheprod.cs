/*
 * Holds one per-product stock record: double amounts, an operator, a timestamp, owner and product
 * ids, weight-based counterparts documented as quantity and stock-in cost, and a pricing method.
 */
using System;

namespace Selvania.Model
{
    public class sv_cheprod
    {
        public int sv_cheprod_id { get; set; }
        /// <summary>
        /// These amounts are doubles, so fractional values are allowed and sums can carry rounding
        /// error.
        /// </summary>
        public double sv_cheprod_existing { get; set; }
        public double sv_cheprod_cbem { get; set; }
        public double sv_cheprod_upnum { get; set; }
        public string sv_cheprod_operator { get; set; }
        /// <summary>
        /// Reads as DateTime.MinValue if never set.
        /// </summary>
        public DateTime sv_cheprod_datetime { get; set; }

        public string user_id { get; set; }
        public int product_id { get; set; }
        public string sv_cheprod__noe { get; set; }


        /// <summary>
        /// 商品算重 -数量
        /// </summary>
        public double sv_weight_cheprod_existing { get; set; }

        /// <summary>
        /// 商品算重 - 入库成本
        /// </summary>
        public double sv_weight_cheprod_cbem { get; set; }

        /// <summary>
        /// 商品算重 -数量
        /// </summary>
        public double sv_weight_cheprod_upnum { get; set; }

        /// <summary>
        /// 计价方式
        /// </summary>
        public EnumPricingMethod sv_pricing_method { get; set; }
    }
}
