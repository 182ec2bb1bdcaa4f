namespace Selvania.Model
{
    /// <summary>
    /// All permission sections for one operator group. Each section is a class, so an unfilled
    /// section is null rather than all false.
    /// </summary>
    public class PermissionsAllModel
    {
        /// <summary>
        /// 操作员分组
        /// </summary>
        public int sp_grouping_id { get; set; }

        /// <summary>
        /// 设置操作员是否有权限接口详细的权限
        /// </summary>
        public string SetPermissionsType { get; set; }



        /// <summary>
        /// 数据分析操作Model
        /// </summary>
        public Ps_AnalyticsModel Analytics { get; set; }

        /// <summary>
        /// 员工日常开销操作Model
        /// </summary>
        public Ps_DailyExpModel DailyExp { get; set; }

        /// <summary>
        /// 营销相关操作Model
        /// </summary>
        public Ps_MarketingModel Marketing { get; set; }

        /// <summary>
        /// 会员管理操作Model
        /// </summary>
        public Ps_MemberModel Member { get; set; }

        /// <summary>
        /// 进销存管理操作Model
        /// </summary>
        public Ps_StockManageModel StockManage { get; set; }
        /// <summary>
        /// 商品管理操作Model
        /// </summary>
        public Ps_CommodityManageModel CommodityManage { get; set; }
        /// <summary>
        /// 系统管理操作Model
        /// </summary>
        public Ps_SystemManageModel SystemManage { get; set; }

        /// <summary>
        /// 拓展权限操作Model
        /// </summary>
        public Ps_ExtensionPermissionsModel ExtensionManage { get; set; }

        /// <summary>
        /// 数量权限控制Model
        /// </summary>
        public Ps_NumberPermissionsControl NumberControManage { get; set; }


    }
}
