/*
 * Shows one in-shop order's products and lets staff mark the order as delivered. Products starts
 * as the list carried by the order. Once the view loads, it is replaced by the details fetched
 * with sv_order_list_id, provided that id is set. DeliverCommand calls the service with
 * sv_without_list_id and on completion refreshes the order list through the view's ReloadAction
 * and closes the flyout.
 */
using Selvania.Common;
using Selvania.DAL;
using Selvania.Model;
using MelveLor.Command;
using MelveLor.View.Controls;
using MelveLor.View.Order;
using System;
using System.Collections.Generic;
using System.Windows.Input;

namespace MelveLor.ViewModel.Order
{
    /// <summary>
    /// 店内订单（扫码点餐）详情对应的控制器
    /// </summary>
    public sealed class OrderOfShopController : ViewModelBase
    {
        private OrderOfShop element;

        public OrderOfShopController(OrderOfShop element, without_list order)
        {
            this.element = element;
            Order = order;
            // A missing prlist becomes an empty list, so Products is not null before the details
            // arrive.
            Products = order.prlist ?? new List<order_product>();
        }

        #region ICommand

        /// <summary>
        /// 送菜命令
        /// </summary>
        public ICommand DeliverCommand { get; private set; }

        protected override void InitCommand()
        {
            base.InitCommand();
            DeliverCommand = new DelegateCommand(obj => DeliverExecute());
        }

        /// <summary>
        /// 加载订单明细
        /// </summary>
        protected override void LoadedExecute(object obj)
        {
            base.LoadedExecute(obj);
            // An empty id, or "0", is treated as having no detail list, so the products carried by
            // the order are kept.
            if (string.IsNullOrEmpty(Order.sv_order_list_id) || Order.sv_order_list_id == "0") return;
            var orderId = Order.sv_order_list_id;
            RunInBackground(() => OrderService.GetOrderListByOrderId(Global.Setting.Token, orderId), data =>
            {
                // A reply with a null prlist keeps the current products instead of clearing them.
                if (data.prlist != null)
                    Products = data.prlist;
            }, showLoading: false);
        }

        #endregion

        private void DeliverExecute()
        {
            // Delivery uses sv_without_list_id, a different id field from the one used to load the
            // details.
            var orderId = Order.sv_without_list_id;
            RunInBackground(() => OrderService.HandleCateringOrderDeliverGoodsByOrderId(Global.Setting.Token, orderId), data =>
            {
                TextPrompt.Show("操作成功", 1000);
                element.ReloadAction?.Invoke();
                OrderFlyoutController.Instance.Close();
            }, errorMsg: "送菜期间，应用程序发生错误");
        }

        #region 属性

        /// <summary>
        /// 订单
        /// </summary>
        public without_list Order { get; private set; }

        private List<order_product> products;
        /// <summary>
        /// 订单商品
        /// </summary>
        public List<order_product> Products
        {
            get { return products; }
            set { Set(ref products, value); }
        }

        #endregion
    }
}
