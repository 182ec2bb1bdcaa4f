using System.Collections.Generic;

namespace Selvania.Model
{
    /// <summary>
    /// 台位查询MODEL
    /// </summary>
    public class CashierRegionTableInfoModel
    {
        /// <summary>
        /// 区域集合
        /// </summary>
        public List<CateringRegionModel> CateringRegionList { get; set; }

        /// <summary>
        /// 台位分页集合
        /// </summary>
        public List<CateringTableModel> CateringTablePageList { get; set; }

        /// <summary>
        /// 台位统计
        /// </summary>
        public CateringTableCountModel CateringTableCount { get; set; }

        /// <summary>
        /// 台位查询总数
        /// </summary>
        public int CateringTableTotal { get; set; }
    }
}
