using Selvania.Common;
using Selvania.Model;
using MelveLor.Command;
using MelveLor.View.Controls;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Windows.Input;

namespace MelveLor.ViewModel.Bill
{
    /// <summary>
    /// 菜品/商品报表（按分类统计）对应的控制器
    /// </summary>
    public sealed class GoodsReportController : ViewModelBase
    {
        public GoodsReportController()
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

        /// <summary>
        /// 查询命令
        /// </summary>
        public ICommand SearchCommand { get; private set; }

        protected override void InitCommand()
        {
            base.InitCommand();
            SearchCommand = new DelegateCommand(obj => SearchExecute());
        }

        protected override void LoadedExecute(object obj)
        {
            base.LoadedExecute(obj);
            if (IndexOfDays == -1)
                IndexOfDays = 0;
        }

        private void SearchExecute()
        {
            if (IndexOfDays == -1) return;
            var index = Days[IndexOfDays].Value;
            if (index == -2 && BeginTime > EndTime)
            {
                TextPrompt.Show("开始时间不能大于结束时间", 1000);
                return;
            }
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
            var categoryids = string.Join(",", Global.Setting.ProductCategories.Where(q => q.ParentId == 0).Select(q => q.OnlineId));
            var loading = new Loading();
            loading.Show();
            ThreadHelper.CreateThread(() =>
            {
                var result = Selvania.DAL.IntelligentService.GetProductCategoryAnalysis(Global.Setting.Token, index, begin.ToString("yyyy-MM-dd HH:mm:ss"), end.ToString("yyyy-MM-dd HH:mm:ss"), categoryids);
                DispatcherHelper.Invoke(() =>
                {
                    if (loading.IsCancel) return;
                    loading.Close();
                    if (!result.IsSucc)
                    {
                        TextPrompt.Show(result.Msg, 1000);
                        return;
                    }
                    Items = result.Data ?? new List<ProductCategoryAnalysisModel>();
                    TotalCount = Items.Sum(q => q.category_num);
                    TotalAmount = Items.Sum(q => q.category_total);
                });
            }, ThreadPriority.Normal);
        }

        #region 属性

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
                    SearchExecute();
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

        private List<ProductCategoryAnalysisModel> items = new List<ProductCategoryAnalysisModel>();
        /// <summary>
        /// 分类统计列表
        /// </summary>
        public List<ProductCategoryAnalysisModel> Items
        {
            get { return items; }
            set { Set(ref items, value); }
        }

        private decimal totalCount;
        /// <summary>
        /// 总数量
        /// </summary>
        public decimal TotalCount
        {
            get { return totalCount; }
            set { Set(ref totalCount, value); }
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

        #endregion
    }
}
