using MelveLor.View.Controls;
using System.Windows;
using System.Windows.Controls;

using Selvania.Model;
using Selvania.Common;
using Selvania.DAL;
using Control = System.Windows.Controls.Control;

namespace MelveLor.View.Login
{
    /// <summary>
    /// LoadOfCatering.xaml 的交互逻辑
    /// </summary>
    public partial class LoadOfCatering : UserControl
    {
        /// <summary>
        /// Login view that LoginMain uses for every industry type except supermarket and electric.
        /// </summary>
        public LoadOfCatering()
        {
            InitializeComponent();
        }

        /// <summary>
        /// 上次登录的用户
        /// </summary>
        private LoginHistory lastUser;

        /// <summary>
        /// 填入上次登录的用户 (记住密码时连同密码)
        /// </summary>
        private void UserControl_Loaded(object sender, RoutedEventArgs e)
        {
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
            var account = txt_account.Text.Trim();
            if (string.IsNullOrEmpty(account))
            {
                txt_msg.Text = "请输入账号";
                return;
            }
            if (string.IsNullOrEmpty(txt_password.Password))
            {
                txt_msg.Text = "请输入密码";
                return;
            }
            // 同一账号沿用原记录, 以便更新而不是新增
            var user = lastUser != null && lastUser.Account == account ? lastUser : new LoginHistory { Account = account };
            user.Password = txt_password.Password;
            user.IsSave = chk_remember.IsChecked == true;

            txt_msg.Text = null;
            btn_login.IsEnabled = false;
            (Window.GetWindow(this) as LoginMain).Login(user, msg =>
            {
                btn_login.IsEnabled = true;
                txt_msg.Text = msg;
            });
        }
    }
}
