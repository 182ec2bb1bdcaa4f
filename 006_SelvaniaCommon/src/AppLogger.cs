/*
 * Appends timestamped entries to one log file per day, in a Log folder under the application base
 * directory. Error and Info differ only in the level tag they pass to the shared Write method. Any
 * failure while formatting or writing is swallowed, so logging never throws to the caller.
 */
using System;
using System.IO;

namespace Selvania.Common
{
    /// <summary>
    /// 程序日志 (写入程序目录下的 Log 文件夹, 按天分文件)
    /// </summary>
    public static class AppLogger
    {
        /// <summary>
        /// Serialises directory creation and appends, so concurrent threads do not interleave
        /// entries or collide on the same file.
        /// </summary>
        private static readonly object Locker = new object();

        /// <summary>
        /// 记录错误
        /// </summary>
        public static void Error(string message, Exception ex = null)
        {
            Write("ERROR", message, ex);
        }

        /// <summary>
        /// 记录信息
        /// </summary>
        public static void Info(string message, Exception ex = null)
        {
            Write("INFO", message, ex);
        }

        private static void Write(string level, string message, Exception ex)
        {
            try
            {
                var dir = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Log");
                // Builds "time [LEVEL] message". When an exception is given, its ToString follows
                // on a new line. A trailing newline makes each entry start on its own line.
                var text = string.Format("{0:yyyy-MM-dd HH:mm:ss.fff} [{1}] {2}{3}{4}", DateTime.Now, level, message,
                    ex == null ? string.Empty : Environment.NewLine + ex, Environment.NewLine);
                lock (Locker)
                {
                    Directory.CreateDirectory(dir);
                    // The file name comes from a second DateTime.Now read, so an entry stamped
                    // just before midnight can land in the next day's file.
                    File.AppendAllText(Path.Combine(dir, DateTime.Now.ToString("yyyyMMdd") + ".log"), text);
                }
            }
            catch
            {
                // 日志写入失败不影响程序运行
            }
        }
    }
}
