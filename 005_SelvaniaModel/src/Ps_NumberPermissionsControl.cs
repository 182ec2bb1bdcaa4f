namespace Selvania.Model
{
    /// <summary>
    /// 数量权限控制Model
    /// </summary>
    public class Ps_NumberPermissionsControl
    {
        /// <summary>
        /// 操作员账号数量
        /// </summary>
        public int OperatorAccountNumber { get; set; }
        /// <summary>
        /// 会员存储数量
        /// </summary>
        public int MembersStorageNumber { get; set; }
        /// <summary>
        /// 关怀短信数量
        /// </summary>
        public int CareSMSNumber { get; set; }
        /// <summary>
        /// 营销短信数量
        /// </summary>
        public int MarketingSMSNumber { get; set; }
        /// <summary>
        /// 商品展示数量
        /// </summary>
        public int GoodsnDisplayNumber { get; set; }
        /// <summary>
        /// 优惠券数量
        /// </summary>
        public int CouponsNumber { get; set; }
        /// <summary>
        /// 导出数量
        /// </summary>
        public int ExportNumber { get; set; }
        /// <summary>
        /// 门店数量
        /// </summary>
        public int BranchNumber { get; set; }
    }
}
