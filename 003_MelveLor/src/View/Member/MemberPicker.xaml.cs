/*
 * Lets the user pick a member from a paged, searchable list fetched through
 * MemberService.GetMemberList. BeginRefresh empties the accumulated rows and starts again from
 * page 1. BeginLoadMore fetches the page that follows the rows already held. Both methods add
 * their rows to allMembers and then pass the result to Completed through the dispatcher. Completed
 * either shows the error message or publishes a copy of allMembers as Controller.Members. Search
 * restarts the list, and the fetches use Controller.Search as the filter.
 */
using Selvania.Common;
using Selvania.DAL;
using Selvania.Model;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;

namespace MelveLor.View.Member
{
    /// <summary>
    /// MemberPicker.xaml 的交互逻辑
    /// </summary>
    public partial class MemberPicker : UserControl
    {
        public MemberPicker()
        {
            InitializeComponent();
            // Controller is kept so the fetch code can read Search and publish Members.
            this.DataContext = Controller = new ViewModel.Member.MemberPickerController(this);
            Loaded += OnLoaded;
            dr.Refresh = BeginRefresh;
            dr.LoadMore = BeginLoadMore;
        }

        public void Show()
        {
            PublicResources.MainGrid.Children.Add(this);
        }
        public void Close()
        {
            PublicResources.MainGrid.Children.Remove(this);
        }

        public Action<MemberRegisterModel> Picked { get; set; }
        /// <summary>
        /// 相应的控制器
        /// </summary>
        public ViewModel.Member.MemberPickerController Controller { get; }
        private void OnLoaded(object sender, RoutedEventArgs e)
        {
            // Unsubscribing right away means a later Loaded, for example after re-adding the
            // control to MainGrid, does not fetch again.
            Loaded -= OnLoaded;
            dr.BeginRefresh();
        }

        /// <summary>
        /// Rows requested per call, and the divisor used by PageIndex.
        /// </summary>
        private int pageSize = 30;
        List<MemberRegisterModel> allMembers = new List<MemberRegisterModel>();
        private ResultInfo<Tuple<int, bool>> BeginRefresh()
        {
            var resultInfo = new ResultInfo<Tuple<int, bool>>();
            try
            {
                // An empty list makes PageIndex 1, so a refresh always starts at the first page.
                allMembers = new List<MemberRegisterModel>();
                int total = 0;
                int pageIndex = 0;
                int count = 0;
                bool isLastPage = false;
                do
                {
                    var _pageIndex = PageIndex;
                    var membersInfo = MemberService.GetMemberList(Global.Setting.Token, _pageIndex, pageSize
                        , Controller.Search, null);
                    if (membersInfo.IsSucc == false)
                    {
                        resultInfo.Msg = membersInfo.Msg;
                        return resultInfo;
                    }

                    total = membersInfo.Data.Item1;
                    pageIndex = _pageIndex;
                    count += membersInfo.Data.Item2.Count;
                    // isLastPage is true when the page came back full. The loop repeats only while
                    // that is true and fewer than pageSize rows have been gathered in this call.
                    isLastPage = (membersInfo.Data.Item2.Count == pageSize);
                    allMembers.AddRange(membersInfo.Data.Item2);
                } while (isLastPage && count < pageSize);

                // Item1 is the rows fetched by this call. Item2 is true when the page end reaches
                // or passes the total, pageSize times the server's page count, e.g. page 2 of 30
                // with a total of 60, or page 1 when no member matches.
                resultInfo.Data = new Tuple<int, bool>(count, pageIndex * pageSize >= total);
                resultInfo.IsSucc = true;
                return resultInfo;
            }
            finally
            {
                // finally runs on every exit, including the early return on failure and any
                // exception, so Completed always receives resultInfo as it stands.
                DispatcherHelper.Invoke(() => { Completed(resultInfo); }, System.Windows.Threading.DispatcherPriority.Normal);
            }
        }
        private ResultInfo<Tuple<int, bool>> BeginLoadMore()
        {
            // Same steps as BeginRefresh, but allMembers is kept, so PageIndex continues from the
            // rows already loaded.
            var resultInfo = new ResultInfo<Tuple<int, bool>>();
            try
            {
                int total = 0;
                int pageIndex = 0;
                int count = 0;
                bool isLastPage = false;
                do
                {
                    var _pageIndex = PageIndex;
                    var membersInfo = MemberService.GetMemberList(Global.Setting.Token, _pageIndex, pageSize
                        , Controller.Search, null);
                    if (membersInfo.IsSucc == false)
                    {
                        resultInfo.Msg = membersInfo.Msg;
                        return resultInfo;
                    }

                    total = membersInfo.Data.Item1;
                    pageIndex = _pageIndex;
                    count += membersInfo.Data.Item2.Count;
                    isLastPage = (membersInfo.Data.Item2.Count == pageSize);
                    allMembers.AddRange(membersInfo.Data.Item2);
                } while (isLastPage && count < pageSize);

                resultInfo.Data = new Tuple<int, bool>(count, pageIndex * pageSize >= total);
                resultInfo.IsSucc = true;
                return resultInfo;
            }
            finally
            {
                DispatcherHelper.Invoke(() => { Completed(resultInfo); }, System.Windows.Threading.DispatcherPriority.Normal);
            }
        }
        void Completed(ResultInfo<Tuple<int, bool>> result)
        {
            if (result.IsSucc == false)
            {
                View.Controls.TextPrompt.Show(result.Msg, 1000);
            }
            else
            {
                // ToList gives the controller a new list, so later additions to allMembers do not
                // change the list it already holds.
                Controller.Members = allMembers.ToList();
            }
        }

        public void Search()
        {
            // Clears the loaded rows through dr.BeginRefresh, the same call OnLoaded makes, and
            // picks up the current Controller.Search.
            dr.BeginRefresh();
        }

        /// <summary>
        /// One-based page after the rows held, computed as ceil((Count+1)/pageSize). With 0 rows it
        /// is 1 and with 30 rows it is 2. With 45 rows it is still 2, so a partly loaded page is
        /// requested again.
        /// </summary>
        private int PageIndex => (int)Math.Ceiling((allMembers.Count + 1) / (double)pageSize);
    }
}
