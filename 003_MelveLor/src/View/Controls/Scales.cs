/*
 * Displays the shared ScalesReader's weight and stability while the control is loaded. On Load it
 * subscribes to Received and shows the current value at once. Each reading redraws the text and is
 * passed on through ReceivedCallback. Unload unsubscribes.
 */
using System;
using System.Windows;
using System.Windows.Controls;

namespace MelveLor.View.Controls
{
    /// <summary>
    /// 电子秤读数显示
    /// </summary>
    public class Scales : UserControl
    {
        private readonly TextBlock text;

        public Scales()
        {
            text = new TextBlock { FontSize = 16, VerticalAlignment = VerticalAlignment.Center };
            Content = text;
            Loaded += (s, e) =>
            {
                ScalesReader.Instance.Received += OnReceived;
                Show();
            };
            // Unsubscribing on unload keeps the singleton reader from holding on to and updating a
            // removed control.
            Unloaded += (s, e) => ScalesReader.Instance.Received -= OnReceived;
        }

        /// <summary>
        /// 收到读数 (重量 kg, 状态: 1 稳定, 0 不稳定)
        /// </summary>
        public event Action<double, int> ReceivedCallback;

        /// <summary>
        /// 当前重量 (kg)
        /// </summary>
        public double Weight => ScalesReader.Instance.Weight;

        /// <summary>
        /// 当前状态: 1 稳定, 0 不稳定
        /// </summary>
        public int Status => ScalesReader.Instance.Status;

        private void OnReceived(double weight, int status)
        {
            Show();
            // ReceivedCallback gets the same values the reader has just stored in Weight and
            // Status.
            ReceivedCallback?.Invoke(weight, status);
        }

        private void Show()
        {
            // The weight always shows three decimals, so 1.2 reads 1.200 kg. Any status other than
            // 1 shows as unstable.
            text.Text = string.Format("电子秤: {0:0.000} kg {1}", Weight, Status == 1 ? "稳定" : "不稳定");
        }
    }
}
