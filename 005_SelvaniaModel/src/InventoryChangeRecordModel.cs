using System;

namespace Selvania.Model
{
   /// <summary>
   /// A single stock-change entry. Only the resulting quantity is stored, so the delta cannot be
   /// recovered from this record alone.
   /// </summary>
   public class InventoryChangeRecordModel
    {
        /// <summary>
        /// ID
        /// </summary>
        public int sv_changerecord_id { get; set; }
        /// <summary>
        /// 变化前仓库ID
        /// </summary>
        public string sv_orgwarehouse_id { get; set; }
        /// <summary>
        /// 商品ID
        /// </summary>
        public int sv_product_id { get; set; }

        /// <summary>
        /// 变化后库存
        /// </summary>
        public double sv_after_change_number { get; set; }
        /// <summary>
        /// 修改时间
        /// </summary>
        public DateTime sv_modification_date { get; set; }
        /// <summary>
        /// 修改者
        /// </summary>
        public string sv_modified_by { get; set; }
        /// <summary>
        /// 盘点方式（1单品2系列3商户）
        /// </summary>
        public int sv_pricing_method { get; set; }
        /// <summary>
        /// 商户ID
        /// </summary>
        public string sv_user_id { get; set; }
    }
}
