/*
 * Login window that picks the login screen by industry type and runs the login on a worker thread.
 * Login calls the server, saves the session, sets the catering flags, updates the local database,
 * records the login history and starts all data synchronization, in that order. Any failure or
 * exception turns into a message. The outcome always goes back to the UI thread: a message goes to
 * the failed callback, and success opens MainWindow and closes this window. GetLastUser reads the
 * stored last login on a worker thread and only calls back when one exists.
 */
using MahApps.Metro.Controls;
using MelveLor.View.More.Synchronize;
using Selvania.DAL;
using System;
using System.Windows;
using System.Windows.Controls;

using Selvania.Common;
using Selvania.Model;

namespace MelveLor.View.Login
{
    /// <summary>
    /// LoginMain.xaml 的交互逻辑
    /// </summary>
    public partial class LoginMain : MetroWindow
    {
        public LoginMain()
        {
            InitializeComponent();
            Title = Selvania.Common.Global.Title;
            // Supermarket and Electric get LoadOfSupermarket; Food, Clothings, Pharmacy and any
            // other value fall through to LoadOfCatering.
            switch (Selvania.Common.Global.IndustryType)
            {
                case Selvania.Model.IndustryType.Supermarket:
                case Selvania.Model.IndustryType.Electric:
                    Content = new LoadOfSupermarket();
                    break;
                case Selvania.Model.IndustryType.Food:
                case Selvania.Model.IndustryType.Clothings:
                case Selvania.Model.IndustryType.Pharmacy:
                default:
                    Content = new LoadOfCatering();
                    break;
            }
        }

        /// <summary>
        /// 读取上次登录的用户, 有记录时在界面线程回调
        /// </summary>
        public static void GetLastUser(Action<LoginHistory> loaded)
        {
            ThreadHelper.CreateThread(() =>
            {
                var result = LoginService.GetLastUser();
                if (result.IsSucc && result.Data != null)
                    DispatcherHelper.Invoke(() => loaded(result.Data));
            });
        }

        /// <summary>
        /// 登录: 成功后更新本地数据库和登录记录, 开始同步数据, 打开主界面并关闭登录窗口; 失败时在界面线程回调错误信息
        /// </summary>
        /// <param name="user">登录账号 (Account, Password, IsSave)</param>
        /// <param name="failed">失败回调</param>
        public void Login(LoginHistory user, Action<string> failed)
        {
            ThreadHelper.CreateThread(() =>
            {
                string msg = null;
                try
                {
                    // The password is sent as its MD5 hash rather than as entered.
                    var result = LoginService.Userlogin(new L_LoginBasis { userName = user.Account, md5PassWord = EncryptHelper.MD5Encrypt(user.Password) });
                    if (!result.IsSucc)
                    {
                        msg = result.Msg;
                        // Returning inside try still runs the finally block, so the server message
                        // reaches the UI thread through failed.
                        return;
                    }
                    LoginService.SaveSession(result.Data, user.Account);
                    // 餐饮版按桌台 (正餐) 模式运行
                    Global.Setting.IsCatering = Global.IndustryType == IndustryType.Food;
                    Global.Setting.IsDinner = Global.Setting.IsCatering;

                    // 本地表 (含 LoginHistory) 由 UpdateDatabase 建立, 所以先更新数据库再写登录记录
                    var database = LoginService.UpdateDatabase();
                    if (!database.IsSucc)
                    {
                        msg = database.Msg;
                        return;
                    }
                    // The user_id from the first item of the login result becomes the history
                    // record's UserId.
                    user.UserId = result.Data.Item1.user_id;
                    LoginService.UpdateLoginHistory(user);

                    // This is reached only when both the login and the database update succeeded.
                    DataSynchronize.Instance.BeginAll();
                }
                catch (Exception ex)
                {
                    AppLogger.Error(ex.Message, ex);
                    // The exception detail goes to the log; the user sees only a generic message.
                    msg = "登录期间，应用程序发生错误";
                }
                finally
                {
                    DispatcherHelper.Invoke(() =>
                    {
                        if (msg != null)
                        {
                            failed(msg);
                            return;
                        }
                        var mainWindow = new MainWindow();
                        // 应用程序在主窗口关闭时退出, 所以先把主界面设为主窗口再关闭登录窗口
                        Application.Current.MainWindow = mainWindow;
                        mainWindow.Show();
                        Close();
                    });
                }
            });
        }
    }
}
