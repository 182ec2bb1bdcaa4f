namespace Selvania.Model
{
    /// <summary>
    /// 收银界面查询MODEL
    /// </summary>
    public class CashierRegionTableQueryInfo
    {
        /// <summary>
        /// 分页索引
        /// </summary>
        public int PageIndex { get; set; }

        /// <summary>
        /// 分页大小
        /// </summary>
        public int PageSize { get; set; }

        /// <summary>
        /// 查询类型
        /// </summary>
        public EnumCateringCashierQueryTypeModel QueryType { get; set; }

        /// <summary>
        /// 操作员ID主商城
        /// </summary>
        public string userId { get; set; }

        /// <summary>
        /// 区域ID， 查询区域账号，不查询区域时-1
        /// </summary>
        public int regionId { get; set; }

        /// <summary>
        /// 查询区域信息
        /// </summary>
        public bool queryRegion { get; set; }

        /// <summary>
        /// 查询台位统计信息
        /// </summary>
        public bool queryTableCount { get; set; }

        /// <summary>
        /// 台位使用状态,-1表示全部
        /// </summary>
        public int using_state { get; set; }

        /// <summary>
        /// 台位名称
        /// </summary>
        public string tableName { get; set; }
    }
}
