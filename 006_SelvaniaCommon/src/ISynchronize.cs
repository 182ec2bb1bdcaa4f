using System;
using System.Threading;
using Selvania.Model;

namespace Selvania.Common
{
    /// <summary>
    /// 数据同步
    /// </summary>
    /// <typeparam name="T">同步的数据</typeparam>
    public interface ISynchronize<T> : IDisposable
    {
        /// <summary>
        /// 同步的时间间隔 (秒), 小于 0 时只同步一次
        /// </summary>
        int Interval { get; set; }

        /// <summary>
        /// 开始同步
        /// </summary>
        void Begin(Action<ResultInfo<T>> callback = null);

        /// <summary>
        /// 停止同步
        /// </summary>
        void Stop();

        /// <summary>
        /// 执行同步
        /// </summary>
        void Sync(CancellationToken token, Action<ResultInfo<T>> callback = null);
    }
}
