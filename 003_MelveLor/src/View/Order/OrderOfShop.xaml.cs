/*
 * Shows one shop order by binding an OrderOfShopController made from this control and the given
 * without_list, and exposes a settable ReloadAction.
 */
using MelveLor.ViewModel.Order;
using Selvania.Model;
using System;
using System.Windows.Controls;

namespace MelveLor.View.Order
{
    public partial class OrderOfShop : UserControl
    {
        public OrderOfShop(without_list without_List)
        {
            InitializeComponent();
            DataContext = new OrderOfShopController(this, without_List);
        }

        public Action ReloadAction { get; set; }
    }
}
