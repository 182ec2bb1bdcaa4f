/*
 * Shows either held or anti-settlement orders, or the mobile orders waiting at a table, and lets
 * the user take an order or accept or reject a pending one. On load it queries the order BLL on a
 * worker thread, then builds one grid row per order on the UI thread. Waiting orders on a table
 * get accept and reject buttons that call the server and then raise OrderReceivingFun or
 * OrderTurnFun. All other rows get a take button that raises GetOrderFun. tableId and selectType
 * are public fields and must be set before the control loads. Taking, accepting and rejecting
 * remove the control through PublicResources.remove before raising their event.
 */
using System;
using System.Collections.Generic;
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

namespace MelveLor.cashier
{
    /// <summary>
    /// 选中订单
    /// </summary>
    /// <param name="withoutList"></param>
    public delegate void GetOrderFun(without_list withoutList);

    /// <summary>
    /// Single.xaml 的交互逻辑
    /// 挂单/反结账单列表（Single(true)），或台位上的待接单列表（tableId、selectType）
    /// </summary>
    public partial class Single : UserControl
    {
        OderBLL _orderBll = new OderBLL();

        /// <summary>
        /// 是否反结账单
        /// </summary>
        private bool isAntiSettlement = false;

        /// <summary>
        /// 台位ID
        /// </summary>
        public int tableId = 0;

        /// <summary>
        /// 查询类型
        /// </summary>
        public int selectType = -1;

        /// <summary>
        /// 取单
        /// </summary>
        public event GetOrderFun GetOrderFun;

        /// <summary>
        /// 接单
        /// </summary>
        public event Action OrderReceivingFun;

        /// <summary>
        /// 拒单
        /// </summary>
        public event Action OrderTurnFun;

        public Single()
        {
            InitializeComponent();
        }

        public Single(bool isAntiSettlement) : this()
        {
            this.isAntiSettlement = isAntiSettlement;
            // The title reflects the mode; the parameterless constructor leaves lblTitle as set in
            // markup.
            lblTitle.Text = isAntiSettlement ? "反结账单" : "选择订单";
        }

        private void UserControl_Loaded(object sender, RoutedEventArgs e)
        {
            LoadList();
        }

        /// <summary>
        /// 加载订单列表
        /// </summary>
        private void LoadList()
        {
            // Loaded can fire again when the control is re-added to the visual tree, so old rows
            // are cleared before reloading.
            list.Children.Clear();
            Loading loading = new Loading();
            loading.Show();
            ThreadHelper.CreateThread(() =>
            {
                ResultInfo<List<without_list>> result = new ResultInfo<List<without_list>>();
                try
                {
                    int count = 0;
                    result.Data = _orderBll.GetWithoutList(isAntiSettlement, tableId, 1000, 1, out count, selectType);
                    // IsSucc is set only when the call returns without throwing, so a null list
                    // still counts as success and is handled below as having no orders.
                    result.IsSucc = true;
                }
                catch (Exception ex)
                {
                    AppLogger.Error(ex.Message, ex);
                    result.Msg = "查询订单时，程序发生错误";
                }
                finally
                {
                    // Runs in finally, so the UI thread always receives the outcome; it returns
                    // early if the user cancelled the loading window.
                    DispatcherHelper.Invoke(() =>
                    {
                        if (loading.IsCancel) return;
                        loading.Close();
                        if (!result.IsSucc)
                        {
                            TextPrompt.Show(result.Msg, 1000);
                            return;
                        }
                        // Null and empty results both show the no-orders prompt and leave the list
                        // empty.
                        if (result.Data == null || result.Data.Count == 0)
                        {
                            TextPrompt.Show("没有订单", 1000);
                            return;
                        }
                        foreach (var item in result.Data)
                        {
                            list.Children.Add(CreateRow(item));
                        }
                    }, DispatcherPriority.Normal);
                }
            }, ThreadPriority.Normal);
        }

        /// <summary>
        /// 订单行
        /// </summary>
        private UIElement CreateRow(without_list item)
        {
            Grid row = new Grid { Margin = new Thickness(0, 0, 0, 8), MinHeight = 50 };
            row.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(1, GridUnitType.Star) });
            row.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Auto });

            // Prefers sv_catering_grade and falls back to the table name when it is null or empty.
            string name = !string.IsNullOrEmpty(item.sv_catering_grade) ? item.sv_catering_grade : item.sv_table_name;
            // The amount uses "0.##", e.g. 12.50 shows as 12.5 and 12.00 as 12.
            TextBlock text = new TextBlock
            {
                FontSize = 15,
                VerticalAlignment = VerticalAlignment.Center,
                TextWrapping = TextWrapping.Wrap,
                Text = string.Format("{0}  单号：{1}  {2}  人数：{3}  金额：￥{4}", name, item.wt_nober,
                    item.wt_datetime.ToString("yyyy-MM-dd HH:mm"), item.sv_person_num, item.sv_order_receivable.ToString("0.##"))
            };
            row.Children.Add(text);

            StackPanel buttons = new StackPanel { Orientation = Orientation.Horizontal };
            Grid.SetColumn(buttons, 1);
            row.Children.Add(buttons);

            // Accept and reject are offered only for waiting orders when a table is set and the
            // control is not in anti-settlement mode; e.g. a waiting order listed with tableId 0
            // gets only the take button.
            if (item.sv_mobile_order_is_accept == EnumMobileOrderIsAccept.Waiting && !isAntiSettlement && tableId != 0)
            {
                Button receiving = new Button { Content = "接单", Width = 80, Margin = new Thickness(3) };
                receiving.Click += (s, e) => Operate(item, EnumMobileOrderIsAccept.Accepted);
                buttons.Children.Add(receiving);

                Button turn = new Button { Content = "拒单", Width = 80, Margin = new Thickness(3) };
                turn.Click += (s, e) => Operate(item, EnumMobileOrderIsAccept.Rejected);
                buttons.Children.Add(turn);
            }
            else
            {
                Button get = new Button { Content = "取单", Width = 80, Margin = new Thickness(3) };
                get.Click += (s, e) =>
                {
                    // The control removes itself before the handler runs, so the handler sees it
                    // already closed.
                    PublicResources.remove(this);
                    if (GetOrderFun != null) GetOrderFun(item);
                };
                buttons.Children.Add(get);
            }
            return row;
        }

        /// <summary>
        /// 接单/拒单
        /// </summary>
        private void Operate(without_list item, EnumMobileOrderIsAccept operateType)
        {
            Loading loading = new Loading();
            loading.Show();
            ThreadHelper.CreateThread(() =>
            {
                ResultInfo<CheckResult> result = new ResultInfo<CheckResult>();
                try
                {
                    result.Data = _orderBll.OperateCateringMobileOrderByWithOutOrderId(item.sv_without_list_id, (int)operateType);
                    // A null reply counts as failure; a non-null reply must also have succeed set
                    // to pass the check below.
                    result.IsSucc = result.Data != null;
                }
                catch (Exception ex)
                {
                    AppLogger.Error(ex.Message, ex);
                    result.Msg = "操作订单时，程序发生错误";
                }
                finally
                {
                    DispatcherHelper.Invoke(() =>
                    {
                        loading.Close();
                        if (!result.IsSucc || !result.Data.succeed)
                        {
                            // Uses the server's error text when the call returned, else the local
                            // message; e.g. a reject call that threw shows "拒单失败：操作订单时，程序发生错误".
                            TextPrompt.Show((operateType == EnumMobileOrderIsAccept.Accepted ? "接单失败：" : "拒单失败：") + (result.IsSucc ? result.Data.ToErrorMsg() : result.Msg), 1000);
                            return;
                        }
                        // On success the control closes itself and raises the event that matches
                        // operateType; the list is not reloaded.
                        PublicResources.remove(this);
                        if (operateType == EnumMobileOrderIsAccept.Accepted)
                        {
                            if (OrderReceivingFun != null) OrderReceivingFun();
                        }
                        else
                        {
                            if (OrderTurnFun != null) OrderTurnFun();
                        }
                    }, DispatcherPriority.Normal);
                }
            }, ThreadPriority.Normal);
        }

        /// <summary>
        /// Both close handlers only remove the control and raise no event.
        /// </summary>
        private void Close_MouseDown(object sender, MouseButtonEventArgs e)
        {
            PublicResources.remove(this);
        }

        private void Close_Click(object sender, RoutedEventArgs e)
        {
            PublicResources.remove(this);
        }
    }
}
