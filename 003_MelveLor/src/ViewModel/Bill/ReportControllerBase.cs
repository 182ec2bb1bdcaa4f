/*
 * Base for reports filtered by date. Days pairs each label with a range code, and IndexOfDays
 * selects one. Setting IndexOfDays to any changed value other than -1 runs the subclass's
 * RefreshExecute. CanSearch checks the selection before a query. GetTimeRange turns the code into
 * begin and end timestamps, using BeginTime and EndTime for the custom entry. The first load
 * selects the first entry, which starts the first query.
 */
using Selvania.Common;
using MelveLor.Command;
using MelveLor.View.Controls;
using System;
using System.Collections.Generic;

namespace MelveLor.ViewModel.Bill
{
    /// <summary>
    /// 按日期（今日/昨日/本周/本月/其他）查询的报表控制器基类
    /// </summary>
    public abstract class ReportControllerBase : ViewModelBase
    {
        protected ReportControllerBase()
        {
            // The int values are range codes read by GetTimeRange and passed on to the services: 1
            // today, -1 yesterday, 7 this week, 3 this month, -2 custom.
            var list = new List<KeyValuePair<string, int>>();
            list.Add(new KeyValuePair<string, int>("今日", 1));
            list.Add(new KeyValuePair<string, int>("昨日", -1));
            list.Add(new KeyValuePair<string, int>("本周", 7));
            list.Add(new KeyValuePair<string, int>("本月", 3));
            list.Add(new KeyValuePair<string, int>("其他", -2));
            Days = list;
            // The custom range starts out from midnight today up to the moment of construction.
            BeginTime = DateTime.Now.Date;
            EndTime = DateTime.Now;
        }

        protected override void LoadedExecute(object obj)
        {
            base.LoadedExecute(obj);
            // Only the first load picks 今日; a later load keeps the user's choice.
            if (IndexOfDays == -1)
                IndexOfDays = 0;
        }

        /// <summary>
        /// 重新查询（日期下标改变时执行）
        /// </summary>
        protected abstract void RefreshExecute();

        /// <summary>
        /// 是否可以查询: 已选日期, 且"其他"的开始时间不大于结束时间
        /// </summary>
        protected bool CanSearch()
        {
            if (IndexOfDays == -1) return false;
            // Only the custom entry has a user-entered range to check; equal begin and end times
            // pass.
            if (Days[IndexOfDays].Value == -2 && BeginTime > EndTime)
            {
                TextPrompt.Show("开始时间不能大于结束时间", 1000);
                return false;
            }
            return true;
        }

        /// <summary>
        /// 按日期类型算出查询的开始、结束时间（"其他"用 BeginTime、EndTime）
        /// </summary>
        protected void GetTimeRange(int index, out DateTime begin, out DateTime end)
        {
            // Code -2, and any code not listed, keeps BeginTime and EndTime.
            begin = BeginTime;
            end = EndTime;
            var now = DateTime.Now;
            switch (index)
            {
                case 1:
                    begin = now.Date;
                    // The end is one second before the next midnight; at 14:30 the range is
                    // 00:00:00 to 23:59:59 of today.
                    end = now.AddDays(1).Date.AddSeconds(-1);
                    break;
                case -1:
                    begin = now.AddDays(-1).Date;
                    // Yesterday from 00:00:00 to 23:59:59.
                    end = now.Date.AddSeconds(-1);
                    break;
                case 7:
                    // ToWeekDay is an extension method; the range runs from the start of the
                    // Monday it returns to the last second of the Sunday it returns.
                    begin = now.ToWeekDay(DayOfWeek.Monday).Date;
                    end = now.ToWeekDay(DayOfWeek.Sunday).AddDays(1).Date.AddSeconds(-1);
                    break;
                case 3:
                    begin = now.ToMonthDay(1).Date;
                    // AddMonths(1) followed by day 1 gives the first day of next month; one second
                    // earlier is the last second of this month.
                    end = now.AddMonths(1).ToMonthDay(1).Date.AddSeconds(-1);
                    break;
            }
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
                // Set reports whether the value changed, so choosing the same index again does not
                // query again; -1 clears the selection without a query.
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
