/*
 * Lock-screen keypad that collects a six-character code from on-screen key borders or the physical
 * keyboard, showing one asterisk per character. On load it reads the account's stored lock
 * password on a background thread behind a Loading overlay; an empty value puts the control in set
 * mode, otherwise in verify mode. In set mode the sixth character makes UpdatePwd save the code.
 * In verify mode a match raises ClearLock and removes the control, while a mismatch runs the shake
 * routine and clears the input. Re-setting the code requires the login password, checked as an MD5
 * hash.
 */
namespace MelveLor
{
    using Selvania.Common;
    using System;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Input;
    using System.Windows.Threading;
    using System.Collections.Generic;
    using System.Linq;
    using System.Threading;

    /// <summary>
    /// 输入锁屏密码
    /// </summary>
    public partial class LockApply : System.Windows.Controls.UserControl
    {
        public LockApply()
        {
            InitializeComponent();
        }

        string password = string.Empty;     //当前用户输入的密码
        string lockPwd = string.Empty;      //数据库中保存的锁屏密码
        bool IsSetPwd = false;              //是否设置锁屏密码，true未设置
        Selvania.IBLL.IBranchStoreBLL BLL = new Selvania.BLL.BranchStoreBLL();

        public event EventHandler ClearLock;

        private void Button_Click(object sender, RoutedEventArgs e)
        {
        }

        private void UserControl_KeyDown(object sender, System.Windows.Input.KeyEventArgs e)
        {
            // Takes the last character of the key's enum name, so D7 and NumPad7 both add '7', a
            // letter key adds its letter, and other keys such as Space add their final letter,
            // here 'e'.
            password += e.Key.ToString()[e.Key.ToString().Length - 1];
            // deblocking counts the input by the length of this masked text, not by password.
            pwd.Text += "*";

            deblocking();
        }

        private void UserControl_Loaded(object sender, RoutedEventArgs e)
        {
            // Being focusable lets UserControl_MouseMove give the control keyboard focus so
            // UserControl_KeyDown receives key presses.
            this.Focusable = true;

            Loading Loading = new Loading();
            Loading.Show();
            ThreadHelper.CreateThread(() =>
            {
                try
                {
                    using (var db = new Selvania.Model.Map.DataBase())
                    {
                        var list = db.Set<Selvania.Model.LoginHistory>().Where(q => q.Account == Global.Setting.Account).ToList();
                        // Only the first login-history row for the account is read; if none exists
                        // or the query throws, lockPwd stays empty and the finally block chooses
                        // set mode.
                        lockPwd = list[0].PasswordOfLockScreen;
                    }
                }
                finally
                {
                    // Running in finally means the mode is chosen even when the read fails; if the
                    // overlay was already dismissed, nothing is updated and IsSetPwd keeps its
                    // default false.
                    DispatcherHelper.Invoke(() =>
                    {
                        if (Loading.IsCancel) return;
                        Loading.Close();
                        IsSetPwd = string.IsNullOrEmpty(lockPwd) ? true : false;
                        label1.Text = IsSetPwd ? "请设置锁屏密码" : "请输入锁屏密码";
                    });
                }
            });
        }

        void Border_MouseDown(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
            // Appends the caption of the pressed key border, e.g. a border showing "3" adds "3";
            // fromGrid_Loaded attaches this handler.
            password += ((((sender as Border).Child) as TextBlock).Text);
            pwd.Text += "*";

            deblocking();
        }

        /// <summary>
        /// 更新数据库中的锁屏密码
        /// </summary>
        private void UpdatePwd(bool isShowError = true, bool isNullPwd = true)
        {
            Loading Loading = new Loading();
            Loading.Show();
            ThreadHelper.CreateThread(() =>
            {
                int ret = 0;
                try
                {
                    using (var db = new Selvania.Model.Map.DataBase())
                    {
                        var list = db.Set<Selvania.Model.LoginHistory>().Where(q => q.Account == Global.Setting.Account).ToList();
                        var model = list[0];
                        model.PasswordOfLockScreen = password;
                        // Only the first matching row is updated; ret holds the count returned by
                        // db.Update and stays 0 if any step throws.
                        ret = db.Update(list[0]);
                    }
                }
                finally
                {
                    DispatcherHelper.Invoke(() =>
                    {
                        if (Loading.IsCancel) return;
                        Loading.Close();
                        // Verify mode is entered only when the save reported at least one row and
                        // isNullPwd is true; any other outcome, including each call from
                        // UpdateLockPwd, clears the input and returns to set mode.
                        if (ret > 0 & isNullPwd)
                        {
                            lockPwd = password;
                            IsSetPwd = false;
                            label1.Text = "请输入锁屏密码";
                            pwd.Text = string.Empty;
                            password = string.Empty;
                        }
                        else
                        {
                            IsSetPwd = true;
                            pwd.Text = string.Empty;
                            password = string.Empty;
                            label1.Text = "请设置锁屏密码";
                        }
                    });
                }
            });
        }

        private void deblocking()
        {
            // The masked text grows one character per input, so this check fires on exactly the
            // sixth character.
            if (pwd.Text.ToString().Length == 6)//当长度到达6时比较密码是否相同
            {
                if (IsSetPwd)
                {
                    UpdatePwd();
                }
                else
                {
                    // Ordinal comparison of the typed code with lockPwd as loaded or as last
                    // saved.
                    if (password.Equals(lockPwd))//密码正确，清除锁屏信息
                    {
                        // Listeners are raised before the control removes itself, with null event
                        // args.
                        ClearLock?.Invoke(this, null);
                        Close();
                    }
                    else
                    {
                        work();
                    }
                }
            }
        }

        private void fromGrid_Loaded(object sender, RoutedEventArgs e)
        {
            pwd.Text = "";
            //给按钮赋鼠标落下时间和升起时间
            foreach (var v in fromGrid.Children)
            {
                // Only Border children of grids directly under fromGrid become keys; other
                // elements are ignored.
                if (v is Grid)
                {
                    foreach (var border in ((Grid)v).Children)
                    {
                        if (border is Border)
                        {
                            (border as Border).MouseDown += new MouseButtonEventHandler(Border_MouseDown);
                        }
                    }
                }
            }
        }



        /// <summary>
        /// 输入错误密码时抖动
        /// </summary>
        private void work()
        {
            double left = 0;
            // Saves the starting left margin so the field returns exactly to its origin after the
            // loop.
            this.Dispatcher.Invoke(new Action(() => { left = pwd.Margin.Left; }));
            // Ten cycles of moving the field 20 units left, waiting 16 ms and moving it back;
            // afterwards the saved margin is restored and both the typed code and the masked text
            // are cleared.
            for (int i = 0; i < 10; i++)
            {
                this.Dispatcher.Invoke(new System.Action(() =>
                {
                    pwd.Margin = new Thickness(pwd.Margin.Left - 20, pwd.Margin.Top, pwd.Margin.Right, pwd.Margin.Bottom);
                }));
                System.Threading.Thread.Sleep(16);


                this.Dispatcher.Invoke(new System.Action(() =>
                {
                    pwd.Margin = new Thickness(pwd.Margin.Left + 20, pwd.Margin.Top, pwd.Margin.Right, pwd.Margin.Bottom);
                }));
                System.Threading.Thread.Sleep(16);
            }
            this.Dispatcher.Invoke(new System.Action(() =>
            {
                pwd.Margin = new Thickness(left, pwd.Margin.Top, pwd.Margin.Right, pwd.Margin.Bottom);
                password = "";
                pwd.Text = "";
            }));
        }

        private void Label_MouseDown(object sender, MouseButtonEventArgs e)
        {
            // Clears only the typed code; the stored code and the mode are unchanged.
            password = "";
            pwd.Text = "";
        }

        private void UserControl_MouseMove(object sender, System.Windows.Input.MouseEventArgs e)
        {
            // Refocusing on every mouse move keeps physical key presses routed to
            // UserControl_KeyDown.
            this.Focusable = true;
            this.Focus();
        }

        private void Image_MouseDown(object sender, MouseButtonEventArgs e)
        {
            spTools.Visibility = spTools.Visibility == Visibility.Hidden ? Visibility.Visible : Visibility.Hidden;
        }

        private void labQhUser_MouseDown(object sender, MouseButtonEventArgs e)
        {
            spTools.Visibility = Visibility.Hidden;
            //切换用户，并启动该程序
            bool isSucc = ProcessHelper.StartApp();
            if (isSucc == false)
            {
                View.Controls.TextPrompt.Show("@开发者：程序未启动");
                return;
            }
            Environment.Exit(0);
        }

        private void labAgainPwd_MouseDown(object sender, MouseButtonEventArgs e)
        {
            spTools.Visibility = Visibility.Hidden;
            // Re-setting needs an existing lock password; without one a prompt is added to the
            // main grid instead.
            if (string.IsNullOrEmpty(lockPwd))
            {
                PublicResources.MainGrid.Children.Add(new View.Controls.TextPrompt("该用户还没设定锁屏密码,请先设置锁屏密码！"));
                return;
            }
            new View.Controls.InputPwd()
            {
                Title = "登录密码",
                Tip = "请输入登录密码",
                Confirmed = (pwd) => UpdateLockPwd(),
                Verify = pwd => 
                {
                    // Verification succeeds when the MD5 of the entered password equals the
                    // current user's sv_ul_loginpwd.
                    string temp = EncryptHelper.MD5Encrypt(pwd);
                    return new Selvania.Model.ResultInfo<bool>() { IsSucc = temp == Global.Setting.UserInfo.sv_ul_loginpwd };
                }
            }.Show();
        }

        private void UpdateLockPwd()
        {
            // Clears the stored and typed codes and saves the now empty code; because isNullPwd is
            // false, UpdatePwd ends in set mode unless its overlay was dismissed.
            lockPwd = string.Empty;
            password = string.Empty;
            IsSetPwd = false;
            label1.Text = "请设置锁屏密码";
            UpdatePwd(false, false);
        }

        private void Close()
        {
            PublicResources.MainGrid.Children.Remove(this);
        }

        public void Show()
        {
            PublicResources.MainGrid?.Children.Add(this);
        }

    }
}
