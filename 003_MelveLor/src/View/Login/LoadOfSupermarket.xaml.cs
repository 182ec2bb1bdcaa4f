/*
 * Login screen that LoginMain uses for the supermarket and electric industries. When loaded, it
 * hands its input controls, login button and message text to a LoginForm, which fills in the last
 * user.
 */
using MelveLor.View.Controls;
using System.Windows;
using System.Windows.Controls;
using Control = System.Windows.Controls.Control;

using Selvania.Model;
using Selvania.Common;
using Selvania.DAL;

namespace MelveLor.View.Login
{
    /// <summary>
    /// LoadOfSupermarket.xaml 的交互逻辑
    /// </summary>
    public partial class LoadOfSupermarket : UserControl
    {
        public LoadOfSupermarket()
        {
            InitializeComponent();
        }

        /// <summary>
        /// 账号、密码输入与登录 (与 LoadOfCatering 共用)
        /// </summary>
        private LoginForm loginForm;

        /// <summary>
        /// 填入上次登录的用户 (记住密码时连同密码)
        /// </summary>
        private void UserControl_Loaded(object sender, RoutedEventArgs e)
        {
            // Loaded can fire more than once in WPF; the ?? keeps a single LoginForm across those
            // events, while the last user is filled in again each time.
            loginForm = loginForm ?? new LoginForm(this, txt_account, txt_password, chk_remember, btn_login, txt_msg);
            loginForm.FillLastUser();
        }
    }
}
