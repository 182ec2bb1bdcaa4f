/*
 * Base for the code-built modal overlays. It fills its content with a semi-transparent grid
 * holding a centred white rounded panel, Body, which subclasses fill. Show adds the overlay to
 * PublicResources.MainGrid and Close removes it from whatever panel holds it. Buttons gives every
 * dialog the same sized, spaced button row.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;

namespace MelveLor.View.Controls
{
    /// <summary>
    /// 主界面上的模态层: 半透明背景上居中一个白色面板
    /// </summary>
    public abstract class DialogBase : UserControl
    {
        /// <summary>
        /// 面板
        /// </summary>
        protected readonly StackPanel Body;

        protected DialogBase()
        {
            // Subclasses add their content to this panel in their constructors; the base
            // constructor has already placed it inside the centred border.
            Body = new StackPanel { Margin = new Thickness(30, 20, 30, 20) };
            // The alpha of 100 out of 255 dims the page behind, and the full-size grid catches
            // clicks so the page beneath can't be used while the dialog is shown.
            Content = new Grid
            {
                Background = new SolidColorBrush(Color.FromArgb(100, 0, 0, 0)),
                Children =
                {
                    new Border
                    {
                        Background = Brushes.White,
                        CornerRadius = new CornerRadius(5),
                        MinWidth = 360,
                        HorizontalAlignment = HorizontalAlignment.Center,
                        VerticalAlignment = VerticalAlignment.Center,
                        Child = Body
                    }
                }
            };
            // The high Z index puts the overlay above ordinary page content and the floating
            // keyboard at 9000. The 100-row and 100-column spans let it cover the whole host grid,
            // whatever its layout.
            Panel.SetZIndex(this, 10000);
            Grid.SetRowSpan(this, 100);
            Grid.SetColumnSpan(this, 100);
        }

        /// <summary>
        /// 一行按钮
        /// </summary>
        protected static StackPanel Buttons(params Button[] buttons)
        {
            // The button row sits centred with a 20-unit gap above the dialog body.
            var panel = new StackPanel { Orientation = Orientation.Horizontal, HorizontalAlignment = HorizontalAlignment.Center, Margin = new Thickness(0, 20, 0, 0) };
            foreach (var button in buttons)
            {
                // Each button is given the same size and side margins, which overwrites any values
                // the caller set.
                button.Width = 100;
                button.Height = 36;
                button.Margin = new Thickness(10, 0, 10, 0);
                panel.Children.Add(button);
            }
            return panel;
        }

        /// <summary>
        /// 显示在主界面上
        /// </summary>
        public void Show()
        {
            // If PublicResources.MainGrid is null, the dialog is not shown and no error is raised.
            PublicResources.MainGrid?.Children.Add(this);
        }

        /// <summary>
        /// 关闭
        /// </summary>
        public void Close()
        {
            (Parent as Panel)?.Children.Remove(this);
        }
    }
}
