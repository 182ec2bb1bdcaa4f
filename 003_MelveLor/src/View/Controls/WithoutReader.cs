namespace MelveLor.View.Controls
{
    /// <summary>
    /// 主界面加载后启动的读取器
    /// </summary>
    public sealed class WithoutReader
    {
        /// <summary>
        /// 单例
        /// </summary>
        public static WithoutReader Instance { get; } = new WithoutReader();

        private WithoutReader() { }

        /// <summary>
        /// 是否已启动
        /// </summary>
        public bool IsStarted { get; private set; }

        /// <summary>
        /// 启动
        /// </summary>
        public void Start()
        {
            IsStarted = true;
        }

        /// <summary>
        /// 停止
        /// </summary>
        public void Stop()
        {
            IsStarted = false;
        }
    }
}
