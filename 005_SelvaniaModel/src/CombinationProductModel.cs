/*
 * Data carrier linking a product to a combination list, with audit fields; unlike
 * CombinationProductListModel it types user_id as Int32 and pricing as EnumPricingMethod.
 */
using System;

namespace Selvania.Model
{
    public class CombinationProductModel
    {
        public EnumPricingMethod sv_pricing_method { get; set; }


        public string sv_p_name { get; set; }


        /// <summary>
        /// Both dates are non-nullable DateTime, so an unset value reads as DateTime.MinValue.
        /// </summary>
        public DateTime add_date { get; set; }

        public DateTime update_date { get; set; }

        public string add_people { get; set; }

        public string update_people { get; set; }

        public bool is_enable { get; set; }

        public Int32 user_id { get; set; }

        public Int32 product_list_id { get; set; }

        public bool combination_type { get; set; }

        public Int32 product_id { get; set; }

        public Int32 product_number { get; set; }
    }

}
