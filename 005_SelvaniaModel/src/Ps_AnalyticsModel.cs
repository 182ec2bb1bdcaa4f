namespace Selvania.Model
{
    /// <summary>
    ///  大数据分析 权限操作Model
    /// </summary>
    public class Ps_AnalyticsModel
    {

        /// <summary>
        /// 销售分析记录
        /// </summary>
        public bool SalesAnalysis { get; set; }


        /// <summary>
        /// 查看销售报表
        /// </summary>
        public bool SalesReport { get; set; }

        /// <summary>
        /// 销售报表导出
        /// </summary>
        public bool SalesReportExport { get; set; }

        /// <summary>
        /// 退销单
        /// </summary>
        public bool ReturnPolicy { get; set; }

        /// <summary>
        /// 分析打印
        /// </summary>
        public bool AnalyticsPrint { get; set; }
        /// <summary>
        /// 打印格式
        /// </summary>
        public bool ReportForm { get; set; }

        /// <summary>
        /// 统计导出
        /// </summary>
        public bool CountExport { get; set; }

        /// <summary>
        /// 撤销充值
        /// </summary>
        public bool RevokeRecharge { get; set; }

        /// <summary>
        /// 统计打印
        /// </summary>
        public bool CountPrint { get; set; }

        /// <summary>
        /// 统计详情
        /// </summary>
        public bool CountDetails { get; set; }

        /// <summary>
        /// 充值报表
        /// </summary>
        public bool RechargeReport { get; set; }

        /// <summary>
        /// 充值报表导出
        /// </summary>
        public bool RechargeReportExport { get; set; }

        /// <summary>
        /// 充值报表撤销
        /// </summary>
        public bool RechargeReportRevoke { get; set; }

        /// <summary>
        /// 充值报表打印
        /// </summary>
        public bool RechargeReportPrint { get; set; }

        /// <summary>
        /// 计次充值
        /// </summary>
        public bool ChargingTime { get; set; }

        /// <summary>
        /// 计次充值导出
        /// </summary>
        public bool ChargingTimeExport { get; set; }

        /// <summary>
        /// 计次充值撤销
        /// </summary>
        public bool ChargingTimeRevoke { get; set; }

        /// <summary>
        /// 计次充值打印
        /// </summary>
        public bool ChargingTimePrint { get; set; }

        /// <summary>
        /// 交易流水
        /// </summary>
        public bool DailyBill { get; set; }

        /// <summary>
        /// 流水打印
        /// </summary>
        public bool PrintTheBill { get; set; }

        /// <summary>
        /// 会员分析
        /// </summary>
        public bool MemberAnalysis { get; set; }

        /// <summary>
        /// 会员分析报表导出
        /// </summary>
        public bool MemberAnalysisExport { get; set; }

        /// <summary>
        /// 门店分析
        /// </summary>
        public bool ShopAnalysis { get; set; }

        /// <summary>
        /// 门店分析导出
        /// </summary>
        public bool ShopAnalysisExport { get; set; }
    }
}
