/*
 * Feeds the orders page with two lists that are paged separately: takeaway/online orders ("App")
 * and in-shop orders ("Shop"), 20 per page. Every paging command takes the string key "App" or
 * "Shop". Load checks the requested page against that list's total, then calls LoadApp or
 * LoadShop. Those methods query the service in the background and, on completion, store the rows,
 * the total and the page index together. Both lists load page 1 when the view is loaded. Changing
 * the status filter reloads the App list, and opening an order gives the flyout a callback that
 * reloads the current page.
 */
using Selvania.Common;
using Selvania.DAL;
using Selvania.Model;
using MelveLor.Command;
using MelveLor.View.Controls;
using System;
using System.Collections.Generic;
using System.Windows.Input;

namespace MelveLor.ViewModel.Order
{
    /// <summary>
    /// 订单页（外卖/线上订单 与 店内订单）对应的控制器
    /// </summary>
    public sealed class OrderMainController : ViewModelBase
    {
        /// <summary>
        /// This page size is sent with every query, and Load uses it to work out whether a
        /// requested page exists.
        /// </summary>
        private const int pageSize = 20;

        public OrderMainController()
        {
            // IndexOfStatus is a position in this list, so index 0 selects NoQuery. Reordering the
            // entries changes which status each index selects.
            var list = new List<KeyValuePair<string, EnumMeiTuanStatus>>();
            list.Add(new KeyValuePair<string, EnumMeiTuanStatus>("全部", EnumMeiTuanStatus.NoQuery));
            list.Add(new KeyValuePair<string, EnumMeiTuanStatus>("待确认", EnumMeiTuanStatus.UserSubmitted));
            list.Add(new KeyValuePair<string, EnumMeiTuanStatus>("已确认", EnumMeiTuanStatus.Confirmed));
            list.Add(new KeyValuePair<string, EnumMeiTuanStatus>("已配送", EnumMeiTuanStatus.AlreadyDelivered));
            list.Add(new KeyValuePair<string, EnumMeiTuanStatus>("已完成", EnumMeiTuanStatus.Completed));
            list.Add(new KeyValuePair<string, EnumMeiTuanStatus>("已取消", EnumMeiTuanStatus.Canceled));
            list.Add(new KeyValuePair<string, EnumMeiTuanStatus>("退款", EnumMeiTuanStatus.Refund));
            StatusList = list;
        }

        #region ICommand

        /// <summary>
        /// 刷新（参数 "App" 或 "Shop"）
        /// </summary>
        public ICommand RefreshCommand { get; private set; }
        /// <summary>
        /// 上一页（参数 "App" 或 "Shop"）
        /// </summary>
        public ICommand PrevCommand { get; private set; }
        /// <summary>
        /// 下一页（参数 "App" 或 "Shop"）
        /// </summary>
        public ICommand NextCommand { get; private set; }
        /// <summary>
        /// 打开外卖/线上订单
        /// </summary>
        public ICommand OpenAppCommand { get; private set; }
        /// <summary>
        /// 打开店内订单
        /// </summary>
        public ICommand OpenShopCommand { get; private set; }

        protected override void InitCommand()
        {
            base.InitCommand();
            // Refresh goes back to page 1 and reruns the query with the current search text.
            // Search text is read only when a load happens, because setting it triggers nothing.
            RefreshCommand = new DelegateCommand(obj => Load(obj as string, 1));
            // Prev and Next count from the page last stored for that list. For example, from page
            // 3 Prev asks for page 2, and from page 1 Prev asks for page 0, which Load rejects.
            PrevCommand = new DelegateCommand(obj => Load(obj as string, PageIndexOf(obj as string) - 1));
            NextCommand = new DelegateCommand(obj => Load(obj as string, PageIndexOf(obj as string) + 1));
            OpenAppCommand = new DelegateCommand(obj =>
            {
                var order = obj as OrderListExtendModel;
                // The callback reads PageIndexOfApp when it runs, not when the order was opened.
                if (order != null) OrderFlyoutController.Instance.ShowApp(order, () => Load("App", PageIndexOfApp));
            });
            OpenShopCommand = new DelegateCommand(obj =>
            {
                var order = obj as without_list;
                if (order != null) OrderFlyoutController.Instance.ShowShop(order, () => Load("Shop", PageIndexOfShop));
            });
        }

        protected override void LoadedExecute(object obj)
        {
            base.LoadedExecute(obj);
            // Both lists are requested at once, each in its own background call without a loading
            // dialog.
            Load("App", 1);
            Load("Shop", 1);
        }

        #endregion

        #region Method

        private int PageIndexOf(string key)
        {
            // Any key other than "Shop", null included, is treated as App, which matches the
            // branch taken in Load.
            return key == "Shop" ? PageIndexOfShop : PageIndexOfApp;
        }

        private void Load(string key, int pageIndex)
        {
            // Pages below 1 are ignored, so Prev on the first page does nothing.
            if (pageIndex < 1) return;
            if (key == "Shop")
            {
                // A page after the first loads only if it starts before the total. With 45 orders,
                // page 3 starts at row 40, which is below 45, so it loads; page 4 would start at
                // row 60, which is not, so it is skipped. Page 1 is never blocked, so an empty
                // list or a total of 0 can still be refreshed.
                if (pageIndex > 1 && (pageIndex - 1) * pageSize >= TotalOfShop) return;
                LoadShop(pageIndex);
            }
            else
            {
                // This is the same bounds check, made against the App total.
                if (pageIndex > 1 && (pageIndex - 1) * pageSize >= TotalOfApp) return;
                LoadApp(pageIndex);
            }
        }

        /// <summary>
        /// 加载外卖/线上订单
        /// </summary>
        private void LoadApp(int pageIndex)
        {
            // The date range runs from midnight today to now, and queryDayType is UnQueryDate. A
            // null search becomes an empty string, and a negative IndexOfStatus falls back to
            // NoQuery.
            var query = new QueryTakeOutFoodInfoModel
            {
                pageIndex = pageIndex,
                pageSize = pageSize,
                seachStr = SearchOfApp ?? string.Empty,
                queryDayType = EnumQueryDayTypeModel.UnQueryDate,
                beginDate = DateTime.Now.Date,
                endDate = DateTime.Now,
                MeiTuanStatus = IndexOfStatus >= 0 ? StatusList[IndexOfStatus].Value : EnumMeiTuanStatus.NoQuery,
            };
            // The page index is stored only here, together with the rows and the total, so Prev
            // and Next always count from the page whose data is on screen.
            RunInBackground(() => OrderService.GetTakeOutFoodOrderPageListByUserId(Global.Setting.Token, query), data =>
            {
                AppOrders = data.Item1;
                TotalOfApp = data.Item2;
                PageIndexOfApp = pageIndex;
            }, showLoading: false);
        }

        /// <summary>
        /// 加载店内订单
        /// </summary>
        private void LoadShop(int pageIndex)
        {
            // Every distribution and payment filter stays at NoQuery; only the page and the search
            // text vary between requests.
            var query = new CateringOnlineQueryModel
            {
                pageIndex = pageIndex,
                pageSize = pageSize,
                seachStr = SearchOfShop ?? string.Empty,
                queryDayType = EnumQueryDayTypeModel.UnQueryDate,
                beginDate = DateTime.Now.Date,
                endDate = DateTime.Now,
                DistributionStatus = EnumDistributionStatus.NoQuery,
                DistributionType = EnumDistributionType.NoQuery,
                OnlinePayType = EnumOnlinePayType.NoQuery,
                OnlinePaymentStatus = EnumOnlinePaymentStatus.NoQuery,
            };
            // This mirrors LoadApp: the rows, the total and the page index are stored together.
            RunInBackground(() => OrderService.GetCateringOnlineOrderPageListByUserId(Global.Setting.Token, query), data =>
            {
                ShopOrders = data.Item1;
                TotalOfShop = data.Item2;
                PageIndexOfShop = pageIndex;
            }, showLoading: false);
        }

        #endregion

        #region 属性

        /// <summary>
        /// 外卖订单状态列表
        /// </summary>
        public List<KeyValuePair<string, EnumMeiTuanStatus>> StatusList { get; private set; }

        private int indexOfStatus;
        /// <summary>
        /// 外卖订单状态下标
        /// </summary>
        public int IndexOfStatus
        {
            get { return indexOfStatus; }
            // A change of status filter reloads App from page 1. Setting the same index again does
            // nothing, because Load runs only when Set returns true.
            set { if (Set(ref indexOfStatus, value)) Load("App", 1); }
        }

        private string searchOfApp;
        /// <summary>
        /// 外卖订单搜索
        /// </summary>
        public string SearchOfApp
        {
            get { return searchOfApp; }
            set { Set(ref searchOfApp, value); }
        }

        private string searchOfShop;
        /// <summary>
        /// 店内订单搜索
        /// </summary>
        public string SearchOfShop
        {
            get { return searchOfShop; }
            set { Set(ref searchOfShop, value); }
        }

        private List<OrderListExtendModel> appOrders = new List<OrderListExtendModel>();
        /// <summary>
        /// 外卖/线上订单
        /// </summary>
        public List<OrderListExtendModel> AppOrders
        {
            get { return appOrders; }
            set { Set(ref appOrders, value); }
        }

        private List<without_list> shopOrders = new List<without_list>();
        /// <summary>
        /// 店内订单
        /// </summary>
        public List<without_list> ShopOrders
        {
            get { return shopOrders; }
            set { Set(ref shopOrders, value); }
        }

        /// <summary>
        /// Starting at 1 lets Prev and Next work out a page before the first load has finished.
        /// </summary>
        private int pageIndexOfApp = 1;
        /// <summary>
        /// 外卖订单当前页
        /// </summary>
        public int PageIndexOfApp
        {
            get { return pageIndexOfApp; }
            set { Set(ref pageIndexOfApp, value); }
        }

        private int totalOfApp;
        /// <summary>
        /// 外卖订单总数
        /// </summary>
        public int TotalOfApp
        {
            get { return totalOfApp; }
            set { Set(ref totalOfApp, value); }
        }

        private int pageIndexOfShop = 1;
        /// <summary>
        /// 店内订单当前页
        /// </summary>
        public int PageIndexOfShop
        {
            get { return pageIndexOfShop; }
            set { Set(ref pageIndexOfShop, value); }
        }

        private int totalOfShop;
        /// <summary>
        /// 店内订单总数
        /// </summary>
        public int TotalOfShop
        {
            get { return totalOfShop; }
            set { Set(ref totalOfShop, value); }
        }

        #endregion
    }
}
