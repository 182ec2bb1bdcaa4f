using System;

namespace Selvania.Model
{
    /// <summary>
    /// 订单平台相关数据分析
    /// </summary>
    public class FoodPlatformAnalysisModel
    {
        /// <summary>
        /// 平台编号
        /// </summary>
        public int PlatformId { get; set; }
        /// <summary>
        /// 平台名称
        /// </summary>
        public string PlatformName { get; set; }
        /// <summary>
        /// 数量
        /// </summary>
        public Int32 Num { get; set; }
    }
    /// <summary>
    /// 目标用户
    /// </summary>
    public class FoodPlatformAnalysisByUserModel
    {
        /// <summary>
        /// 手机号码
        /// </summary>
        public string PhoneNo { get; set; }
        /// <summary>
        /// 数量
        /// </summary>
        public Int32 Num { get; set; }
    }
    /// <summary>
    /// 目标用户--购买次数
    /// </summary>
    public class FoodPlatformAnalysisByUserCountModel
    {
        /// <summary>
        /// 购买次数
        /// </summary>
        public int BuyCount { get; set; }
        /// <summary>
        /// 人数
        /// </summary>
        public Int32 Num { get; set; }
    }
}
