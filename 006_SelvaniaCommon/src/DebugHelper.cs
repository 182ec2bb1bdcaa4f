namespace Selvania.Common
{
    /// <summary>
    /// 调试开关
    /// </summary>
    public static class DebugHelper
    {
        /// <summary>
        /// 为 true 时业务层把捕获的异常继续抛出 (调试时设置); 默认 false, 异常写入日志并以结果返回
        /// </summary>
        public static bool debug_flag = false;
    }
}
