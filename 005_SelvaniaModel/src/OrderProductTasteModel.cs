/*
 * One taste, add-on, spec or packing line attached to an ordered product, with its price and audit
 * fields.
 */
using System;

namespace Selvania.Model
{
    public  class OrderProductTasteModel
    {
        /// <summary>
        /// Typed object, so readers must cast to whatever id type was assigned.
        /// </summary>
        public object sv_order_product_id { get; set; }
        public int sv_taste_id { get; set; }
        public string sv_taste_data_name { get; set; }
        public double sv_taste_price { get; set; }
        public DateTime sv_creation_date { get; set; }
        public int sv_created_by { get; set; }
        public Boolean sv_is_active { get; set; }
        public int product_id { get; set; }
        public object sv_product_taste_id { get; set; }
        /// <summary>
        /// Values follow EnumBigTasteType: 0 taste, 1 add-on, 2 spec, 3 pack.
        /// </summary>
        public int sv_taste_data_type { get; set; }
        public object sv_without_product_id { get; set; }
        public EnumOrderDataTypeModel sv_order_data_type { get; set; }
        public DateTime? sv_modification_date { get; set; }
        public int sv_modified_by { get; set; }
        public Boolean sv_enabled { get; set; }
    }
}
