using System;
namespace Selvania.Model
{
    /// <summary>
    /// 多条码
    /// </summary>
    public class MoreBarcodeModel
    {
        /// <summary>
        /// 商品多条码ID
        /// </summary>
        public int more_barcode_id { get; set; }
        /// <summary>
        /// 商品ID
        /// </summary>
        public int product_id { get; set; }
        /// <summary>
        /// 会员ID
        /// </summary>
       
        public string user_id { get; set; }

        /// <summary>
        /// 多个商品条码以“,”分割
        /// </summary>
        public string barcode { get; set; }
        /// <summary>
        ///创建人
        /// </summary>
    
        public string add_people { get; set; }
        /// <summary>
        /// 更该人
        /// </summary>
     
        public string update_people { get; set; }
        /// <summary>
        /// 是否启用
        /// </summary>
        public bool is_enable { get; set; }

        /// <summary>
        /// Time the barcode row was added.
        /// </summary>
        public DateTime add_date { get; set; }

        /// <summary>
        /// Time the barcode row was last changed.
        /// </summary>
        public DateTime update_date { get; set; }

        /// <summary>
        /// When true, the barcodes are checked for duplicates on save.
        /// </summary>
        public bool check_repeat { get; set; }
    }
}
