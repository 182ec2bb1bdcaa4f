/*
 * Fetches the kitchen printer list from PrintService on a worker thread. Through Begin, a
 * successful result is stored in Global.Setting.PrinterModels on the dispatcher before the
 * caller's callback runs. Sync reschedules itself every Interval seconds with the same token, so
 * Stop or Dispose ends the chain by cancelling that token and stopping the latest timer.
 */
using Selvania.Common;
using Selvania.DAL;
using Selvania.Model;
using System;
using System.Collections.Generic;

namespace MelveLor.View.More.Synchronize
{
    public sealed class SyncPrintConfig : ISynchronize<List<CateringKitchenPrinterModel>>, IDisposable
    {
        private System.Windows.Threading.DispatcherTimer timer;
        public void Begin(Action<ResultInfo<List<CateringKitchenPrinterModel>>> callback = null)
        {
            Stop();
            // A fresh source is needed because Stop just cancelled the old one. A fetch still in
            // flight on the old token sees the cancellation and does not reschedule.
            cts = new System.Threading.CancellationTokenSource();
            Sync(cts.Token, state =>
            {
                DispatcherHelper.Invoke(result =>
                {

                    if (result.IsSucc) Global.Setting.PrinterModels = result.Data;
                    callback?.Invoke(result); //无论成功与失败，均执行装载
                }, state, System.Windows.Threading.DispatcherPriority.Normal);
            });
        }

        public void Dispose()
        {
            Stop();
            cts?.Dispose();
             
        }

        public void Stop()
        {
            cts?.Cancel();
            timer?.Stop();
        }


        public void Sync(System.Threading.CancellationToken token, Action<ResultInfo<List<CateringKitchenPrinterModel>>> callback = null)
        {
            ThreadHelper.QueueUserWorkItem(() =>
            {
                var result = new ResultInfo<List<CateringKitchenPrinterModel>>();

                try
                {
                    if (token.IsCancellationRequested) return;

                    result = PrintService.GetPrinterModels(Global.Setting.Token);
                }
                finally
                {
                    // The finally block also runs after the early cancellation return or an
                    // exception from the service, so the callback still fires, possibly with the
                    // empty default result. With the default Interval of -1 no timer is set; an
                    // Interval of 0 reschedules with no delay.
                    if (!token.IsCancellationRequested && Interval >= 0)
                    { //设置定时任务
                        timer = TimerHelper.SetTimeOut(() => { Sync(token, callback); },
                                TimeSpan.FromSeconds(Interval));
                    }
                    callback?.Invoke(result);
                }
            });
        }

        public void GetOrSync(Action<ResultInfo<List<CateringKitchenPrinterModel>>> callback)
        {
            // This type offers no cached read, so callers go through Begin or Sync.
            throw new NotSupportedException();
        }

        /// <summary>
        /// 同步时间
        /// </summary>
        public int Interval { get; set; } = -1;
        private System.Threading.CancellationTokenSource cts = new System.Threading.CancellationTokenSource();
    }
}
