/*
 * Shows one app order by binding an OrderOfAppController built from this control and the given
 * order, and exposes ReloadAction for callers to set.
 */
using MelveLor.ViewModel.Order;
using Selvania.Model;
using System;
using System.Windows.Controls;

namespace MelveLor.View.Order
{
    public partial class OrderOfApp : UserControl
    {
        public OrderOfApp(OrderListExtendModel orderList)
        {
            InitializeComponent();
            DataContext = new OrderOfAppController(this, orderList);
        }

        public Action ReloadAction { get; set; }

        private OrderListExtendModel item;
    }
}
