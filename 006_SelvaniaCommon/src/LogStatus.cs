namespace Selvania.Common
{
    /// <summary>
    /// 打印任务状态 (local_print_log.Status)
    /// </summary>
    public enum LogStatus
    {
        /// <summary>
        /// 新建, 等待打印
        /// </summary>
        Create = 0,
        /// <summary>
        /// 打印中
        /// </summary>
        ExecutingPrint = 1,
        /// <summary>
        /// 打印失败
        /// </summary>
        PrintFail = 2,
        /// <summary>
        /// 打印成功
        /// </summary>
        PrintSuccess = 3
    }
}
