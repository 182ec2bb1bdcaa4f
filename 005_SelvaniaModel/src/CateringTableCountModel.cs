namespace Selvania.Model
{
    /// <summary>
    /// 台位统计MODEL
    /// </summary>
    public class CateringTableCountModel
    {
        /// <summary>
        /// 空台总数
        /// </summary>
        public int FreeStateCount { get; set; }

        /// <summary>
        /// 等位总数
        /// </summary>
        public int WaitForStateCount { get; set; }

        /// <summary>
        /// 使用中总数
        /// </summary>
        public int InUseStateCount { get; set; }

        /// <summary>
        /// 台位总数
        /// </summary>
        public int CateringTableAllCount { get; set; }

        /// <summary>
        /// 预点菜总数
        /// </summary>
        public int IsBeforeHandCount { get; set; }
    }
}
