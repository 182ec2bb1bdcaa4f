/*
 * Lists the open orders on a shared table, one row each with view and add-dishes buttons, plus a
 * button for a new order. The caller must set withouts before the control loads. Every choice
 * removes the control through PublicResources before raising its event, so listeners run with the
 * list already closed.
 */
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using Selvania.Model;

namespace MelveLor.OrderList
{
    /// <summary>
    /// OrderListS.xaml 的交互逻辑
    /// 拼桌台位上的订单列表
    /// </summary>
    public partial class OrderListS : UserControl
    {
        /// <summary>
        /// 选中订单
        /// </summary>
        /// <param name="sv_order_nober_id">订单中间表ID</param>
        /// <param name="orderDishes">是否加菜</param>
        public delegate void FunGetWithoutList(long sv_order_nober_id, bool orderDishes);
        /// <summary>
        /// Raised with the row's sv_without_list_id, with orderDishes false for view and true for
        /// adding dishes.
        /// </summary>
        public event FunGetWithoutList GetWithoutList;

        /// <summary>
        /// 新开单
        /// </summary>
        public delegate void FunAddChaneTable();
        /// <summary>
        /// Raised by the new-order button.
        /// </summary>
        public event FunAddChaneTable AddChaneTable;

        /// <summary>
        /// 台位上的订单
        /// </summary>
        public List<without_list> withouts = null;

        public OrderListS()
        {
            InitializeComponent();
        }

        private void UserControl_Loaded(object sender, RoutedEventArgs e)
        {
            list.Children.Clear();
            // With no orders set, the list stays empty and only the new-order and close actions
            // remain.
            if (withouts == null) return;
            foreach (var item in withouts)
            {
                list.Children.Add(CreateRow(item));
            }
        }

        /// <summary>
        /// 订单行
        /// </summary>
        private UIElement CreateRow(without_list item)
        {
            // Two columns: the order text takes the remaining width and the buttons take their own
            // width on the right.
            Grid row = new Grid { Margin = new Thickness(0, 0, 0, 8), MinHeight = 50 };
            row.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(1, GridUnitType.Star) });
            row.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Auto });

            // Example row: "单号：A01  2024-01-05 18:30  人数：4  金额：￥128.5", with the amount written
            // with at most two decimals.
            TextBlock text = new TextBlock
            {
                FontSize = 15,
                VerticalAlignment = VerticalAlignment.Center,
                TextWrapping = TextWrapping.Wrap,
                Text = string.Format("单号：{0}  {1}  人数：{2}  金额：￥{3}", item.wt_nober,
                    item.wt_datetime.ToString("yyyy-MM-dd HH:mm"), item.sv_person_num, item.sv_order_receivable.ToString("0.##"))
            };
            row.Children.Add(text);

            StackPanel buttons = new StackPanel { Orientation = Orientation.Horizontal };
            Grid.SetColumn(buttons, 1);
            row.Children.Add(buttons);

            Button open = new Button { Content = "查看", Width = 80, Margin = new Thickness(3) };
            // Each button's handler captures its own row's order, so clicks report the right
            // order.
            open.Click += (s, e) => Select(item, false);
            buttons.Children.Add(open);

            Button add = new Button { Content = "加菜", Width = 80, Margin = new Thickness(3) };
            add.Click += (s, e) => Select(item, true);
            buttons.Children.Add(add);
            return row;
        }

        private void Select(without_list item, bool orderDishes)
        {
            // Removes the list first, then raises the event.
            PublicResources.remove(this);
            if (GetWithoutList != null)
                GetWithoutList(item.sv_without_list_id, orderDishes);
        }

        /// <summary>
        /// Closes the list and asks the listener to open a new order on the table.
        /// </summary>
        private void btnAdd_Click(object sender, RoutedEventArgs e)
        {
            PublicResources.remove(this);
            if (AddChaneTable != null)
                AddChaneTable();
        }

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
