/*
 * Local database row for a product category, with the shared IDBModelBase bookkeeping fields plus
 * name, parent and sort order. A ParentId of 0 marks a first-level category, and other categories
 * point at their parent's id, forming a tree.
 */
using System;

namespace Selvania.Model
{
    /// <summary>
    /// 商品分类 (本地数据库)
    /// </summary>
    public class ProductCategory : IDBModelBase
    {
        public int OfflineId { get; set; }
        public int OnlineId { get; set; }
        public string UserId { get; set; }
        public string Creator { get; set; }
        public DateTime CreatedDate { get; set; }
        public string Modifier { get; set; }
        public DateTime ModifyDate { get; set; }
        /// <summary>
        /// Deletion and enablement are stored as independent flags, so a category can be disabled
        /// while not deleted.
        /// </summary>
        public bool IsDeleted { get; set; }
        public bool IsEnabled { get; set; }
        public string Remarks { get; set; }

        /// <summary>
        /// 分类名称
        /// </summary>
        public string Name { get; set; }
        /// <summary>
        /// 上级分类 (0 = 一级分类)
        /// </summary>
        public int ParentId { get; set; }
        /// <summary>
        /// 排序
        /// </summary>
        public int Sort { get; set; }
    }
}
