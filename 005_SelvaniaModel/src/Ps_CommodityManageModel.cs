namespace Selvania.Model
{
    /// <summary>
    /// 商品管理 权限操作Model
    /// </summary>
    public class Ps_CommodityManageModel
    {
        /// <summary>
        /// 添加商品
        /// </summary>
        public bool AddCommodity { get; set; }
        /// <summary>
        /// 商品列表
        /// </summary>
        public bool CommodityList { get; set; }
        /// <summary>
        /// 修改商品
        /// </summary>
        public bool UpdateCommodity { get; set; }
        /// <summary>
        /// 删除商品
        /// </summary>
        public bool DeleteCommodity { get; set; }
        /// <summary>
        /// 商品导出
        /// </summary>
        public bool ExportCommodity { get; set; }
        /// <summary>
        /// 商品导入
        /// </summary>
        public bool ImportCommodity { get; set; }
        /// <summary>
        /// 商品上下架
        /// </summary>
        public bool CommodityShelf { get; set; }
        /// <summary>
        /// 批量copy添加
        /// </summary>
        public bool BatchAdd { get; set; }
        /// <summary>
        /// 商品类别
        /// </summary>
        public bool CommodityCategory { get; set; }
        /// <summary>
        /// 添加类别
        /// </summary>
        public bool AddCategory { get; set; }
        /// <summary>
        /// 修改类别
        /// </summary>
        public bool UpdateCategory { get; set; }
        /// <summary>
        /// 删除类别
        /// </summary>
        public bool DeleteCategory { get; set; }
    }
}
