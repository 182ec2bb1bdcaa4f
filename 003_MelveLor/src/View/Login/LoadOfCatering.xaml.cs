/*
 * Login screen that LoginMain uses for every industry other than supermarket and electric. When
 * loaded, it hands its account, password, remember box, login button and message text to a
 * LoginForm, which fills in the last user.
 */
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
        public LoadOfCatering()
        {
            InitializeComponent();
        }

        /// <summary>
        /// 账号、密码输入与登录 (与 LoadOfSupermarket 共用)
        /// </summary>
        private LoginForm loginForm;

        /// <summary>
        /// 填入上次登录的用户 (记住密码时连同密码)
        /// </summary>
        private void UserControl_Loaded(object sender, RoutedEventArgs e)
        {
            // Loaded can fire more than once in WPF; the ?? keeps a single LoginForm across those
            // events, while the last user is filled in on each one.
            loginForm = loginForm ?? new LoginForm(this, txt_account, txt_password, chk_remember, btn_login, txt_msg);
            loginForm.FillLastUser();
        }
    }
}
