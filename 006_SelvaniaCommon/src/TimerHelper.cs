/*
 * Creates DispatcherTimers that tick on the WPF dispatcher, either once after a delay or
 * repeatedly at an interval. Both public methods go through Create, which builds and starts the
 * timer inside DispatcherHelper.Invoke and returns it so that the caller can stop it later.
 */
using System;
using System.Windows;
using System.Windows.Threading;

namespace Selvania.Common
{
    /// <summary>
    /// 界面线程上的定时器
    /// </summary>
    public static class TimerHelper
    {
        /// <summary>
        /// 延时执行一次
        /// </summary>
        public static DispatcherTimer SetTimeOut(Action action, TimeSpan delay)
        {
            DispatcherTimer timer = null;
            // The handler stops the timer before running action, so the action runs only once,
            // even if it throws or takes longer than the delay.
            timer = Create(delay, () =>
            {
                timer.Stop();
                action();
            });
            return timer;
        }

        /// <summary>
        /// 按间隔重复执行
        /// </summary>
        public static DispatcherTimer SetInterval(Action action, TimeSpan interval)
        {
            return Create(interval, action);
        }

        private static DispatcherTimer Create(TimeSpan interval, Action tick)
        {
            DispatcherTimer timer = null;
            DispatcherHelper.Invoke(() =>
            {
                // Falls back to the dispatcher of the calling thread when there is no WPF
                // Application.
                var dispatcher = Application.Current?.Dispatcher ?? Dispatcher.CurrentDispatcher;
                timer = new DispatcherTimer(interval, DispatcherPriority.Normal, (s, e) => tick(), dispatcher);
                timer.Start();
            });
            return timer;
        }
    }
}
