/*
 * Flat data carrier for one component row of a combination product, holding its stock, name,
 * weight, pricing method, codes, owner, quantity and flags, with no behaviour of its own.
 */
using System;


namespace Selvania.Model
{
    public class CombinationProductListModel
    {

        //库存
        public Int32 sv_p_storage { get; set; }
        public string sv_p_name { get; set; }
        public Int32 product_id { get; set; }

        //总重量
        public Double sv_p_total_weight { get; set; }

        //计价方式
        public Int32 sv_pricing_method { get; set; }

        public string sv_p_artno { get; set; }

        public string sv_p_barcode { get; set; }

        public string user_id { get; set; }

        public bool is_enable{ get; set; }

        public Int32 product_list_id { get; set; }

        //数量
        public Int32 product_number { get; set; }

        public bool combination_type { get; set; }

        public bool sv_is_active { get; set; }

    }
}
