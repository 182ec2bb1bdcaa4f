/*
 * Local database row linking one printer to product categories. It carries the same IDBModelBase
 * bookkeeping fields as the other local models, plus the printer id and the category ids packed
 * into one comma-separated string.
 */
using System;

namespace Selvania.Model
{
    /// <summary>
    /// 打印机与商品分类的关联 (本地数据库)
    /// </summary>
    public class PrinterAssociation : IDBModelBase
    {
        public int OfflineId { get; set; }
        public int OnlineId { get; set; }
        public string UserId { get; set; }
        public string Creator { get; set; }
        public DateTime CreatedDate { get; set; }
        public string Modifier { get; set; }
        public DateTime ModifyDate { get; set; }
        /// <summary>
        /// Deletion and enablement are two separate flags, so a row can be disabled without being
        /// marked deleted, and the reverse.
        /// </summary>
        public bool IsDeleted { get; set; }
        public bool IsEnabled { get; set; }
        public string Remarks { get; set; }

        /// <summary>
        /// 打印机
        /// </summary>
        public int PrinterId { get; set; }
        /// <summary>
        /// 分类Id, 以逗号分隔
        /// </summary>
        public string CategoryIdJson { get; set; }
    }
}
