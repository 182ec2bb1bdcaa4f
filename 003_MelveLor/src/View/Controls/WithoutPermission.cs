/*
 * Full-area placeholder control with a white background and a centred grey notice saying the user
 * has no permission for this function, laid over a page the user may not view.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;

namespace MelveLor.View.Controls
{
    /// <summary>
    /// 无权限提示: 遮住没有权限查看的页面
    /// </summary>
    public class WithoutPermission : UserControl
    {
        public WithoutPermission()
        {
            Background = Brushes.White;
            Content = new TextBlock
            {
                Text = "您没有该功能的操作权限",
                FontSize = 18,
                Foreground = Brushes.Gray,
                HorizontalAlignment = HorizontalAlignment.Center,
                VerticalAlignment = VerticalAlignment.Center
            };
        }
    }
}
