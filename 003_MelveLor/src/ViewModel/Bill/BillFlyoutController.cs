/*
 * Lazily created singleton behind the bill-detail flyout. Show stores the order, whether reversal
 * is allowed and a reload callback, then opens the flyout. The anti-settlement command builds a
 * without_list record from that order and sends it to ProductService.AntiSettlement in the
 * background. On success it shows a prompt, closes the flyout and calls the reload callback.
 */
using Selvania.Common;
using Selvania.DAL;
using Selvania.Model;
using MelveLor.Command;
using MelveLor.View.Controls;
using System;
using System.Windows.Input;

namespace MelveLor.ViewModel.Bill
{
    /// <summary>
    /// 账单详情侧栏（主窗口 BillMessage）对应的控制器
    /// </summary>
    public sealed class BillFlyoutController : ViewModelBase
    {
        /// <summary>
        /// Created on the first access to Instance, not when the type loads.
        /// </summary>
        private static BillFlyoutController instance;

        private BillFlyoutController() { }

        /// <summary>
        /// 实例对象
        /// </summary>
        public static BillFlyoutController Instance { get { return instance ?? (instance = new BillFlyoutController()); } }

        #region ICommand

        /// <summary>
        /// 关闭命令
        /// </summary>
        public ICommand CloseCommand { get; private set; }
        /// <summary>
        /// 反结账命令
        /// </summary>
        public ICommand AntiSettlementCommand { get; private set; }

        protected override void InitCommand()
        {
            base.InitCommand();
            // Closing only clears IsOpen; Order and reload stay set until the next Show.
            CloseCommand = new DelegateCommand(obj => IsOpen = false);
            AntiSettlementCommand = new DelegateCommand(obj => AntiSettlementExecute());
        }

        #endregion

        /// <summary>
        /// 显示账单详情
        /// </summary>
        /// <param name="order">账单</param>
        /// <param name="isAntiSettlement">是否反结账报表中的账单（已反结账的不能再反结账）</param>
        /// <param name="reload">反结账成功后刷新列表</param>
        public void Show(OrderModel order, bool isAntiSettlement, Action reload)
        {
            Order = order;
            // Bills from the anti-settlement report cannot be reversed again, so the flag is
            // inverted.
            CanAntiSettlement = !isAntiSettlement;
            // This replaces any earlier callback, so a success reloads only the list that opened
            // this bill.
            this.reload = reload;
            IsOpen = true;
        }

        /// <summary>
        /// 反结账: 把已结账单生成挂单
        /// </summary>
        private void AntiSettlementExecute()
        {
            var order = Order;
            // Nothing happens when no bill is shown.
            if (order == null) return;
            var model = new without_list
            {
                sv_order_list_id = order.order_id,
                wt_nober = order.order_running_id,
                user_id = order.user_id,
                member_id = order.memberuserid,
                wt_operator = Global.Setting.Salesclerk.SalesclerkId,
                wt_datetime = DateTime.Now,
                sv_person_num = order.sv_person_num,
                sv_catering_grade = order.sv_catering_grade,
                sv_remark = order.sv_remarks,
            };
            // The success callback runs only after a successful call; errorMsg is the text given
            // to the helper for the failure path.
            RunInBackground(() => ProductService.AntiSettlement(Global.Setting.Token, model), data =>
            {
                TextPrompt.Show("反结账成功", 1000);
                IsOpen = false;
                // reload is null when Show was given none.
                reload?.Invoke();
            }, errorMsg: "反结账期间，应用程序发生错误");
        }

        #region 属性

        private Action reload;

        private bool isOpen;
        /// <summary>
        /// 是否打开
        /// </summary>
        public bool IsOpen
        {
            get { return isOpen; }
            set { Set(ref isOpen, value); }
        }

        private OrderModel order;
        /// <summary>
        /// 当前账单
        /// </summary>
        public OrderModel Order
        {
            get { return order; }
            set { Set(ref order, value); }
        }

        private bool canAntiSettlement;
        /// <summary>
        /// 是否可以反结账
        /// </summary>
        public bool CanAntiSettlement
        {
            get { return canAntiSettlement; }
            set { Set(ref canAntiSettlement, value); }
        }

        #endregion
    }
}
