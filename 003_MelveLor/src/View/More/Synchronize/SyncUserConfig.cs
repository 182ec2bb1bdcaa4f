/*
 * Fetches the user configuration with the stored token on a pool thread. When Interval is 0 or
 * more, it repeats every Interval seconds with the same token until that token is cancelled. Begin
 * cancels the previous cycle, starts one under a new token and, on the UI thread, replaces
 * Global.Setting.UserInfo on success before calling back.
 */
using System;
using System.Threading;

using Selvania.Model;
using Selvania.Common;
using Selvania.DAL;

namespace MelveLor.View.More.Synchronize
{
    public sealed class SyncUserConfig : ISynchronize<sv_userinfo>
    {
        public int Interval { get; set; } = -1;

        private CancellationTokenSource cts = new CancellationTokenSource();

        private System.Windows.Threading.DispatcherTimer timer;

        public void Begin(Action<ResultInfo<sv_userinfo>> callback = null)
        {
            Stop();
            cts = new CancellationTokenSource();
            Sync(cts.Token, callback: state => DispatcherHelper.Invoke(result =>
            {
                if (result.IsSucc) Global.Setting.UserInfo = result.Data;
                callback?.Invoke(result);
            }, state));
        }

        public void Stop()
        {
            cts?.Cancel();
            timer?.Stop();
        }

        public void Dispose()
        {
            Stop();
            cts?.Dispose();
        }

        public void Sync(CancellationToken token, Action<ResultInfo<sv_userinfo>> callback = null)
        {
            ThreadHelper.QueueUserWorkItem(() =>
            {
                // The result starts unsuccessful, so a cycle cancelled before the request still
                // reports a failure to callback.
                ResultInfo<sv_userinfo> result = new ResultInfo<sv_userinfo>();
                try
                {
                    if (token.IsCancellationRequested) return;
                    result = LoginService.GetUserConfig(Global.Setting.Token);
                }
                finally
                {
                    if (!token.IsCancellationRequested && Interval >= 0)
                    {
                        //只有在未执行取消并且时间间隔不小于0时, 重新计时下一次同步
                        timer = TimerHelper.SetTimeOut(() => { Sync(token, callback); }, TimeSpan.FromSeconds(Interval));
                    }
                    callback?.Invoke(result);
                }
            });
        }

        public void GetOrSync(Action<ResultInfo<sv_userinfo>> callback)
        {
            // No cached result is kept, and Begin cancels any running cycle, so each call
            // refetches and restarts the periodic sync.
            Begin(callback);
        }
    }
}
