namespace Selvania.Model
{
    /// <summary>
    /// 系统管理 权限操作Model
    /// </summary>
    public class Ps_SystemManageModel
    {
        /// <summary>
        /// 系统设置
        /// </summary>
        public bool SystemSettings { get; set; }
        /// <summary>
        /// 门店管理
        /// </summary>
        public bool ShopManage { get; set; }
        /// <summary>
        /// 添加门店
        /// </summary>
        public bool AddShop { get; set; }
        /// <summary>
        /// 修改门店
        /// </summary>
        public bool UpdateShop { get; set; }
        /// <summary>
        /// 删除门店
        /// </summary>
        public bool DeleteShop { get; set; }
        /// <summary>
        /// 操作员管理
        /// </summary>
        public bool OperatorsManage { set; get; }
        /// <summary>
        /// 添加操作员
        /// </summary>
        public bool AddOperators { get; set; }
        /// <summary>
        /// 修改操作员
        /// </summary>
        public bool UpdateOperators { get; set; }
        /// <summary>
        /// 删除操作员
        /// </summary>
        public bool DeleteOperators { get; set; }
        /// <summary>
        /// 权限设置
        /// </summary>
        public bool PermissionSet { get; set; }
        /// <summary>
        /// 日志
        /// </summary>
        public bool Log { get; set; }
        /// <summary>
        /// 日志导出
        /// </summary>
        public bool LogExport { get; set; }
        /// <summary>
        /// 员工管理
        /// </summary>
        public bool StaffManage { get; set; }
        /// <summary>
        /// 添加员工
        /// </summary>
        public bool AddStaff { get; set; }
        /// <summary>
        /// 修改员工
        /// </summary>
        public bool UpdateStaff { get; set; }
        /// <summary>
        /// 删除员工
        /// </summary>
        public bool DeleteStaff { get; set; }
        /// <summary>
        /// 员工提成
        /// </summary>
        public bool StaffRoyalty { get; set; }
        /// <summary>
        /// 职位管理
        /// </summary>
        public bool PositionManage { get; set; }
        /// <summary>
        /// 职位设置
        /// </summary>
        public bool PositionSet { get; set; }
        /// <summary>
        /// 添加职位
        /// </summary>
        public bool AddPosition { get; set; }
        /// <summary>
        /// 修改职位
        /// </summary>
        public bool UpdatePosition { get; set; }
        /// <summary>
        /// 删除职位
        /// </summary>
        public bool DeletePosition { get; set; }
        /// <summary>
        /// 职位员工
        /// </summary>
        public bool PositionStaff { get; set; }
        /// <summary>
        /// 会员分配
        /// </summary>
        public bool MemberAllocation { get; set; }
        /// <summary>
        /// 消费积分规则
        /// </summary>
        public bool ConsumptionIntegralRule { get; set; }
        /// <summary>
        /// 会员等级与折扣设置
        /// </summary>
        public bool LevelAndSiscountSet { get; set; }
        /// <summary>
        /// 会员分组
        /// </summary>
        public bool MemberGrouping { get; set; }
        /// <summary>
        /// 会员昵称设置
        /// </summary>
        public bool NicknameSet { get; set; }
        /// <summary>
        /// 会员标签设置
        /// </summary>
        public bool LabelSet { get; set; }
        /// <summary>
        /// 门店会员卡设置
        /// </summary>
        public bool ShopMeterCardSet { get; set; }
        /// <summary>
        /// 日常开销提醒设置
        /// </summary>
        public bool ExpReminderSet { get; set; }
        /// <summary>
        /// 商品添加设置
        /// </summary>
        public bool CommoditySet { get; set; }
        /// <summary>
        /// 商品进货预警设置
        /// </summary>
        public bool EarlyWarningSet { get; set; }
        /// <summary>
        /// 商品单位设置
        /// </summary>
        public bool ProductUnitSet { get; set; }
        /// <summary>
        /// 商品销售设置
        /// </summary>
        public bool SaleSet { get; set; }
        /// <summary>
        /// 商品流水号设置
        /// </summary>
        public bool FlowNumberSet { get; set; }
        /// <summary>
        /// 积分到账设置
        /// </summary>
        public bool IntegralArrivalSet { get; set; }
        /// <summary>
        /// 会员营销设置
        /// </summary>
        public bool SalesMalingSet { get; set; }
        /// <summary>
        /// 商品信息设置
        /// </summary>
        public bool ShowImg { get; set; }
        /// <summary>
        /// 商品销售提示音
        /// </summary>
        public bool RemindSalesSet { get; set; }
        /// <summary>
        /// 自动备份数据库
        /// </summary>
        public bool AutoSaveDb { get; set; }
        /// <summary>
        /// 微信绑定
        /// </summary>
        public bool WeiXinBind { get; set; }
        /// <summary>
        /// 打印机设置
        /// </summary>
        public bool PrintSet { get; set; }
        /// <summary>
        /// (数据管理)
        /// </summary>
        public bool DataManage { get; set; }

        /// <summary>
        /// Toggle flags with no note, kept alongside the permission switches.
        /// </summary>
        public bool IsenablePwdSet { get; set; }

        public bool IsOpenCommission { get; set; }
        /// <summary>
        /// 自定义打印小票开关
        /// </summary>
        public bool CustomPrintVerify { get; set; }


    }
}
