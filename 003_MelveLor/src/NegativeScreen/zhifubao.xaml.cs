/*
 * A countdown panel. Once its time element loads, a background thread shows the seconds left from
 * 180, lowers the count once per second, and at zero removes the panel from the UI thread through
 * PublicResources.remove.
 */
using Selvania.Common;
using System.Threading;
using System.Windows.Controls;

namespace MelveLor.NegativeScreen
{
    /// <summary>
    /// zhifubao.xaml 的交互逻辑
    /// </summary>
    public partial class zhifubao : UserControl
    {
        /// <summary>
        /// Seconds left, read and decremented by the worker thread and shown through dispatcher
        /// callbacks.
        /// </summary>
        private int t = 180;
        public zhifubao()
        {
            InitializeComponent();
        }

        private void time_Loaded(object sender, System.Windows.RoutedEventArgs e)
        {
            ThreadHelper.CreateThread(() =>
            {
                while (t > 0)
                {
                    // The synchronous Invoke makes each second's text appear before the thread
                    // sleeps.
                    this.Dispatcher.Invoke(new System.Action(() =>
                    {
                        time.Text = t + "秒";
                    }));
                    Thread.Sleep(1000);
                    t--;

                }
                // The panel is a UI element, so its removal is marshalled back to the dispatcher.
                this.Dispatcher.Invoke(new System.Action(() =>
                {
                    PublicResources.remove(this);
                }));

            }, System.Threading.ThreadPriority.Normal);
        }
    }
}
