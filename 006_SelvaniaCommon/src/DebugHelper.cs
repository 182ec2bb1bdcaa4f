namespace Selvania.Common
{
    /// <summary>
    /// 调试开关
    /// </summary>
    public static class DebugHelper
    {
        /// <summary>
        /// 为 true 时异常继续抛出 (调试版本)
        /// </summary>
#if DEBUG
        public static bool debug_flag = true;
#else
        public static bool debug_flag = false;
#endif
    }
}
