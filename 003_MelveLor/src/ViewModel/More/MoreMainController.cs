/*
 * Drives the More page. Picking a title switches Display to the view for that title, and a sync
 * command refreshes local data from the cloud. Views are created by GetDisplay on the first
 * request for a title and looked up in ctrls through GetOrAdd. Synchronization starts every sync
 * job, but the loading dialog is closed, and the result reported, only from the product job's
 * callback.
 */
using Selvania.Common;
using MelveLor.Command;
using MelveLor.View.Controls;
using MelveLor.View.More;
using MelveLor.View.More.Synchronize;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Input;

namespace MelveLor.ViewModel.More
{
    /// <summary>
    /// 更多页对应的控制器
    /// </summary>
    public sealed class MoreMainController : ViewModelBase
    {
        /// <summary>
        /// 每个标题缓存一个界面
        /// </summary>
        private Dictionary<string, FrameworkElement> ctrls = new Dictionary<string, FrameworkElement>();

        /// <summary>
        /// 切换显示命令（参数为标题）
        /// </summary>
        public ICommand DisplayCommand { get; private set; }
        /// <summary>
        /// 手动同步数据命令
        /// </summary>
        public ICommand SynchronizeCommand { get; private set; }

        protected override void InitCommand()
        {
            base.InitCommand();
            DisplayCommand = new DelegateCommand(obj => DisplayExecute(obj as string));
            SynchronizeCommand = new DelegateCommand(obj => SynchronizeExecute());
        }

        private void DisplayExecute(string key)
        {
            // A null, empty or non-string parameter leaves the current view in place.
            if (string.IsNullOrEmpty(key)) return;
            Display = ctrls.GetOrAdd(key, GetDisplay);
        }

        private FrameworkElement GetDisplay(string key)
        {
            switch (key)
            {
                case "店铺信息":
                    return new ShopInfo();
                case "硬件设置":
                    return new HardwareSetting();
                case "快捷键":
                    return new HotKeySetting();
                case "数据同步":
                    return new SynchronizePage();
                default:
                    // A title not listed here produces a null view.
                    return null;
            }
        }

        /// <summary>
        /// 从云端重新同步用户设置、打印配置、分类、员工、打印机关系和商品
        /// </summary>
        private void SynchronizeExecute()
        {
            var loading = new Loading("正在同步...");
            loading.Show();
            DataSynchronize.Instance.BeginAll();
            // Only the product sync result decides which message is shown; the outcomes of the
            // other jobs started by BeginAll are not checked here.
            DataSynchronize.Instance.SyncProduct.Begin(result =>
            {
                // If the user cancelled the loading dialog, the result is dropped without a
                // prompt.
                if (loading.IsCancel) return;
                loading.Close();
                if (!result.IsSucc)
                {
                    TextPrompt.Show(result.Msg, 1000);
                    return;
                }
                TextPrompt.Show("同步完成", 1000);
            });
        }

        private FrameworkElement display;
        /// <summary>
        /// 当前显示的界面
        /// </summary>
        public FrameworkElement Display
        {
            get { return display; }
            set { Set(ref display, value); }
        }
    }
}
