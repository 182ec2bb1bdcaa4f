/*
 * Carries out the actions available on one takeaway/online order's detail view: confirm, cancel,
 * agree or reject a refund, dispatch, and self-delivery. Each action becomes a service call that
 * is passed to Execute. Execute runs it in the background and, on completion, shows a prompt,
 * calls the view's ReloadAction so the order list refreshes, and closes the shared flyout. The
 * platform (DataType) and the order id string are read from Order on every call. A Meituan
 * dispatch first shows a dialog in the main grid, and the choice made there leads either to
 * self-delivery or to a platform dispatch that carries the fee and the tip.
 */
using Selvania.Common;
using Selvania.DAL;
using Selvania.Model;
using MelveLor.Command;
using MelveLor.View.Controls;
using MelveLor.View.Order;
using System;
using System.Windows.Input;

namespace MelveLor.ViewModel.Order
{
    /// <summary>
    /// 外卖/线上订单详情对应的控制器（接单、拒单、退款、配送）
    /// </summary>
    public sealed class OrderOfAppController : ViewModelBase
    {
        /// <summary>
        /// The view supplies ReloadAction, which is read only when an operation completes.
        /// </summary>
        private OrderOfApp element;

        public OrderOfAppController(OrderOfApp element, OrderListExtendModel order)
        {
            this.element = element;
            Order = order;
        }

        #region ICommand

        /// <summary>
        /// 确认订单（接单）
        /// </summary>
        public ICommand ConfirmCommand { get; private set; }
        /// <summary>
        /// 拒绝订单
        /// </summary>
        public ICommand CancelCommand { get; private set; }
        /// <summary>
        /// 同意退款
        /// </summary>
        public ICommand AgreeRefundCommand { get; private set; }
        /// <summary>
        /// 拒绝退款
        /// </summary>
        public ICommand RejectRefundCommand { get; private set; }
        /// <summary>
        /// 发起配送
        /// </summary>
        public ICommand DispatchCommand { get; private set; }
        /// <summary>
        /// 自己配送（填写配送员）
        /// </summary>
        public ICommand DeliveringCommand { get; private set; }

        protected override void InitCommand()
        {
            base.InitCommand();
            ConfirmCommand = new DelegateCommand(obj => Execute(() => OrderService.ConfirmOrderByOrderId(Global.Setting.Token, DataType, OrderId)));
            // Cancel and both refund actions read Reason at click time, so whatever was typed
            // before the click is sent, and that may be null.
            CancelCommand = new DelegateCommand(obj => Execute(() => OrderService.CancelOrderByOrderId(Global.Setting.Token, DataType, OrderId, string.Empty, Reason)));
            AgreeRefundCommand = new DelegateCommand(obj => Execute(() => OrderService.AgreeRefundByOrderId(Global.Setting.Token, DataType, OrderId, Reason)));
            RejectRefundCommand = new DelegateCommand(obj => Execute(() => OrderService.RejectRefundByOrderId(Global.Setting.Token, DataType, OrderId, Reason)));
            DispatchCommand = new DelegateCommand(obj => DispatchExecute());
            DeliveringCommand = new DelegateCommand(obj => DeliveringExecute());
        }

        #endregion

        #region Method

        /// <summary>
        /// 发起配送: 美团订单先选择配送方式（商家自配送 / 美团配送及费用）
        /// </summary>
        private void DispatchExecute()
        {
            // Orders from other platforms are dispatched at once, using the numeric order_id
            // rather than the OrderId string.
            if (DataType != EnumTakeOutFoodConfig.MeiTuan)
            {
                Execute(() => OrderService.DispatchShipByOrderId(Global.Setting.Token, Order.order_id));
                return;
            }
            var dialog = new MelveLor.OrderList.PartialMeiTuanDistribution();
            dialog.funPartialMeiTuanDistribution += (distribution, tipAmount, shippingFee) =>
            {
                // The dialog is removed from the main grid before its choice is acted on.
                PublicResources.remove(dialog);
                //0 商家自配送：按填写的配送员送出；1 美团配送：带配送费用和小费
                if (distribution == 0) DeliveringExecute();
                else Execute(() => OrderService.PrepareZbDispatchByOrderId(Global.Setting.Token, Order.order_id, shippingFee, tipAmount));
            };
            // Nothing is sent until the dialog's callback runs; adding the dialog only shows the
            // choice to the user.
            PublicResources.MainGrid.Children.Add(dialog);
        }

        private void DeliveringExecute()
        {
            // Both name and phone must be non-blank. This check also applies when the Meituan
            // dialog chooses option 0.
            if (string.IsNullOrWhiteSpace(CourierName) || string.IsNullOrWhiteSpace(CourierPhone))
            {
                TextPrompt.Show("请输入配送员姓名和电话", 1000);
                return;
            }
            Execute(() => OrderService.DeliveringOrderByOrderId(Global.Setting.Token, OrderId, CourierName, CourierPhone, DataType));
        }

        /// <summary>
        /// 在后台执行一次订单操作，成功后刷新订单列表并关闭详情
        /// </summary>
        private void Execute(Func<ResultInfo<bool>> operate)
        {
            // The completion action does not look at the returned bool. The list is reloaded
            // before the flyout closes, and Close then drops this order's view.
            RunInBackground(operate, data =>
            {
                TextPrompt.Show("操作成功", 1000);
                element.ReloadAction?.Invoke();
                OrderFlyoutController.Instance.Close();
            }, errorMsg: "处理订单期间，应用程序发生错误");
        }

        #endregion

        #region 属性

        /// <summary>
        /// 订单
        /// </summary>
        public OrderListExtendModel Order { get; private set; }

        /// <summary>
        /// 来源平台（0美团 1饿了么）
        /// </summary>
        private EnumTakeOutFoodConfig DataType { get { return (EnumTakeOutFoodConfig)Order.sv_order_platform; } }

        /// <summary>
        /// 订单Id（外卖接口按 order_id 找到订单再转给平台）
        /// </summary>
        private string OrderId { get { return Order.order_id.ToString(); } }

        private string reason;
        /// <summary>
        /// 原因（拒单、退款）
        /// </summary>
        public string Reason
        {
            get { return reason; }
            set { Set(ref reason, value); }
        }

        private string courierName;
        /// <summary>
        /// 配送员姓名
        /// </summary>
        public string CourierName
        {
            get { return courierName; }
            set { Set(ref courierName, value); }
        }

        private string courierPhone;
        /// <summary>
        /// 配送员电话
        /// </summary>
        public string CourierPhone
        {
            get { return courierPhone; }
            set { Set(ref courierPhone, value); }
        }

        #endregion
    }
}
