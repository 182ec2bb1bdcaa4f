/*
 * Taste entry tied to a product through sv_without_product_id, with its price and audit fields.
 */
using System;

namespace Selvania.Model
{
    public class WithoutProductTasteModel
    {
        public object sv_without_product_id { get; set; }
        public int sv_taste_id { get; set; }
        public object sv_product_taste_id { get; set; }
        public double sv_taste_price { get; set; }
        public DateTime sv_creation_date { get; set; }
        public int sv_created_by { get; set; }
        public bool sv_is_active { get; set; }
        public int product_id { get; set; }
        /// <summary>
        /// Not nullable, unlike in OrderProductTasteModel, so an unset date reads as
        /// DateTime.MinValue.
        /// </summary>
        public DateTime sv_modification_date { get; set; }
        public int sv_modified_by { get; set; }
    }
}
