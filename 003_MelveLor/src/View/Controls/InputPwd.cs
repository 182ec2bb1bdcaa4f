/*
 * Shows a password dialog built in code: a title, a tip and a password box, with OK and Cancel
 * buttons placed in the DialogBase body. OK runs the optional Verify check; on failure it shows
 * the returned message or a default one and clears the box for another try, and on success it
 * closes and passes the typed password to Confirmed. Cancel closes and then calls Cancelled.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using Selvania.Model;

namespace MelveLor.View.Controls
{
    /// <summary>
    /// 输入密码
    /// </summary>
    public class InputPwd : DialogBase
    {
        private readonly TextBlock title;
        private readonly TextBlock tip;
        private readonly PasswordBox pwd;

        public InputPwd()
        {
            title = new TextBlock { Text = "输入密码", FontSize = 18, FontWeight = FontWeights.Bold, Margin = new Thickness(0, 0, 0, 15) };
            tip = new TextBlock { Text = "请输入密码", FontSize = 14, Margin = new Thickness(0, 0, 0, 8) };
            pwd = new PasswordBox { Height = 36, FontSize = 16, VerticalContentAlignment = VerticalAlignment.Center };
            var ok = new Button { Content = "确定", IsDefault = true };
            var cancel = new Button { Content = "取消", IsCancel = true };
            ok.Click += (s, e) => OnConfirm();
            cancel.Click += (s, e) => { Close(); Cancelled?.Invoke(); };
            Body.Children.Add(title);
            Body.Children.Add(tip);
            Body.Children.Add(pwd);
            Body.Children.Add(Buttons(ok, cancel));
            // Focus is set once the dialog has loaded, so typing goes straight into the password
            // box.
            Loaded += (s, e) => pwd.Focus();
        }

        /// <summary>
        /// 标题
        /// </summary>
        public string Title
        {
            get { return title.Text; }
            set { title.Text = value; }
        }

        /// <summary>
        /// 提示
        /// </summary>
        public string Tip
        {
            get { return tip.Text; }
            set { tip.Text = value; }
        }

        /// <summary>
        /// 密码验证通过后执行, 参数为输入的密码
        /// </summary>
        public Action<string> Confirmed { get; set; }

        /// <summary>
        /// 取消输入后执行
        /// </summary>
        public Action Cancelled { get; set; }

        /// <summary>
        /// 验证密码
        /// </summary>
        public Func<string, ResultInfo<bool>> Verify { get; set; }

        private void OnConfirm()
        {
            var password = pwd.Password;
            // Without a Verify function any input, even an empty one, is accepted.
            if (Verify != null)
            {
                var result = Verify(password);
                // A null result counts as a failed check.
                if (result == null || !result.IsSucc)
                {
                    TextPrompt.Show(string.IsNullOrEmpty(result?.Msg) ? "密码错误" : result.Msg, 1000);
                    pwd.Clear();
                    pwd.Focus();
                    return;
                }
            }
            // Confirmed receives the raw password text and runs only after the dialog has closed.
            Close();
            Confirmed?.Invoke(password);
        }
    }
}
