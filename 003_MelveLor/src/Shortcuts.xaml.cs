/*
 * Lets the user assign keyboard shortcuts to the rows of mainGrid and stores them, with an enabled
 * flag, under the "WpfShortcuts" user config key. Each child of mainGrid is a Panel whose
 * TextBlock at index 1 holds the key text. The constructor fills these texts from a
 * comma-separated saved value, clicking a row selects it, and key presses write into the selected
 * row. Saving joins the texts with commas and sends them on a worker thread, then returns to the
 * dispatcher to close the Loading window and show the result. The Set button toggles between "开始"
 * and "关闭", and Save is enabled only in the "关闭" state.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;

namespace MelveLor
{
    /// <summary>
    /// Shortcuts.xaml 的交互逻辑
    /// </summary>
    public partial class Shortcuts : UserControl
    {
        /// <summary>
        /// Row Panel last clicked. It stays null until the first click, and until then key presses
        /// assign nothing.
        /// </summary>
        private Panel select = null;
        public Shortcuts()
        {
            InitializeComponent();
            Save.IsEnabled =Set.Content.ToString().IndexOf("关闭")==-1?false :true;
            string ShortcutsValue = Selvania.Common.DataHelper.GetUserConfigValue("WpfShortcuts","WpfShortcuts","");
            if (!string.IsNullOrEmpty(ShortcutsValue))
            {
                // Saved texts go to the rows in order; extra rows keep their XAML text and extra
                // values are ignored. The saved string ends with a comma, so "A,B," splits into
                // ["A","B",""] and a third row is blanked.
                string[] s = ShortcutsValue.Split(',');
                int i = 0;
                // Assumes every child of mainGrid is a Panel with a TextBlock at index 1.
                foreach (Panel p in mainGrid.Children)
                {
                    if (i < s.Length)
                    {
                        (p.Children[1] as TextBlock).Text = s[i];
                        i++;
                    }
                }
            }
            IsStart.IsChecked=Selvania.Common.DataHelper.GetUserConfigIsEnable("WpfShortcuts","WpfShortcuts", false);
            
        }

        #region 选择按键
        private void Grid_MouseDown(object sender, MouseButtonEventArgs e)
        {
            select = sender as Panel;
            // Every row is reset to light grey with black text, so only the clicked row ends up
            // highlighted. The clicked row is then darkened by 60 from that grey and given white
            // text.
            foreach (Panel r in mainGrid.Children)
                {
                    r.Background = new SolidColorBrush(Color.FromRgb(220, 220, 220));
                    foreach (TextBlock t in r.Children)
                    {
                        t.Foreground = new SolidColorBrush(Color.FromRgb(0, 0, 0));
                    }
                }
                (sender as Panel).Background = new SolidColorBrush(PublicResources.GetDark(((sender as Panel).Background as SolidColorBrush).Color, 60));
                foreach (TextBlock t in (sender as Panel).Children)
                {
                    t.Foreground = new SolidColorBrush(Color.FromRgb(255, 255, 255));
                }
        } 
        #endregion

        #region 按键事件
        private void MetroWindow_PreviewKeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                string key = string.Empty;
                
                    // Alt combinations arrive as Key.System, so the real key is read from
                    // SystemKey. For example, Alt+F gives "F" rather than "System".
                    key = e.Key == Key.System ? e.SystemKey.ToString() : e.Key.ToString();
                

                // F2 is rejected before any row changes, and a prompt says it is reserved for the
                // card reader.
                if (key.ToString() == "F2")
                {
                    PublicResources.MainGrid.Children.Add(new View.Controls.TextPrompt("保存失败！！F2是读卡器读取会员卡的快捷键，请重新换一个键", 1000)); 
                    return;
                }

                if (select != null)
                {
                    // Builds key combinations across presses. If the row holds a modifier name
                    // with no "+", the new key is appended, so LeftCtrl then A gives "LeftCtrl+A".
                    // If the text already has a "+", it restarts with the new key. Otherwise the
                    // new key replaces the text.
                    if ((select.Children[1] as TextBlock).Text != null && !string.IsNullOrEmpty((select.Children[1] as TextBlock).Text.ToString()))
                    {
                        if ((((select.Children[1] as TextBlock).Text.ToString().ToLower().IndexOf("ctrl") >= 0) || ((select.Children[1] as TextBlock).Text.ToString().ToLower().IndexOf("shift") >= 0)) || ((select.Children[1] as TextBlock).Text.ToString().ToLower().IndexOf("alt") >= 0))
                        {
                            if ((select.Children[1] as TextBlock).Text.ToString().IndexOf("+") >= 0)
                            {
                                (select.Children[1] as TextBlock).Text ="";
                                (select.Children[1] as TextBlock).Text = key.ToString();
                            }
                            else
                            {
                                (select.Children[1] as TextBlock).Text += "+" + key.ToString();
                            }
                        }
                        else
                        {
                            (select.Children[1] as TextBlock).Text = key.ToString();
                        }
                    }
                    else
                    {
                        (select.Children[1] as TextBlock).Text = key.ToString();
                    }
                }
                // Keeps assignments unique: any other row whose text equals the selected row's
                // text is cleared.
                foreach (Panel p in mainGrid.Children)
                {
                    if (select != null)
                    {
                        if (!(p == select))
                        {
                            if ((select.Children[1] as TextBlock).Text.ToString().Equals((p.Children[1] as TextBlock).Text.ToString()))
                            {
                                (p.Children[1] as TextBlock).Text = "";
                            }
                        }
                    }
                }
             
            }
            catch (Exception )
            {
            }
        } 
        #endregion

        #region 保存
        private void button_Click(object sender, RoutedEventArgs e)
        {//保存配置
            string shortkeys = "";

            // Each row's text is followed by a comma, so the saved string always ends with one,
            // for example "F3,F4,".
            foreach (Panel p in mainGrid.Children)
            {
                shortkeys += (p.Children[1] as TextBlock).Text + ",";
            }
            //保存到中心服务器
            Loading loading = new Loading();
            loading.Show();
            // The server update runs on a separate thread, and UI work is passed back through
            // DispatcherHelper.
            Selvania.Common.ThreadHelper.CreateThread(() =>
            {
                var result = Selvania.DAL.LoginService.UpdateUserConfigValue(Selvania.Common.Global.Setting.Token, "WpfShortcuts", "WpfShortcuts", shortkeys);
                Selvania.Common.DispatcherHelper.Invoke(() =>
                {
                    // If the user cancelled the Loading window, the result is dropped without a
                    // prompt or any state change.
                    if (!loading.IsCancel)
                    {
                        loading.Close();
                        if (!result.IsSucc)
                        {
                            MelveLor.View.Controls.TextPrompt.Show(result.Msg, 1000);
                        }
                        else
                        {
                            MelveLor.View.Controls.TextPrompt.Show("",1000);
                            // On success, the Set toggle is run, which leaves edit mode and also
                            // saves the enabled checkbox.
                            kai_Click(Set, null);
                        }
                    }
                }, System.Windows.Threading.DispatcherPriority.Normal);
            }, System.Threading.ThreadPriority.Normal);

        }
        #endregion

        #region 开关
        private void kai_Click(object sender, RoutedEventArgs e)
        {
            // Label text containing "开始" switches to "关闭" and enables Save. Otherwise the label
            // switches back, the checkbox value is saved and Save is disabled.
            if ((sender as Z_Button).LblContent != null && (sender as Z_Button).LblContent.ToString().IndexOf("开始") >= 0)
            {
                (sender as Z_Button).LblContent = (sender as Z_Button).LblContent.ToString().Replace("开始", "关闭");
                Save.IsEnabled = true;
                
            }
            else
            {
                (sender as Z_Button).LblContent = (sender as Z_Button).LblContent.ToString().Replace("关闭", "开始");
                IsStart_Click(null, null);
                Save.IsEnabled = false;
            }
        } 
        #endregion

        #region 是否启用
        private void IsStart_Click(object sender, RoutedEventArgs e)
        {
            //保存到中心服务器
            var isok = IsStart.IsChecked.Value;
            Loading loading = new Loading();
            loading.Show();
            Selvania.Common.ThreadHelper.CreateThread(() =>
            {
                var result = Selvania.DAL.LoginService.UpdateUserConfigIsEnable(Selvania.Common.Global.Setting.Token, "WpfShortcuts", "WpfShortcuts", isok);
                Selvania.Common.DispatcherHelper.Invoke(() =>
                {
                    if (!loading.IsCancel)
                    {
                        loading.Close();
                        if (!result.IsSucc)
                        {
                            MelveLor.View.Controls.TextPrompt.Show(result.Msg, 1000);
                        }
                        else MelveLor.View.Controls.TextPrompt.Show("",  1000);
                    }
                }, System.Windows.Threading.DispatcherPriority.Normal);
            }, System.Threading.ThreadPriority.Normal);
        } 
        #endregion

    }
}
