/*
 * Edits one shortcut entry: it turns key combinations typed into a given TextBox into text and
 * saves that text to the user's server-side configuration. The constructor hooks PreviewKeyDown on
 * the box. Every key press is swallowed and recorded as KeysStr in a form such as
 * "Control+Shift+P". SaveCommand sends Label and KeysStr under the "WpfShortcuts" config group on
 * a worker thread while a Loading dialog is shown, then reports the result on the UI thread.
 */
using Selvania.Common;
using Selvania.DAL;
using MelveLor.Command;
using MelveLor.View.Controls;
using System.Threading;
using System.Windows.Controls;
using System.Windows.Input;

namespace MelveLor.ViewModel.More
{
    /// <summary>
    /// 单个快捷键设置项对应的控制器
    /// </summary>
    public sealed class HotKeySettingItemController : ViewModelBase
    {
        private TextBox input;

        public HotKeySettingItemController(TextBox input)
        {
            this.input = input;
            input.PreviewKeyDown += Input_PreviewKeyDown;
        }

        /// <summary>
        /// 保存命令
        /// </summary>
        public ICommand SaveCommand { get; private set; }
        /// <summary>
        /// 清除命令
        /// </summary>
        public ICommand ClearCommand { get; private set; }

        protected override void InitCommand()
        {
            base.InitCommand();
            SaveCommand = new DelegateCommand(obj => SaveExecute());
            // Clearing sets KeysStr to null; a later save sends an empty string in its place.
            ClearCommand = new DelegateCommand(obj => KeysStr = null);
        }

        /// <summary>
        /// 按下的组合键写成 "Control+Shift+P" 的形式
        /// </summary>
        private void Input_PreviewKeyDown(object sender, KeyEventArgs e)
        {
            // Marking the event handled stops the key from being typed into the TextBox, so the
            // box shows only what is bound to KeysStr.
            e.Handled = true;
            // While Alt is held, WPF reports Key.System and puts the real key in SystemKey, so
            // Alt+F is read here as F rather than as System.
            var key = e.Key == Key.System ? e.SystemKey : e.Key;
            switch (key)
            {
                case Key.LeftCtrl:
                case Key.RightCtrl:
                case Key.LeftShift:
                case Key.RightShift:
                case Key.LeftAlt:
                case Key.RightAlt:
                    // A modifier pressed on its own leaves KeysStr unchanged; a combination is
                    // recorded only when a non-modifier key arrives.
                    return;
            }
            var str = string.Empty;
            // Modifiers are always written in the order Control, Shift, Alt. For example, pressing
            // Alt+Ctrl+S yields "Control+Alt+S".
            if ((System.Windows.Input.Keyboard.Modifiers & ModifierKeys.Control) != 0) str += "Control+";
            if ((System.Windows.Input.Keyboard.Modifiers & ModifierKeys.Shift) != 0) str += "Shift+";
            if ((System.Windows.Input.Keyboard.Modifiers & ModifierKeys.Alt) != 0) str += "Alt+";
            KeysStr = str + key.ToString();
        }

        private void SaveExecute()
        {
            // Label and KeysStr are copied before the thread starts, so the worker sends the
            // values as they were at the moment of the click.
            var label = Label;
            var keys = KeysStr ?? string.Empty;
            var loading = new Loading();
            loading.Show();
            ThreadHelper.CreateThread(() =>
            {
                var result = LoginService.UpdateUserConfigValue(Global.Setting.Token, "WpfShortcuts", label, keys);
                DispatcherHelper.Invoke(() =>
                {
                    // If the user cancelled the loading dialog, the result is dropped and no
                    // prompt is shown.
                    if (loading.IsCancel) return;
                    loading.Close();
                    if (!result.IsSucc)
                        TextPrompt.Show(result.Msg, 1000);
                    else
                        TextPrompt.Show("保存成功", 1000);
                });
            }, ThreadPriority.Normal);
        }

        private string label;
        /// <summary>
        /// 功能名称
        /// </summary>
        public string Label
        {
            get { return label; }
            set { Set(ref label, value); }
        }

        private string keysStr;
        /// <summary>
        /// 快捷键
        /// </summary>
        public string KeysStr
        {
            get { return keysStr; }
            set { Set(ref keysStr, value); }
        }
    }
}
