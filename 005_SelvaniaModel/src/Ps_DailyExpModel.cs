namespace Selvania.Model
{
    /// <summary>
    /// 每日开销操作Model
    /// </summary>
    public class Ps_DailyExpModel
    {
        /// <summary>
        /// 开销信息
        /// </summary>
        public bool ExpInfo { get; set; }
        /// <summary>
        /// 添加开销
        /// </summary>
        public bool ExpAdd { get; set; }
        /// <summary>
        /// 导出开销信息
        /// </summary>
        public bool ExpExport { get; set; }
        /// <summary>
        /// 修改开销
        /// </summary>
        public bool ExpUpdate { get; set; }
        /// <summary>
        /// 删除开销
        /// </summary>
        public bool ExpDelete { get; set; }
        /// <summary>
        /// 开销分析
        /// </summary>
        public bool ExpAnalysis { get; set; }
        /// <summary>
        /// 开销类型
        /// </summary>
        public bool ExpCategory { get; set; }
        /// <summary>
        /// 添加开销类型
        /// </summary>
        public bool AddExpCategory { get; set; }
    }
}
