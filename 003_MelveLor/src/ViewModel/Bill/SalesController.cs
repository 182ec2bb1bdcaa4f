/*
 * Paged sales report, also used as the anti-settlement report when IsAntiSettlement is set. Every
 * query goes through BeginSearch. It fetches one page of ten orders from
 * IntelligentService.GetIntelligentSalesList for the current date range and search text. On
 * success it stores the orders, totals and page count, plus the page it asked for. Refresh starts
 * again at page 1, Prev and Next move within 1..PageCount, and DetailCommand opens the bill flyout
 * with a callback that reloads the current page.
 */
using Selvania.Common;
using Selvania.Model;
using MelveLor.Command;
using MelveLor.View.Controls;
using System;
using System.Collections.Generic;
using System.Windows.Input;

namespace MelveLor.ViewModel.Bill
{
    /// <summary>
    /// 销售报表 / 反结账报表 对应的控制器
    /// </summary>
    public sealed class SalesController : ReportControllerBase
    {
        #region ICommand

        /// <summary>
        /// 刷新命令（回到第一页）
        /// </summary>
        public ICommand RefreshCommand { get; private set; }
        /// <summary>
        /// 上一页
        /// </summary>
        public ICommand PrevCommand { get; private set; }
        /// <summary>
        /// 下一页
        /// </summary>
        public ICommand NextCommand { get; private set; }
        /// <summary>
        /// 查看账单详情
        /// </summary>
        public ICommand DetailCommand { get; private set; }

        protected override void InitCommand()
        {
            base.InitCommand();
            RefreshCommand = new DelegateCommand(obj => RefreshExecute());
            PrevCommand = new DelegateCommand(obj => PrevExecute());
            NextCommand = new DelegateCommand(obj => NextExecute());
            DetailCommand = new DelegateCommand(obj => DetailExecute(obj as OrderModel));
        }

        #endregion

        #region Command Method

        protected override void RefreshExecute()
        {
            if (!CanSearch()) return;
            // A new query always starts again at page 1, since the result set may differ.
            BeginSearch(1);
        }

        private void PrevExecute()
        {
            // Keeps the page at 1 or more; PageIndex is 0 before the first result, so Prev does
            // nothing then.
            if (PageIndex <= 1) return;
            BeginSearch(PageIndex - 1);
        }

        private void NextExecute()
        {
            // Before the first result PageIndex and PageCount are both 0, so Next also does
            // nothing.
            if (PageIndex >= PageCount) return;
            BeginSearch(PageIndex + 1);
        }

        private void DetailExecute(OrderModel order)
        {
            if (order == null) return;
            // The reload keeps the current page, so page 3 stays page 3 after a reversal.
            BillFlyoutController.Instance.Show(order, IsAntiSettlement, () => BeginSearch(PageIndex));
        }

        #endregion

        #region Method

        private void BeginSearch(int pageIndex)
        {
            // The date entry is read again on each call, so paging uses whichever entry is
            // selected now.
            var index = Days[IndexOfDays].Value;
            DateTime begin, end;
            GetTimeRange(index, out begin, out end);
            // Search and IsAntiSettlement are copied into locals, so the background call uses the
            // values from when it started.
            var search = Search ?? string.Empty;
            var isAntiSettlement = IsAntiSettlement;
            RunInBackground(() => Selvania.DAL.IntelligentService.GetIntelligentSalesList(Global.Setting.Token, string.Empty, "0", index.ToString(), search, string.Empty,
                begin.ToString("yyyy-MM-dd HH:mm:ss"), end.ToString("yyyy-MM-dd HH:mm:ss"), string.Empty, page: pageIndex, pagesize: pageSize, isAntiSettlement: isAntiSettlement), data =>
            {
                Orders = data.OrderList ?? new List<OrderModel>();
                TotalAmount = data.TotalAmount;
                RowCount = data.RowCount;
                PageCount = data.PageCount;
                // PageIndex is set only on success and after the data, so a failed page request
                // keeps the old page number.
                PageIndex = pageIndex;
            });
        }

        #endregion

        #region 属性

        /// <summary>
        /// Page size sent with every request; PageCount comes back from the service.
        /// </summary>
        private const int pageSize = 10;

        /// <summary>
        /// 是否反结账报表
        /// </summary>
        public bool IsAntiSettlement { get; set; }

        private string search;
        /// <summary>
        /// 搜索（会员/单号）
        /// </summary>
        public string Search
        {
            get { return search; }
            set { Set(ref search, value); }
        }

        private List<OrderModel> orders = new List<OrderModel>();
        /// <summary>
        /// 账单列表
        /// </summary>
        public List<OrderModel> Orders
        {
            get { return orders; }
            set { Set(ref orders, value); }
        }

        private decimal rowCount;
        /// <summary>
        /// 总单数
        /// </summary>
        public decimal RowCount
        {
            get { return rowCount; }
            set { Set(ref rowCount, value); }
        }

        private int pageIndex;
        /// <summary>
        /// 当前页
        /// </summary>
        public int PageIndex
        {
            get { return pageIndex; }
            set { Set(ref pageIndex, value); }
        }

        private int pageCount;
        /// <summary>
        /// 总页数
        /// </summary>
        public int PageCount
        {
            get { return pageCount; }
            set { Set(ref pageCount, value); }
        }

        #endregion
    }
}
