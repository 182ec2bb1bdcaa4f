// Stand-in for the MahApps.Metro package, which is not served here: only what the client uses.
using System.Windows;

namespace MahApps.Metro.Controls
{
    /// <summary>
    /// 窗口：内容之上叠放 Flyouts；标题栏、边框用系统的
    /// </summary>
    public class MetroWindow : Window
    {
        static MetroWindow()
        {
            DefaultStyleKeyProperty.OverrideMetadata(typeof(MetroWindow), new FrameworkPropertyMetadata(typeof(MetroWindow)));
        }

        public static readonly DependencyProperty FlyoutsProperty =
            DependencyProperty.Register(nameof(Flyouts), typeof(FlyoutsControl), typeof(MetroWindow));

        /// <summary>
        /// 叠放在窗口内容之上的浮出面板
        /// </summary>
        public FlyoutsControl Flyouts
        {
            get { return (FlyoutsControl)GetValue(FlyoutsProperty); }
            set { SetValue(FlyoutsProperty, value); }
        }

        public static readonly DependencyProperty UseNoneWindowStyleProperty =
            DependencyProperty.Register(nameof(UseNoneWindowStyle), typeof(bool), typeof(MetroWindow), new PropertyMetadata(false));

        /// <summary>
        /// 为 true 时窗口无标题栏、无边框（WindowStyle.None，见 Generic.xaml）
        /// </summary>
        public bool UseNoneWindowStyle
        {
            get { return (bool)GetValue(UseNoneWindowStyleProperty); }
            set { SetValue(UseNoneWindowStyleProperty, value); }
        }

        public static readonly DependencyProperty ShowTitleBarProperty =
            DependencyProperty.Register(nameof(ShowTitleBar), typeof(bool), typeof(MetroWindow), new PropertyMetadata(true));

        /// <summary>
        /// 为 false 时不显示标题栏（WindowStyle.None，见 Generic.xaml）
        /// </summary>
        public bool ShowTitleBar
        {
            get { return (bool)GetValue(ShowTitleBarProperty); }
            set { SetValue(ShowTitleBarProperty, value); }
        }

        public static readonly DependencyProperty IgnoreTaskbarOnMaximizeProperty =
            DependencyProperty.Register(nameof(IgnoreTaskbarOnMaximize), typeof(bool), typeof(MetroWindow), new PropertyMetadata(false, OnIgnoreTaskbarOnMaximizeChanged));

        /// <summary>
        /// 最大化时盖住任务栏（无边框窗口最大化即占满整个屏幕）
        /// </summary>
        public bool IgnoreTaskbarOnMaximize
        {
            get { return (bool)GetValue(IgnoreTaskbarOnMaximizeProperty); }
            set { SetValue(IgnoreTaskbarOnMaximizeProperty, value); }
        }

        private static void OnIgnoreTaskbarOnMaximizeChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var window = (MetroWindow)d;
            if (window.WindowState != WindowState.Maximized) return;
            // 已最大化的窗口换了边框样式后，要重新最大化，系统才按新样式算出占用的范围
            window.WindowState = WindowState.Normal;
            window.WindowState = WindowState.Maximized;
        }
    }
}
