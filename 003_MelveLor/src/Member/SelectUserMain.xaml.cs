/*
 * Member picker that lists members one page at a time. Loaded and a new search go back to page 1,
 * and the pager jumps to the page it reports. Each load captures the search text and page, queries
 * on a worker thread, then rebuilds the list with one SelectUser row per member. Picking a row
 * removes this control and passes the member to getSelectMember.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using Selvania.Common;
using Selvania.IBLL;
using Selvania.Model;
using MelveLor.View.Controls;

namespace MelveLor.Member
{
    /// <summary>
    /// SelectUserMain.xaml 的交互逻辑
    /// 选择会员
    /// </summary>
    public partial class SelectUserMain : UserControl
    {
        /// <summary>
        /// Receives the member picked from the list.
        /// </summary>
        public delegate void GetSelectMember(MemberRegisterModel mrm);
        //委托事件
        public event GetSelectMember getSelectMember;

        /// <summary>
        /// Member lookup used for every page load.
        /// </summary>
        private IMemberBLL imemberBLL = new global::BLL.Member.MemberBLL();

        /// <summary>
        /// 每页行数
        /// </summary>
        private int pagesize = 10;

        /// <summary>
        /// One-based page requested by the next load.
        /// </summary>
        private int currPage = 1;

        /// <summary>
        /// Filled by the query's out parameter and given to the pager after each load.
        /// </summary>
        private int total = 0;

        public SelectUserMain()
        {
            InitializeComponent();
        }

        private void UserControl_Loaded(object sender, RoutedEventArgs e)
        {
            // When the card-reader port setting is enabled, the search box reads cards.
            if (DataHelper.GetUserConfigIsEnable("SetTardware", "SetTardware_port", false))
            {
                labSelect.IsReadCard = true;
            }
            labSelect.text.Focus();
            currPage = 1;
            load();
        }

        /// <summary>
        /// 加载会员列表
        /// </summary>
        private void load()
        {
            Loading loading = new Loading();
            loading.Show();
            // The search text and page are read on the UI thread before the worker starts, so
            // later edits don't change a query already running.
            string seckKey = labSelect.Str;
            int page = currPage;
            ThreadHelper.CreateThread(() =>
            {
                List<MemberRegisterModel> listData = null;
                try
                {
                    listData = imemberBLL.GetMemberList(null, null, null, seckKey, null, null, 0, null, 0, 0, page, pagesize, out total, "");
                }
                catch (Exception ex)
                {
                    // A failed query leaves listData null and ends up showing the not-found
                    // message.
                    AppLogger.Error(ex.Message);
                }
                finally
                {
                    DispatcherHelper.Invoke(() =>
                    {
                        loading.Close();
                        // The list is cleared before the empty check, so an empty or failed result
                        // leaves no old rows on screen.
                        list.Children.Clear();
                        if (listData == null || listData.Count == 0)
                        {
                            TextPrompt.Show("没有找到会员", 1000);
                            return;
                        }
                        paging.TotalPage = total;
                        foreach (var item in listData)
                        {
                            SelectUser su = new SelectUser(item);
                            // Each row reports a pick through its own event, which this control
                            // forwards.
                            su.getSelectMember += SelectUser_getSelectMember;
                            list.Children.Add(su);
                        }
                    }, System.Windows.Threading.DispatcherPriority.Normal);
                }
            }, System.Threading.ThreadPriority.Normal);
        }

        private void SelectUser_getSelectMember(MemberRegisterModel mrm)
        {
            // The picker is removed before the event is raised, so the listener runs with it
            // already closed.
            PublicResources.MainGrid.Children.Remove(this);
            if (getSelectMember != null)
            {
                getSelectMember(mrm);
            }
        }

        private void labSelect_SearchEvent(object sender, EventArgs e)
        {
            currPage = 1;
            load();
        }

        private void paging_Select(object sender, EventArgs e)
        {
            // The pager passes the chosen page number as the sender.
            currPage = Convert.ToInt32(sender);
            load();
        }

        private void Close_MouseDown(object sender, MouseButtonEventArgs e)
        {
            PublicResources.MainGrid.Children.Remove(this);
        }
    }
}
