/*
 * Starts another copy of the running executable with optional command-line arguments, reports
 * success as a bool, and logs any exception instead of throwing it.
 */
using System;
using System.Diagnostics;

namespace Selvania.Common
{
    /// <summary>
    /// 进程
    /// </summary>
    public static class ProcessHelper
    {
        /// <summary>
        /// 启动当前程序的新实例, 成功返回 true
        /// </summary>
        public static bool StartApp(string args = null)
        {
            try
            {
                var path = Process.GetCurrentProcess().MainModule.FileName;
                // Null args become an empty argument string, and UseShellExecute false launches
                // the executable directly rather than through the shell.
                return Process.Start(new ProcessStartInfo(path, args ?? string.Empty) { UseShellExecute = false }) != null;
            }
            catch (Exception ex)
            {
                AppLogger.Error(ex.Message, ex);
                return false;
            }
        }
    }
}
