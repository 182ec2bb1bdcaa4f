/*
 * Password-change panel that lives in PublicResources.MainGrid and removes itself on background
 * click, cancel, or a successful change. Input is checked locally before the user BLL is called,
 * and each outcome is reported with a TextPrompt added to the same grid.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using MelveLor.View;
using MelveLor.View.Controls;
using Selvania.BLL;

namespace MelveLor
{
    /// <summary>
    /// UpdatePass.xaml 的交互逻辑
    /// </summary>
    public partial class UpdatePass : UserControl
    {
        Selvania.IBLL.IUserInfoBLL userBLL = new Selvania.BLL.UserInfoBLL();
        public UpdatePass()
        {
            InitializeComponent();

        }

        /// <summary>
        /// Clicking the background grid closes the panel without saving.
        /// </summary>
        private void Grid_MouseDown(object sender, MouseButtonEventArgs e)
        {
            PublicResources.MainGrid.Children.Remove(this);
        }

        private void BtnOK_MouseDown(object sender, RoutedEventArgs e)
        {
            // The two new entries must match and the new password must differ from the old one.
            // Either failure shows a prompt and skips the service call.
            if (newPassword.InputValue != newPassword1.InputValue)
            {
                PublicResources.MainGrid.Children.Add(new TextPrompt("输入的两次新密码不正确", 1000));
                return;
            }
            if (oldPassword.InputValue == newPassword1.InputValue)
            {
                PublicResources.MainGrid.Children.Add(new TextPrompt("旧密码和新密码不能一样", 1000));
                return;
            }
            // This call runs synchronously on the UI thread. Its values text is shown whether or
            // not the change succeeded, and the panel stays open on failure so the user can retry.
            var result = userBLL.ChangePwd(oldPassword.InputValue, newPassword.InputValue);
            PublicResources.MainGrid.Children.Add(new TextPrompt(result.values?.ToString()));
            if (result.succeed)
            {
                PublicResources.MainGrid.Children.Remove(this);
            }

        }

        private void BtnCance_MouseDown(object sender, RoutedEventArgs e)
        {
            PublicResources.MainGrid.Children.Remove(this);
        }


    }
}
