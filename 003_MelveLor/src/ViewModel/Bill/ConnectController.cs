/*
 * Backs a shift-handover summary screen. The user picks a preset period or a custom range; a
 * worker thread then fetches sales and product analysis from IntelligentService, totals them into
 * a ConnectTemplateData and builds a PageInfo template that is shown as a FlowDocument and can be
 * printed. Searches are queued through BeginSearch, which runs Run when the dispatcher is idle.
 * Run shows a Loading window and passes it to ThreadStart on a worker thread, and ThreadStart
 * posts the result back to the UI thread. The pageInfo field is set by the worker and read by
 * PrintExecute, while ExitExecute reports the handover, starts another process and ends this one.
 */
using Selvania.Common;
using Selvania.Model;
using MelveLor.Print;
using MelveLor.View.Controls;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Windows.Documents;
using System.Windows.Input;
using System.Windows.Threading;

namespace MelveLor.ViewModel.Bill
{
    public sealed class ConnectController : Command.ViewModelBase
    {
        public ConnectController()
        {
            // Each entry pairs a label with a code that the switch in ThreadStart turns into a
            // date range. The codes are not day counts, since the month option is 3. The custom
            // option's -2 matches no case, so the user-entered BeginTime and EndTime are used.
            // LoadedExecute relies on the list order: index 0 is the first entry and index 4 the
            // custom one.
            var list = new List<KeyValuePair<string, int>>();
            list.Add(new KeyValuePair<string, int>("今日", 1));
            list.Add(new KeyValuePair<string, int>("昨日", -1));
            list.Add(new KeyValuePair<string, int>("本周", 7));
            list.Add(new KeyValuePair<string, int>("本月", 3));
            list.Add(new KeyValuePair<string, int>("其他", -2));
            Days = list;
            // The default custom range runs from the user's last login time to now, and this is
            // the range a handover uses when LoadedExecute selects the custom entry.
            BeginTime = Global.Setting.UserInfo.sv_ul_lastlogintime;
            EndTime = DateTime.Now;
        }

        public ICommand SearchCommand { get; private set; }
        public ICommand PrintCommand { get; private set; }
        public ICommand ExitCommand { get; private set; }

        /// <summary>
        /// Each command wraps a private handler and ignores the argument the view passes.
        /// </summary>
        protected override void InitCommand()
        {
            base.InitCommand();
            SearchCommand = new Command.DelegateCommand(obj => SearchExecute());
            PrintCommand = new Command.DelegateCommand(obj => PrintExecute());
            ExitCommand = new Command.DelegateCommand(obj => ExitExecute());
        }

        /// <summary>
        /// Moving IndexOfDays off its initial -1 runs OnIndexOfDaysChanged when Set reports a
        /// change, and the explicit BeginSearch queues a search as well. In handover mode index 4
        /// selects the custom range; otherwise index 0 is used.
        /// </summary>
        protected override void LoadedExecute(object obj)
        {
            base.LoadedExecute(obj);
            IndexOfDays = IsConnect ? 4 : 0;
            BeginSearch();
        }

        private void SearchExecute()
        {
            // Only the custom range is checked, because preset codes replace begin and end in
            // ThreadStart. A custom start later than its end shows a prompt, and no search runs.
            var index = Days[IndexOfDays].Value;
            if (index == -2 && BeginTime > EndTime)
            {
                TextPrompt.Show("", 1000);
                return;
            }
            BeginSearch();
        }

        private void PrintExecute()
        {
            // Only ThreadStart sets pageInfo, so printing before any search has built a template
            // shows a prompt instead. Otherwise this prints the template from the latest search
            // that reached ToConnectTemplete.
            if (pageInfo == null)
            {
                TextPrompt.Show("", 1000);
                return;
            }
            PrintEn.Print(pageInfo, PrinterTemplateType.交接班小票, null);
        }

        private void ExitExecute()
        {
            // The service call runs on a worker thread so the Loading window stays responsive;
            // anything that touches the UI is marshalled back through DispatcherHelper.Invoke.
            var loginIng = new Loading();
            loginIng.Show();
            ThreadHelper.CreateThread(() =>
            {
                var saleid = Global.Setting.Salesclerk.SalesclerkId ?? string.Empty;
                // Reports the handover for the current salesclerk, or an empty id when none is
                // set. It uses the BeginTime and EndTime properties as they stand, not the range a
                // preset computed in ThreadStart.
                var res = Selvania.DAL.IntelligentService.SuccessionAndExit(Global.Setting.Token, saleid, BeginTime.ToString("yyyy-MM-dd HH:mm:ss"), EndTime.ToString("yyyy-MM-dd HH:mm:ss"));
                DispatcherHelper.Invoke(() =>
                {
                    loginIng.Close();
                    if (!res.succeed)
                    {
                        TextPrompt.Show(res.errmsg?.ToString());
                        return;
                    }

                    // Environment.Exit runs only after the service accepted the handover and
                    // StartApp reported success. If either fails, a prompt is shown and this app
                    // keeps running.
                    if (!ProcessHelper.StartApp(null))
                    {
                        TextPrompt.Show("", 1000);
                        return;
                    }
                    Environment.Exit(0);
                });
            });
        }

        #region 属性

        private List<KeyValuePair<string, int>> days;
        /// <summary>
        /// 日期列表
        /// </summary>
        public List<KeyValuePair<string, int>> Days
        {
            get { return days; }
            set { Set(ref days, value, q => q.Days); }
        }

        /// <summary>
        /// Starts at -1 so the first real assignment counts as a change; -1 is also the value for
        /// which OnIndexOfDaysChanged skips searching.
        /// </summary>
        private int indexOfDays = -1;
        /// <summary>
        /// 日期下标
        /// </summary>
        public int IndexOfDays
        {
            get { return indexOfDays; }
            set
            {
                // Set's result gates the callback, so a search is queued only when Set reports
                // that the index changed.
                if (Set(ref indexOfDays, value, q => q.IndexOfDays))
                    OnIndexOfDaysChanged(value);
            }
        }

        /// <summary>
        /// 是否交接班
        /// </summary>
        public bool IsConnect { get; set; }

        private void OnIndexOfDaysChanged(int value)
        {
            if (value != -1)
                BeginSearch();
        }

        private DateTime beginTime;
        /// <summary>
        /// 开始时间
        /// </summary>
        public DateTime BeginTime
        {
            get { return beginTime; }
            set { Set(ref beginTime, value, q => q.BeginTime); }
        }

        private DateTime endTime;
        /// <summary>
        /// 结束时间
        /// </summary>
        public DateTime EndTime
        {
            get { return endTime; }
            set { Set(ref endTime, value, q => q.EndTime); }
        }

        private FlowDocument document;
        /// <summary>
        /// 小票文件
        /// </summary>
        public FlowDocument Document
        {
            get { return document; }
            set { Set(ref document, value, q => q.Document); }
        }

        /// <summary>
        /// templateData is written on the UI thread after a successful search. pageInfo is written
        /// on the worker thread inside ThreadStart before success is reported, and it becomes null
        /// when template building fails.
        /// </summary>
        private ConnectTemplateData templateData;
        private PageInfo pageInfo;

        #endregion

        private void BeginSearch()
        {
            // The task name includes this instance's hash code, so it differs between controller
            // instances.
            DispatcherHelper.RunInSystemIdle(new DelegateInfo { Name = "获取交接班数据" + GetHashCode(), Task = new Action(Run) });
        }

        private void Run()
        {
            var loading = new Loading();
            loading.Show();
            // The Loading window is created on the UI thread and handed to ThreadStart, so the
            // worker can check IsCancel and the finally block can close it.
            ThreadHelper.CreateThread<Loading>(ThreadStart, loading, ThreadPriority.Normal);
        }

        private void ThreadStart(Loading loading)
        {
            var result = new ResultInfo<ConnectTemplateData>();
            try
            {
                // The selection and the range are read once at the start, so this run keeps one
                // range. Preset codes overwrite begin and end, while -2 or any other unmatched
                // code keeps the user's range.
                var index = Days[IndexOfDays].Value;
                var begin = BeginTime;
                var end = EndTime;
                var now = DateTime.Now;
                switch (index)
                {
                    // Example at 14:30: begin is today at 00:00:00 and end is today at 23:59:59,
                    // one second before the next midnight.
                    case 1:
                        begin = now.Date;
                        end = now.AddDays(1).Date.AddSeconds(-1);
                        break;
                    // Example at 14:30: begin is yesterday at 00:00:00 and end is yesterday at
                    // 23:59:59.
                    case -1:
                        begin = now.AddDays(-1).Date;
                        end = now.Date.AddSeconds(-1);
                        break;
                    // The range starts on the date ToWeekDay gives for Monday and ends one second
                    // before the midnight that follows the date it gives for Sunday.
                    case 7:
                        begin = now.ToWeekDay(DayOfWeek.Monday).Date;
                        end = now.ToWeekDay(DayOfWeek.Sunday).AddDays(1).Date.AddSeconds(-1);
                        break;
                    // The range starts on the date ToMonthDay(1) gives for now and ends one second
                    // before the date it gives for one month later.
                    case 3:
                        begin = now.ToMonthDay(1).Date;
                        end = now.AddMonths(1).ToMonthDay(1).Date.AddSeconds(-1);
                        break;
                    case 0:
                    case 2:
                        break;
                }
                var saleid = Global.Setting.Salesclerk.SalesclerkId ?? string.Empty;
                // The preset code is sent along with the formatted range. On failure the service
                // message is stored and the method returns, and the finally block still reports it
                // on the UI thread.
                var analysis = Selvania.DAL.IntelligentService.GetToolDian(Global.Setting.Token, saleid, begin.ToString("yyyy-MM-dd HH:mm:ss"), end.ToString("yyyy-MM-dd HH:mm:ss"), index);
                if (!analysis.IsSucc)
                {
                    result.Msg = analysis.Msg;
                    return;
                }

                // Cancellation is checked between the network calls so a cancelled Loading skips
                // the rest; the finally block then returns without closing it or prompting.
                if (loading.IsCancel) return;
                var phpAnalysis = analysis.Data;
                // Requested with a fixed first argument of 4 and the same range; the returned
                // values are deserialized with Json.NET into ProductAnalysisModel.
                var res_products = Selvania.DAL.IntelligentService.GetProductAnalysis(Global.Setting.Token, 4, begin.ToString("yyyy-MM-dd HH:mm:ss"), end.ToString("yyyy-MM-dd HH:mm:ss"));
                if (!res_products.succeed)
                {
                    result.Msg = res_products.errmsg?.ToString();
                    return;
                }

                if (loading.IsCancel) return;
                ProductAnalysisModel productAnalysis = JsonConvert.DeserializeObject<ProductAnalysisModel>(res_products.values.ToString());
                var data = new ConnectTemplateData();

                #region 按支付方式统计的金额

                // Most fixed payment labels sum two analysis fields, and two labels take a single
                // field. Every fixed label is present before custom payments are merged.
                data.AmountByPaymentMethod.Add("现金", phpAnalysis.xreceivable + phpAnalysis.sxreceivable);
                data.AmountByPaymentMethod.Add("支付宝", phpAnalysis.szreceivable + phpAnalysis.zreceivable);
                data.AmountByPaymentMethod.Add("支付宝记账", phpAnalysis.zjzreceivable + phpAnalysis.szjzreceivable);
                data.AmountByPaymentMethod.Add("微信", phpAnalysis.wreceivable + phpAnalysis.swreceivable);
                data.AmountByPaymentMethod.Add("微信记账", phpAnalysis.wjzreceivable + phpAnalysis.swjzreceivable);
                data.AmountByPaymentMethod.Add("储值卡", phpAnalysis.creceivable);
                data.AmountByPaymentMethod.Add("美团", phpAnalysis.mreceivable + phpAnalysis.smreceivable);
                data.AmountByPaymentMethod.Add("口碑", phpAnalysis.kreceivable + phpAnalysis.skreceivable);
                data.AmountByPaymentMethod.Add("闪惠", phpAnalysis.sreceivable + phpAnalysis.ssreceivable);
                data.AmountByPaymentMethod.Add("赊账", phpAnalysis.sszreceivable);

                if (phpAnalysis.FreeSalesCustormPayment != null)
                {
                    // Custom payments from both lists are merged by name: a new name is added, and
                    // an existing one, including a fixed label, has the amount added to it.
                    foreach (var item in phpAnalysis.FreeSalesCustormPayment)
                    {
                        if (!data.AmountByPaymentMethod.ContainsKey(item.Payment))
                            data.AmountByPaymentMethod.Add(item.Payment, item.Amount);
                        else
                            data.AmountByPaymentMethod[item.Payment] += item.Amount;
                    }
                }

                if (phpAnalysis.MemberSalesCustormPayment != null)
                {
                    foreach (var item in phpAnalysis.MemberSalesCustormPayment)
                    {
                        if (!data.AmountByPaymentMethod.ContainsKey(item.Payment))
                            data.AmountByPaymentMethod.Add(item.Payment, item.Amount);
                        else
                            data.AmountByPaymentMethod[item.Payment] += item.Amount;
                    }
                }
                // Only positive totals survive, so a method at zero or net negative drops out of
                // both the list and the total. For example, cash 50, another fixed method 0 and a
                // custom 20 leave two entries and a total of 70.
                data.AmountByPaymentMethod = data.AmountByPaymentMethod.Where(q => q.Value > decimal.Zero).ToDictionary(q => q.Key, q => q.Value);
                data.TotalOfAmountByPaymentMethod = data.AmountByPaymentMethod.Sum(q => q.Value);

                #endregion

                #region 退款统计

                if (phpAnalysis.BulkguestRefund_list != null)
                {
                    foreach (var item in phpAnalysis.BulkguestRefund_list)
                    {
                        // Non-positive refund items are skipped one by one, so no filter is needed
                        // after merging.
                        if (item.Amount <= decimal.Zero) continue;
                        if (!data.AmountByRefund.ContainsKey(item.Payment))
                            data.AmountByRefund.Add(item.Payment, item.Amount);
                        else
                            data.AmountByRefund[item.Payment] += item.Amount;
                    }
                }

                if (phpAnalysis.Memberfund != null)
                {
                    foreach (var item in phpAnalysis.Memberfund)
                    {
                        if (item.Amount <= decimal.Zero) continue;
                        if (!data.AmountByRefund.ContainsKey(item.Payment))
                            data.AmountByRefund.Add(item.Payment, item.Amount);
                        else
                            data.AmountByRefund[item.Payment] += item.Amount;
                    }
                }
                data.TotalOfAmountByRefund = data.AmountByRefund.Sum(q => q.Value);
                #endregion

                #region 充值统计

                // Each recharge entry is a tuple of count and amount, and the cast truncates the
                // count field to an int.
                data.AmountByRecharge.Add("现金", new Tuple<int, decimal>((int)phpAnalysis.qxmoney, phpAnalysis.xmoney));
                data.AmountByRecharge.Add("微信", new Tuple<int, decimal>((int)phpAnalysis.qwxmoney, phpAnalysis.wmoney));
                data.AmountByRecharge.Add("支付宝", new Tuple<int, decimal>((int)phpAnalysis.qzmoney, phpAnalysis.zmoney));
                data.AmountByRecharge.Add("微信记账", new Tuple<int, decimal>((int)phpAnalysis.qwxjzmoney, phpAnalysis.wxjzmoney));
                data.AmountByRecharge.Add("支付宝记账", new Tuple<int, decimal>((int)phpAnalysis.qzjzmoney, phpAnalysis.zjzmoney));
                data.AmountByRecharge.Add("银行卡", new Tuple<int, decimal>((int)phpAnalysis.qymoney, phpAnalysis.ymoney));
                // Custom recharges are merged only when both lists exist. Each positive top-up
                // item is matched by payment name, ignoring case, to a charge item. The charge
                // item's Amount supplies the count and the top-up item supplies the money;
                // unmatched items are dropped.
                if (phpAnalysis.TopUpCustormPayment != null && phpAnalysis.ChargeCustormPayment != null)
                {
                    foreach (var item in phpAnalysis.TopUpCustormPayment)
                    {
                        if (item.Amount <= decimal.Zero) continue;
                        var it = phpAnalysis.ChargeCustormPayment.FirstOrDefault(q => item.Payment.Equals(q.Payment, StringComparison.OrdinalIgnoreCase));
                        if (it == null)
                            continue;
                        if (!data.AmountByRecharge.ContainsKey(item.Payment))
                            data.AmountByRecharge.Add(item.Payment, new Tuple<int, decimal>((int)it.Amount, item.Amount));
                        else
                        {
                            var d = data.AmountByRecharge[item.Payment];
                            data.AmountByRecharge[item.Payment] = new Tuple<int, decimal>((int)it.Amount + d.Item1, item.Amount + d.Item2);
                        }
                    }
                }
                // Entries stay only if their amount (Item2) is positive. The total is taken before
                // the gift entry is added, so the gift amount appears in the list but not in
                // TotalOfAmountByRecharge.
                data.AmountByRecharge = data.AmountByRecharge.Where(q => q.Value.Item2 > decimal.Zero).ToDictionary(q => q.Key, q => q.Value);
                data.TotalOfAmountByRecharge = data.AmountByRecharge.Sum(q => q.Value.Item2);
                // Added with a count of 0 whenever the gift amount is non-zero, including when it
                // is negative.
                if (phpAnalysis.presenter_amount != decimal.Zero)
                    data.AmountByRecharge.Add("充值赠送", new Tuple<int, decimal>(0, phpAnalysis.presenter_amount));

                #endregion

                #region 统计优惠

                data.AmountByCoupon.Add("积分抵扣", phpAnalysis.order_aintegral);
                data.AmountByCoupon.Add("抹零金额", phpAnalysis.round_amount);
                data.AmountByCoupon.Add("优惠金额", phpAnalysis.sv_coupon_amount);
                data.AmountByCoupon.Add("免单金额", phpAnalysis.free_amount);
                data.AmountByCoupon.Add("折扣金额", phpAnalysis.discount_amount);
                data.AmountByCoupon.Add("赠菜金额", phpAnalysis.getFoodMoney);
                // Discount kinds with zero or negative amounts are dropped before the total is
                // taken.
                data.AmountByCoupon = data.AmountByCoupon.Where(q => q.Value > decimal.Zero).ToDictionary(q => q.Key, q => q.Value);
                data.TotalOfAmountByCoupon = data.AmountByCoupon.Sum(q => q.Value);

                #endregion
                data.Title = "交接班小结";
                data.BeginTime = begin;
                data.EndTime = end;
                data.ShopName = Global.Setting.UserInfo.sv_us_name;
                // Falls back to the account's code name when no salesclerk name is set.
                data.Cashier = Global.Setting.Salesclerk.SalesclerkName ?? Global.Setting.UserInfo.sv_code_Name;

                data.CountOfPay = (int)phpAnalysis.OrderNumber;
                data.Turnover = phpAnalysis.GeneralIncome; //消费流水

                #region 产品分类统计

                if (productAnalysis != null && productAnalysis.ProList != null)
                {
                    foreach (var product in productAnalysis.ProList)
                    {
                        // Products are grouped by category id in the order they are first seen.
                        // The name comes from the locally loaded categories matched on OnlineId
                        // and is null when none matches.
                        var category = data.CategoryList.FirstOrDefault(q => q.Id == product.productcategory_id);
                        if (category == null)
                        {
                            category = new CategoryInfo
                            {
                                Id = product.productcategory_id,
                                Name = Global.Setting.ProductCategories.FirstOrDefault(q => q.OnlineId == product.productcategory_id)?.Name,
                            };
                            data.CategoryList.Add(category);
                        }
                        category.GoodsList.Add(new GoodsInfo { Name = product.sv_mr_name, Count = product.count.ToObject<decimal>(), TotalPrice = product.order_receivable });
                    }
                    // TotalOfCategory sums every goods line's price, and each category then gets
                    // its own count, total and share. For example, totals of 30 and 70 give
                    // Percent values of 0.3 and 0.7; with a zero overall total, Percent is left
                    // unset.
                    data.CategoryList = data.CategoryList.Where(q => q.GoodsList.Count > 0).ToList();
                    data.TotalOfCategory = data.CategoryList.Sum(q => q.GoodsList.Sum(g => g.TotalPrice));
                    data.CategoryList.ForEach(category =>
                    {
                        category.Count = category.GoodsList.Sum(q => q.Count);
                        category.TotalPrice = category.GoodsList.Sum(q => q.TotalPrice);
                        if (data.TotalOfCategory > decimal.Zero)
                            category.Percent = category.TotalPrice / data.TotalOfCategory;
                    });
                }

                #endregion
                // Built on the worker thread with isPrint false for on-screen display; vipMoney is
                // on only outside catering mode. A null result is reported as a failure.
                pageInfo = data.ToConnectTemplete(isPrint: false, vipMoney: !Global.Setting.IsCatering);
                if (pageInfo == null)
                {
                    result.Msg = "生成打印模板失败";
                    return;
                }
                result.Data = data;
                result.IsSucc = true;
            }
            catch (Exception ex)
            {
                // The exception is logged in full while the user sees a generic message.
                AppLogger.Error(ex.Message, ex);
                result.Msg = "获取交接数据时，程序发生错误";
            }
            finally
            {
                // The finally block always posts to the UI thread, so success, failure and
                // exceptions all end here. A cancelled Loading suppresses both the prompt and the
                // document update.
                DispatcherHelper.Invoke(() =>
                {
                    if (loading.IsCancel) return;
                    loading.Close();
                    if (!result.IsSucc)
                        TextPrompt.Show(result.Msg, 1000);
                    else
                    {
                        templateData = result.Data;
                        // The displayed document comes from pageInfo, the same template that
                        // PrintExecute prints.
                        Document = pageInfo.ToFlowDocument();
                    }
                });
            }
        }
    }
}
