namespace Selvania.Common
{
    /// <summary>
    /// 读卡器操作结果
    /// </summary>
    public class IC4442Result
    {
        /// <summary>
        /// 是否成功
        /// </summary>
        public bool Success { get; set; }

        /// <summary>
        /// 提示信息; 读卡成功时为卡中数据
        /// </summary>
        public string Message { get; set; }
    }
}
