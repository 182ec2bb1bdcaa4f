using System;
using System.Collections.Generic;
using System.Windows.Media.Animation;
using System.Windows.Threading;

namespace MelveLor.Animation
{
    /// <summary>
    /// 逐帧动画: 按帧率在 From 与 To 之间取值, 每帧调用 NewFrame
    /// </summary>
    public class FrameAnimation
    {
        private DispatcherTimer timer;
        private DateTime beginTime;

        /// <summary>
        /// 帧率 (帧/秒)
        /// </summary>
        public int Rate { get; set; } = 60;

        /// <summary>
        /// 时长
        /// </summary>
        public TimeSpan Duration { get; set; }

        /// <summary>
        /// 起始值
        /// </summary>
        public double From { get; set; }

        /// <summary>
        /// 结束值
        /// </summary>
        public double To { get; set; }

        /// <summary>
        /// 缓动函数
        /// </summary>
        public IEasingFunction EasingFunction { get; set; }

        /// <summary>
        /// 每帧的新值
        /// </summary>
        public Action<double> NewFrame { get; set; }

        /// <summary>
        /// 结束时
        /// </summary>
        public event EventHandler Completed;

        /// <summary>
        /// 开始
        /// </summary>
        public void Start()
        {
            Stop();
            beginTime = DateTime.Now;
            timer = new DispatcherTimer { Interval = TimeSpan.FromSeconds(1.0 / Math.Max(1, Rate)) };
            timer.Tick += (s, e) => OnTick();
            timer.Start();
            OnTick();
        }

        /// <summary>
        /// 停止
        /// </summary>
        public void Stop()
        {
            if (timer == null) return;
            timer.Stop();
            timer = null;
        }

        private void OnTick()
        {
            double progress = Duration.TotalMilliseconds <= 0 ? 1 : (DateTime.Now - beginTime).TotalMilliseconds / Duration.TotalMilliseconds;
            if (progress >= 1) progress = 1;
            double eased = EasingFunction == null ? progress : EasingFunction.Ease(progress);
            NewFrame?.Invoke(From + (To - From) * eased);
            if (progress >= 1)
            {
                Stop();
                Completed?.Invoke(this, EventArgs.Empty);
            }
        }
    }

    /// <summary>
    /// 逐帧动画组: 同时开始和停止其中的动画
    /// </summary>
    public class FrameStoryboard
    {
        /// <summary>
        /// 动画
        /// </summary>
        public List<FrameAnimation> Children { get; } = new List<FrameAnimation>();

        /// <summary>
        /// 开始
        /// </summary>
        public void Start()
        {
            foreach (var item in Children) item.Start();
        }

        /// <summary>
        /// 停止
        /// </summary>
        public void Stop()
        {
            foreach (var item in Children) item.Stop();
        }
    }
}
