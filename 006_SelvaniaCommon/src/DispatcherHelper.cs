/*
 * Runs delegates on the WPF application's dispatcher, or directly on the caller's thread when
 * there is no current Application. Invoke runs inline when already on the UI thread and otherwise
 * waits for the dispatcher. BeginInvoke queues without waiting. RunInSystemIdle coalesces work by
 * name through the shared Pending dictionary, so only the latest delegate for a name runs, once,
 * at idle priority.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Threading;
using Selvania.Model;

namespace Selvania.Common
{
    /// <summary>
    /// 在界面线程上执行
    /// </summary>
    public static class DispatcherHelper
    {
        /// <summary>
        /// Maps a task name to the latest DelegateInfo waiting to run. A name is present only from
        /// its first queueing until its idle callback starts.
        /// </summary>
        private static readonly Dictionary<string, DelegateInfo> Pending = new Dictionary<string, DelegateInfo>();

        private static Dispatcher Dispatcher
        {
            get { return Application.Current?.Dispatcher; }
        }

        /// <summary>
        /// 同步执行 (已在界面线程或没有界面时直接执行)
        /// </summary>
        public static void Invoke(Action action, DispatcherPriority priority = DispatcherPriority.Normal)
        {
            var dispatcher = Dispatcher;
            // Without a current Application the action runs synchronously on the calling thread.
            if (dispatcher == null || dispatcher.CheckAccess()) action();
            else dispatcher.Invoke(action, priority);
        }

        /// <summary>
        /// 同步执行, 传入参数
        /// </summary>
        public static void Invoke<T>(Action<T> action, T arg, DispatcherPriority priority = DispatcherPriority.Normal)
        {
            Invoke(() => action(arg), priority);
        }

        /// <summary>
        /// 同步执行, 传入两个参数
        /// </summary>
        public static void Invoke<T1, T2>(Action<T1, T2> action, T1 arg1, T2 arg2, DispatcherPriority priority = DispatcherPriority.Normal)
        {
            Invoke(() => action(arg1, arg2), priority);
        }

        /// <summary>
        /// 异步执行
        /// </summary>
        public static void BeginInvoke(Action action, DispatcherPriority priority = DispatcherPriority.Normal)
        {
            var dispatcher = Dispatcher;
            // Without a dispatcher the action runs synchronously, so callers cannot assume it runs
            // after BeginInvoke returns.
            if (dispatcher == null) action();
            else dispatcher.BeginInvoke(action, priority);
        }

        /// <summary>
        /// 在系统空闲时执行; 同名任务尚未执行时, 以新任务替换
        /// </summary>
        public static void RunInSystemIdle(DelegateInfo info)
        {
            lock (Pending)
            {
                var queued = Pending.ContainsKey(info.Name);
                // The entry is overwritten before the check, so a request arriving while one is
                // queued replaces its delegate and arguments. Only the first request schedules a
                // callback. For example, three requests named X before idle run only the third
                // one's Task, once.
                Pending[info.Name] = info;
                if (queued) return;
            }
            BeginInvoke(() =>
            {
                DelegateInfo current;
                lock (Pending)
                {
                    // Reads and removes under the lock, so a request arriving after removal
                    // schedules a fresh callback.
                    current = Pending[info.Name];
                    Pending.Remove(info.Name);
                }
                // Runs outside the lock, so the task can itself queue work through
                // RunInSystemIdle.
                current.Task.DynamicInvoke(current.Args);
            }, DispatcherPriority.SystemIdle);
        }
    }
}
