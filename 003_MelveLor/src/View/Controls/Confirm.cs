/*
 * Builds an OK/Cancel confirmation dialog in code on DialogBase, with a bold title, a wrapped
 * message and a row of two buttons. Titel and Msg read and write the two text blocks directly.
 * Confirmed runs only when OK is clicked; Cancel just closes the dialog.
 */
using System;
using System.Windows;
using System.Windows.Controls;

namespace MelveLor.View.Controls
{
    /// <summary>
    /// 确认框 (确定 / 取消)
    /// </summary>
    public class Confirm : DialogBase
    {
        private readonly TextBlock title;
        private readonly TextBlock msg;

        public Confirm()
        {
            title = new TextBlock { Text = "操作确认", FontSize = 18, FontWeight = FontWeights.Bold, Margin = new Thickness(0, 0, 0, 15) };
            // MaxWidth plus wrapping keeps a long message from widening the panel beyond 500 units
            // of text.
            msg = new TextBlock { FontSize = 16, TextWrapping = TextWrapping.Wrap, MaxWidth = 500 };
            // IsDefault and IsCancel let Enter and Escape trigger OK and Cancel when focus is
            // inside the dialog.
            var ok = new Button { Content = "确定", IsDefault = true };
            var cancel = new Button { Content = "取消", IsCancel = true };
            // Close runs before Confirmed, so the dialog is already off its panel when the
            // callback runs. A null Confirmed just closes the dialog.
            ok.Click += (s, e) =>
            {
                Close();
                Confirmed?.Invoke();
            };
            cancel.Click += (s, e) => Close();
            Body.Children.Add(title);
            Body.Children.Add(msg);
            Body.Children.Add(Buttons(ok, cancel));
        }

        /// <summary>
        /// 标题
        /// </summary>
        public string Titel
        {
            get { return title.Text; }
            set { title.Text = value; }
        }

        /// <summary>
        /// 提示内容
        /// </summary>
        public string Msg
        {
            get { return msg.Text; }
            set { msg.Text = value; }
        }

        /// <summary>
        /// 点击确定后执行
        /// </summary>
        public Action Confirmed { get; set; }
    }
}
