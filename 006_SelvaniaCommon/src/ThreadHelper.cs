/*
 * Runs delegates on new background threads or on the thread pool, wrapping each one in Run so that
 * an exception is logged through AppLogger instead of ending the process. The generic overloads
 * capture their argument in a closure and go through the non-generic paths. Threads created here
 * do not keep the process alive once the foreground threads have ended.
 */
using System;
using System.Threading;

namespace Selvania.Common
{
    /// <summary>
    /// 后台线程; 未处理的异常写入日志, 不终止程序
    /// </summary>
    public static class ThreadHelper
    {
        /// <summary>
        /// 新建后台线程执行
        /// </summary>
        public static void CreateThread(Action action, ThreadPriority priority = ThreadPriority.Normal)
        {
            // IsBackground true lets the process exit while the action is still running, which
            // stops the action at that point.
            var thread = new Thread(() => Run(action)) { IsBackground = true, Priority = priority };
            thread.Start();
        }

        /// <summary>
        /// 新建后台线程执行, 传入参数
        /// </summary>
        public static void CreateThread<T>(Action<T> action, T arg, ThreadPriority priority = ThreadPriority.Normal)
        {
            // The value of arg is captured when this method is called, so later reassignment of
            // the caller's variable does not reach the action; the contents of a reference-type
            // argument are still shared.
            CreateThread(() => action(arg), priority);
        }

        /// <summary>
        /// 在线程池中执行
        /// </summary>
        public static void QueueUserWorkItem(Action action)
        {
            ThreadPool.QueueUserWorkItem(_ => Run(action));
        }

        /// <summary>
        /// 在线程池中执行, 传入参数
        /// </summary>
        public static void QueueUserWorkItem<T>(Action<T> action, T state)
        {
            ThreadPool.QueueUserWorkItem(_ => Run(() => action(state)));
        }

        private static void Run(Action action)
        {
            // A ThreadAbortException is not logged; on .NET Framework the runtime rethrows it at
            // the end of the catch, so the thread still ends.
            try
            {
                action();
            }
            catch (ThreadAbortException)
            {
            }
            catch (Exception ex)
            {
                AppLogger.Error(ex.Message, ex);
            }
        }
    }
}
