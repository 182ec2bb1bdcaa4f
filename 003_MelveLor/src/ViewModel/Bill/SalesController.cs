using Selvania.Common;
using Selvania.Model;
using MelveLor.Command;
using MelveLor.View.Controls;
using System;
using System.Collections.Generic;
using System.Threading;
using System.Windows.Input;

namespace MelveLor.ViewModel.Bill
{
    /// <summary>
    /// 销售报表 / 反结账报表 对应的控制器
    /// </summary>
    public sealed class SalesController : ViewModelBase
    {
        public SalesController()
        {
            var list = new List<KeyValuePair<string, int>>();
            list.Add(new KeyValuePair<string, int>("今日", 1));
            list.Add(new KeyValuePair<string, int>("昨日", -1));
            list.Add(new KeyValuePair<string, int>("本周", 7));
            list.Add(new KeyValuePair<string, int>("本月", 3));
            list.Add(new KeyValuePair<string, int>("其他", -2));
            Days = list;
            BeginTime = DateTime.Now.Date;
            EndTime = DateTime.Now;
        }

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

        protected override void LoadedExecute(object obj)
        {
            base.LoadedExecute(obj);
            if (IndexOfDays == -1)
                IndexOfDays = 0;
        }

        #endregion

        #region Command Method

        private void RefreshExecute()
        {
            if (IndexOfDays == -1) return;
            if (Days[IndexOfDays].Value == -2 && BeginTime > EndTime)
            {
                TextPrompt.Show("开始时间不能大于结束时间", 1000);
                return;
            }
            BeginSearch(1);
        }

        private void PrevExecute()
        {
            if (PageIndex <= 1) return;
            BeginSearch(PageIndex - 1);
        }

        private void NextExecute()
        {
            if (PageIndex >= PageCount) return;
            BeginSearch(PageIndex + 1);
        }

        private void DetailExecute(OrderModel order)
        {
            if (order == null) return;
            BillFlyoutController.Instance.Show(order, IsAntiSettlement, () => BeginSearch(PageIndex));
        }

        #endregion

        #region Method

        private void BeginSearch(int pageIndex)
        {
            var index = Days[IndexOfDays].Value;
            var begin = BeginTime;
            var end = EndTime;
            var now = DateTime.Now;
            switch (index)
            {
                case 1:
                    begin = now.Date;
                    end = now.AddDays(1).Date.AddSeconds(-1);
                    break;
                case -1:
                    begin = now.AddDays(-1).Date;
                    end = now.Date.AddSeconds(-1);
                    break;
                case 7:
                    begin = now.ToWeekDay(DayOfWeek.Monday).Date;
                    end = now.ToWeekDay(DayOfWeek.Sunday).AddDays(1).Date.AddSeconds(-1);
                    break;
                case 3:
                    begin = now.ToMonthDay(1).Date;
                    end = now.AddMonths(1).ToMonthDay(1).Date.AddSeconds(-1);
                    break;
            }
            var search = Search ?? string.Empty;
            var isAntiSettlement = IsAntiSettlement;
            var loading = new Loading();
            loading.Show();
            ThreadHelper.CreateThread(() =>
            {
                var result = Selvania.DAL.IntelligentService.GetIntelligentSalesList(Global.Setting.Token, string.Empty, "0", index.ToString(), search, string.Empty,
                    begin.ToString("yyyy-MM-dd HH:mm:ss"), end.ToString("yyyy-MM-dd HH:mm:ss"), string.Empty, page: pageIndex, pagesize: pageSize, isAntiSettlement: isAntiSettlement);
                DispatcherHelper.Invoke(() =>
                {
                    if (loading.IsCancel) return;
                    loading.Close();
                    if (!result.IsSucc)
                    {
                        TextPrompt.Show(result.Msg, 1000);
                        return;
                    }
                    Orders = result.Data.OrderList ?? new List<OrderModel>();
                    TotalAmount = result.Data.TotalAmount;
                    RowCount = result.Data.RowCount;
                    PageCount = result.Data.PageCount;
                    PageIndex = pageIndex;
                });
            }, ThreadPriority.Normal);
        }

        #endregion

        #region 属性

        private const int pageSize = 10;

        /// <summary>
        /// 是否反结账报表
        /// </summary>
        public bool IsAntiSettlement { get; set; }

        private List<KeyValuePair<string, int>> days;
        /// <summary>
        /// 日期列表
        /// </summary>
        public List<KeyValuePair<string, int>> Days
        {
            get { return days; }
            set { Set(ref days, value); }
        }

        private int indexOfDays = -1;
        /// <summary>
        /// 日期下标
        /// </summary>
        public int IndexOfDays
        {
            get { return indexOfDays; }
            set
            {
                if (Set(ref indexOfDays, value) && value != -1)
                    RefreshExecute();
            }
        }

        private DateTime beginTime;
        /// <summary>
        /// 开始时间
        /// </summary>
        public DateTime BeginTime
        {
            get { return beginTime; }
            set { Set(ref beginTime, value); }
        }

        private DateTime endTime;
        /// <summary>
        /// 结束时间
        /// </summary>
        public DateTime EndTime
        {
            get { return endTime; }
            set { Set(ref endTime, value); }
        }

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

        private decimal totalAmount;
        /// <summary>
        /// 总金额
        /// </summary>
        public decimal TotalAmount
        {
            get { return totalAmount; }
            set { Set(ref totalAmount, value); }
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
