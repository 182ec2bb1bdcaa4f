/*
 * A user control that shows one member's record across five tabbed panels. menu_Loaded fills the
 * tab strip and selects the first tab. menu_Select hides every panel and then shows the one whose
 * caption matches the tab's ToString. UserControl_Loaded fetches the member model on a worker
 * thread and then fills every panel on the dispatcher. A mouse-down on the grid removes the
 * control from the shared main grid.
 */
using System;
using System.Threading;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Threading;
using Selvania.BLL;
using Selvania.Common;
using Selvania.IBLL;
using Selvania.Model;
using MelveLor.View.Controls;


namespace MelveLor.Member
{
    /// <summary>
    /// MemberInfo.xaml 的交互逻辑
    /// </summary>
    public partial class MemberInfo : UserControl
    {

        /// <summary>
        /// This is null when the parameterless constructor is used. It is passed unchanged to the
        /// lookup and to the two panels that take an id.
        /// </summary>
        private string _memberInfoId;

        public MemberInfo()
        {
            InitializeComponent();
        }

        public MemberInfo(string memberInfoId)
        {
            InitializeComponent();
            _memberInfoId = memberInfoId;
        }

        private void menu_Loaded(object sender, RoutedEventArgs e)
        {
            var mm = new TabMenuItem("", "会员概要");
            menu.Add(mm);
            // The first tab is selected, so the summary panel is the one meant to show first.
            mm.Set_Select();
            menu.Add(new TabMenuItem("", "详细信息"));
            menu.Add(new TabMenuItem("", "消费记录"));
            menu.Add(new TabMenuItem("", "会员储值"));
            menu.Add(new TabMenuItem("", "消息记录"));
        }

        private void menu_Select(object sender, EventArgs e)
        {
            // Hiding all five panels first leaves at most one visible. A caption that matches no
            // case leaves them all hidden.
            Outline.Visibility=Visibility.Hidden;
            Details.Visibility = Visibility.Hidden;
            ExpenseCalendar.Visibility = Visibility.Hidden;
            StoredValue.Visibility = Visibility.Hidden;
            MessageList.Visibility = Visibility.Hidden;
            // Each case label must equal a caption added in menu_Loaded. If one is renamed without
            // the other, its panel can no longer be reached.
            switch (sender.ToString())
            {
                case "会员概要":
                    Outline.Visibility = Visibility.Visible;
                    break;
                case "详细信息":
                    Details.Visibility=Visibility.Visible;
                    break;
                case "消费记录":
                    ExpenseCalendar.Visibility = Visibility.Visible;
                    break;
                case "会员储值":
                    StoredValue.Visibility = Visibility.Visible;
                    break;
                case "消息记录":
                    MessageList.Visibility = Visibility.Visible;
                    break;
            }
        }

        private void Grid_MouseDown(object sender, MouseButtonEventArgs e)
        {
            PublicResources.MainGrid.Children.Remove(this);
        }

        private void UserControl_Loaded(object sender, RoutedEventArgs e)
        {
            IMemberRegisterBLL serviceIml = new MemberRegisterBLL();
            // The lookup runs off the UI thread. The panels are built inside the dispatcher
            // callback because WPF controls must be created and assigned on their own thread.
            ThreadHelper.CreateThread(() =>
            {
                var info = serviceIml.GetUserModel(_memberInfoId, "");
                DispatcherHelper.Invoke(entity =>
                {
                    Outline.Content = new Outline(entity);
                    Details.Content = new Details(entity);
                    // The calendar and message panels get the id rather than the loaded model.
                    ExpenseCalendar.Content = new ExpenseCalendar(_memberInfoId);
                    StoredValue.Content = new StoredValue(entity);
                    MessageList.Content = new MessageList(_memberInfoId);

                }, info, DispatcherPriority.Normal);
            }, ThreadPriority.Normal);
        }
    }
}
