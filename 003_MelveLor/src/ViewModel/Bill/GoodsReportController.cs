/*
 * Category report. Each refresh calls IntelligentService.GetProductCategoryAnalysis for the chosen
 * date range across all top-level categories, then sums the returned quantities and amounts. A
 * refresh runs when the base class sees the date index change, or through SearchCommand.
 */
using Selvania.Common;
using Selvania.Model;
using MelveLor.Command;
using MelveLor.View.Controls;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Input;

namespace MelveLor.ViewModel.Bill
{
    /// <summary>
    /// 菜品/商品报表（按分类统计）对应的控制器
    /// </summary>
    public sealed class GoodsReportController : ReportControllerBase
    {
        /// <summary>
        /// 查询命令
        /// </summary>
        public ICommand SearchCommand { get; private set; }

        protected override void InitCommand()
        {
            base.InitCommand();
            SearchCommand = new DelegateCommand(obj => RefreshExecute());
        }

        protected override void RefreshExecute()
        {
            // Stops when no date entry is chosen or a custom range is reversed.
            if (!CanSearch()) return;
            var index = Days[IndexOfDays].Value;
            DateTime begin, end;
            GetTimeRange(index, out begin, out end);
            // Only categories with ParentId 0 are sent, as a comma-separated list of OnlineIds
            // such as "12,15,20".
            var categoryids = string.Join(",", Global.Setting.ProductCategories.Where(q => q.ParentId == 0).Select(q => q.OnlineId));
            RunInBackground(() => Selvania.DAL.IntelligentService.GetProductCategoryAnalysis(Global.Setting.Token, index, begin.ToString("yyyy-MM-dd HH:mm:ss"), end.ToString("yyyy-MM-dd HH:mm:ss"), categoryids), data =>
            {
                // A null result becomes an empty list, so both sums come out as 0.
                Items = data ?? new List<ProductCategoryAnalysisModel>();
                // TotalAmount is declared in the base class and shared with the sales report.
                TotalCount = Items.Sum(q => q.category_num);
                TotalAmount = Items.Sum(q => q.category_total);
            });
        }

        #region 属性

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

        #endregion
    }
}
