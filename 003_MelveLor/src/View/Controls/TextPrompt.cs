/*
 * Shows a short message centred over the main grid and removes it after a set time. Show adds a
 * new instance to PublicResources.MainGrid. The timer starts once the prompt is loaded. The tick,
 * or an earlier Close, stops the timer and removes the prompt from its parent panel.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Threading;

namespace MelveLor.View.Controls
{
    /// <summary>
    /// 文字提示: 显示一段时间后自动移除
    /// </summary>
    public class TextPrompt : UserControl
    {
        private readonly DispatcherTimer timer;

        /// <param name="msg">提示内容</param>
        /// <param name="ms">显示时长 (毫秒)</param>
        public TextPrompt(string msg, int ms = 1000)
        {
            HorizontalAlignment = HorizontalAlignment.Center;
            VerticalAlignment = VerticalAlignment.Center;
            // Clicks pass through the prompt to the page beneath while it is visible.
            IsHitTestVisible = false;
            Content = new Border
            {
                Background = new SolidColorBrush(Color.FromArgb(200, 0, 0, 0)),
                CornerRadius = new CornerRadius(5),
                Padding = new Thickness(20, 12, 20, 12),
                Child = new TextBlock
                {
                    Text = msg,
                    Foreground = Brushes.White,
                    FontSize = 16,
                    TextWrapping = TextWrapping.Wrap,
                    MaxWidth = 600
                }
            };
            // int.MaxValue keeps the prompt above the DialogBase overlays at 10000. The spans let
            // it centre over the whole host grid.
            Panel.SetZIndex(this, int.MaxValue);
            Grid.SetRowSpan(this, 100);
            Grid.SetColumnSpan(this, 100);

            // A negative duration becomes 0, so the prompt closes on the first tick.
            timer = new DispatcherTimer { Interval = TimeSpan.FromMilliseconds(Math.Max(0, ms)) };
            timer.Tick += (s, e) => Close();
            // Timing starts on Loaded, so the duration counts from when the prompt enters the
            // visual tree.
            Loaded += (s, e) => timer.Start();
        }

        /// <summary>
        /// 关闭
        /// </summary>
        public void Close()
        {
            // Stopping the timer first keeps a later tick from calling Close again after an early
            // manual close.
            timer.Stop();
            (Parent as Panel)?.Children.Remove(this);
        }

        /// <summary>
        /// 在主界面上显示提示
        /// </summary>
        /// <param name="msg">提示内容</param>
        /// <param name="ms">显示时长 (毫秒)</param>
        public static void Show(string msg, int ms = 1000)
        {
            // If MainGrid is null, nothing is shown.
            PublicResources.MainGrid?.Children.Add(new TextPrompt(msg, ms));
        }
    }
}
