/*
 * Finds a local or connected Windows print queue by name and prints a WPF FlowDocument to it as
 * XPS without blocking the caller. GetPrintQueue writes the copy count into the queue's default
 * print ticket, and PrintAsync hands that same ticket to the writer, so the copy count reaches the
 * printer only when the queue from GetPrintQueue is the one passed to PrintAsync. Both methods log
 * failures through AppLogger instead of throwing.
 */
using System;
using System.Linq;
using System.Printing;
using System.Windows.Documents;
using System.Windows.Xps;

namespace Selvania.Common
{
    /// <summary>
    /// Windows 打印机
    /// </summary>
    public static class PrintHelper
    {
        /// <summary>
        /// 按名称取得本机打印队列, 打印份数为 copies; 找不到时返回 null
        /// </summary>
        public static PrintQueue GetPrintQueue(string name, int copies)
        {
            try
            {
                var server = new LocalPrintServer();
                // The name is compared case-insensitively with either the full name, which for a
                // network connection includes the server, or the short name, and the first queue
                // that matches is used.
                var queue = server.GetPrintQueues(new[] { EnumeratedPrintQueueTypes.Local, EnumeratedPrintQueueTypes.Connections })
                    .FirstOrDefault(q => string.Equals(q.FullName, name, StringComparison.OrdinalIgnoreCase)
                                         || string.Equals(q.Name, name, StringComparison.OrdinalIgnoreCase));
                if (queue == null) return null;
                // Copies below 1 become 1; for example, copies 0 gives CopyCount 1.
                queue.DefaultPrintTicket.CopyCount = Math.Max(1, copies);
                return queue;
            }
            catch (Exception ex)
            {
                AppLogger.Error(ex.Message, ex);
                return null;
            }
        }

        /// <summary>
        /// 异步打印文档, 完成后执行 done
        /// </summary>
        public static void PrintAsync(FlowDocument document, PrintQueue queue, Action done)
        {
            try
            {
                var writer = PrintQueue.CreateXpsDocumentWriter(queue);
                // done runs from WritingCompleted whether the job succeeded or failed, but it does
                // not run if creating the writer or starting the write throws, because the catch
                // below only logs.
                writer.WritingCompleted += (s, e) =>
                {
                    if (e.Error != null) AppLogger.Error(e.Error.Message, e.Error);
                    done?.Invoke();
                };
                writer.WriteAsync(((IDocumentPaginatorSource)document).DocumentPaginator, queue.DefaultPrintTicket);
            }
            catch (Exception ex)
            {
                AppLogger.Error(ex.Message, ex);
            }
        }
    }
}
