/*
 * Account and password input and login, shared by the two login views. The constructor hooks
 * btn_login. FillLastUser pre-fills the last account through LoginMain.GetLastUser. A click
 * validates the input, builds a LoginHistory and passes it to the hosting LoginMain window. The
 * button stays disabled until the window's callback reports back with a message.
 */
using System.Windows;
using System.Windows.Controls;

using Selvania.Model;

namespace MelveLor.View.Login
{
    /// <summary>
    /// 登录界面 (LoadOfCatering、LoadOfSupermarket) 共用的账号、密码输入与登录
    /// </summary>
    internal sealed class LoginForm
    {
        private readonly UserControl view;
        private readonly TextBox txt_account;
        private readonly PasswordBox txt_password;
        private readonly CheckBox chk_remember;
        private readonly Button btn_login;
        private readonly TextBlock txt_msg;

        /// <summary>
        /// 上次登录的用户
        /// </summary>
        private LoginHistory lastUser;

        /// <summary>
        /// 点击 btn_login 时登录
        /// </summary>
        public LoginForm(UserControl view, TextBox txt_account, PasswordBox txt_password, CheckBox chk_remember, Button btn_login, TextBlock txt_msg)
        {
            this.view = view;
            this.txt_account = txt_account;
            this.txt_password = txt_password;
            this.chk_remember = chk_remember;
            this.btn_login = btn_login;
            this.txt_msg = txt_msg;
            btn_login.Click += Login_Click;
        }

        /// <summary>
        /// 填入上次登录的用户 (记住密码时连同密码)
        /// </summary>
        public void FillLastUser()
        {
            // The fields are filled only when the callback runs; a user who did not save a
            // password leaves the password box unchanged.
            LoginMain.GetLastUser(user =>
            {
                lastUser = user;
                txt_account.Text = user.Account;
                chk_remember.IsChecked = user.IsSave;
                if (user.IsSave) txt_password.Password = user.Password;
            });
        }

        /// <summary>
        /// 登录
        /// </summary>
        private void Login_Click(object sender, RoutedEventArgs e)
        {
            // The account is trimmed before both the empty check and the lastUser match, so " abc
            // " matches a stored "abc".
            var account = txt_account.Text.Trim();
            if (string.IsNullOrEmpty(account))
            {
                txt_msg.Text = "请输入账号";
                return;
            }
            // The password is checked untrimmed, so spaces count as input.
            if (string.IsNullOrEmpty(txt_password.Password))
            {
                txt_msg.Text = "请输入密码";
                return;
            }
            // 同一账号沿用原记录, 以便更新而不是新增
            var user = lastUser != null && lastUser.Account == account ? lastUser : new LoginHistory { Account = account };
            user.Password = txt_password.Password;
            // IsChecked is nullable; only true saves the password.
            user.IsSave = chk_remember.IsChecked == true;

            txt_msg.Text = null;
            // Disabling the button blocks a second click while the login runs; the window's
            // callback enables it again and shows its message.
            btn_login.IsEnabled = false;
            (Window.GetWindow(view) as LoginMain).Login(user, msg =>
            {
                btn_login.IsEnabled = true;
                txt_msg.Text = msg;
            });
        }
    }
}
