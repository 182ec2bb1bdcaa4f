/*
 * Product configuration models: sv_combination_barcode describes one component of a combination
 * product with its grouping, required flag, quantity and extra price, plus display-only name,
 * tastes and kitchen printer address; sv_product_setup holds three per-product switches.
 */
using System;
using System.Collections.Generic;

namespace Model.Product
{
    public class sv_combination_barcode
    {
        public Int32 combina_id { get; set; }
        public Int32 product_id { get; set; }
        public Int32 product_list_id { get; set; }
        /// <summary>
        /// Nullable, so a component can exist without a category.
        /// </summary>
        public Int32? productcategory_id { get; set; }
        public bool is_required { get; set; }
        public Int32 groupingid { get; set; }
        public Int32 product_number { get; set; }
        public decimal add_price { get; set; }

        // for 前端组合商品属性
        public string sv_p_name { get; set; }
        public List<Selvania.Model.CashierTasteInfoModel> listTaste { get; set; }
        public decimal tastePrice { get; set; }
        public string sv_printer_ip { get; set; }
        public string sv_printer_port { get; set; }
    }


    public class sv_product_setup
    {
        public bool is_no_wholediscount { get; set; }
        public bool is_cashierhide { get; set; }

        public bool is_material_product { get; set; }
   
    }
}
