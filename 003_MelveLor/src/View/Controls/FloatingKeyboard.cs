/*
 * Hosts the on-screen keyboard above page content at Z index 9000. The first time it becomes
 * visible without a keyboard child, it creates one. When that keyboard raises Close, the host
 * collapses itself, and the next show creates a fresh keyboard.
 */
using System.Linq;
using System.Windows;
using System.Windows.Controls;

namespace MelveLor.FloatingWindow
{
    /// <summary>
    /// 悬浮在所有页面之上的屏幕键盘
    /// </summary>
    public class FloatingKeyboard : UserControl
    {
        private readonly Grid host;

        public FloatingKeyboard()
        {
            host = new Grid();
            Content = host;
            Panel.SetZIndex(this, 9000);
            IsVisibleChanged += (s, e) =>
            {
                // The OfType check keeps repeated visibility changes from stacking a second
                // keyboard in the host grid.
                if (IsVisible && !host.Children.OfType<keyboard>().Any())
                {
                    var key = new keyboard();
                    // 键盘的关闭按钮把自己移除, 这里同时隐藏悬浮层, 再打开时重新创建
                    key.Close += (a, b) => Visibility = Visibility.Collapsed;
                    host.Children.Add(key);
                }
            };
        }
    }
}
