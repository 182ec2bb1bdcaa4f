using System;
using System.IO;

namespace Selvania.Common
{
    /// <summary>
    /// 文本日志 (程序目录下的 log.txt)
    /// </summary>
    public static class LogTextHelper
    {
        private static readonly object Locker = new object();

        /// <summary>
        /// 追加一行
        /// </summary>
        public static void WriteLine(string text)
        {
            try
            {
                lock (Locker)
                {
                    File.AppendAllText(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "log.txt"),
                        DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss ") + text + Environment.NewLine);
                }
            }
            catch
            {
                // 日志写入失败不影响程序运行
            }
        }
    }
}
