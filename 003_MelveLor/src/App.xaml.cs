/*
 * Starts the WPF application with two process-wide exception handlers and a single-instance guard.
 * The constructor hooks the dispatcher and app-domain unhandled-exception events. It then creates
 * a mutex named from Global.IndustryType, so a second copy with the same industry type shuts
 * itself down. Both handlers log the error and show a prompt. An OutOfMemoryException instead
 * relaunches the app through ProcessHelper and exits this process.
 */
using MelveLor.View.Controls;
using Selvania.Common;
using Selvania.IBLL;
using System;
using System.Runtime;
using System.Threading;
using System.Windows;
using System.Windows.Threading;

namespace MelveLor
{
    /// <summary>
    /// App.xaml 的交互逻辑
    /// </summary>
    public partial class App : Application
    {
        /// <summary>
        /// Kept as a field so the named mutex, and any ownership granted at creation, lasts as long
        /// as the App object.
        /// </summary>
        private Mutex mut;
        public App()
        {
            #region 全局第一级异常捕获
            DispatcherUnhandledException += App_DispatcherUnhandledException;
            AppDomain.CurrentDomain.UnhandledException += CurrentDomain_UnhandledException;
            // Closing the main window ends the application even if other windows are still open.
            ShutdownMode = ShutdownMode.OnMainWindowClose;
            #endregion

            #region 相同的程序被多次打开
            var IsNewCreated = false;
            // Ownership is granted only when IsNewCreated comes back true; otherwise another
            // process already holds a mutex with this name.
            mut = new Mutex(true, Global.IndustryType.ToString(), out IsNewCreated);
            if (!IsNewCreated)
            {
                try
                {
                    // Waits up to three seconds. Whether or not the wait succeeds, the message and
                    // Shutdown still run. If the earlier owner ended without releasing, WaitOne
                    // throws AbandonedMutexException and startup continues.
                    mut.WaitOne(TimeSpan.FromSeconds(3));
                    MessageBox.Show("已存在相同的程序");
                    Shutdown(0);
                }
                catch (AbandonedMutexException)
                {
                    //之前进程已经释放mut
                }
            }
            #endregion
        }
        private void App_DispatcherUnhandledException(object sender, DispatcherUnhandledExceptionEventArgs e)
        {
            // Unwraps one level so the inner cause is logged rather than its wrapper.
            var ex = e.Exception.InnerException ?? e.Exception;
            AppLogger.Error(ex.Message, ex);
            TextPrompt.Show("");
            if (ex is OutOfMemoryException)
            {
                ProcessHelper.StartApp();
                Environment.Exit(0);
            }
            // Marking the exception handled keeps the dispatcher running after errors other than
            // out-of-memory.
            e.Handled = true;
        }

        private void CurrentDomain_UnhandledException(object sender, UnhandledExceptionEventArgs e)
        {
            AppLogger.Error(e.ExceptionObject.ToString());
            if (e.ExceptionObject is OutOfMemoryException)
            {
                ProcessHelper.StartApp();
                Environment.Exit(0);
            }
            // Marshals to the UI thread, since this event can be raised on any thread.
            DispatcherHelper.Invoke(() =>
            {
                TextPrompt.Show("");
            });
        }
    }
}
