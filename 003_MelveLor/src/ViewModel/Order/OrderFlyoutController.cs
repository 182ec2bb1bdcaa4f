/*
 * Holds the state of the order detail side panel: whether it is open, its title and the order view
 * it shows. The order list controller calls ShowApp or ShowShop. Each builds a new OrderOfApp or
 * OrderOfShop that carries a reload callback, then opens the panel. Close hides the panel and
 * drops the view. Because every caller uses the same Instance, opening another order replaces the
 * view of the previous one.
 */
using Selvania.Model;
using MelveLor.Command;
using MelveLor.View.Order;
using System;
using System.Windows;
using System.Windows.Input;

namespace MelveLor.ViewModel.Order
{
    /// <summary>
    /// 订单详情侧栏（主窗口 OderMessage）对应的控制器
    /// </summary>
    public sealed class OrderFlyoutController : ViewModelBase
    {
        private static OrderFlyoutController instance;

        /// <summary>
        /// The private constructor means instances come only from Instance.
        /// </summary>
        private OrderFlyoutController() { }

        /// <summary>
        /// 实例对象
        /// </summary>
        public static OrderFlyoutController Instance { get { return instance ?? (instance = new OrderFlyoutController()); } }

        /// <summary>
        /// 关闭命令
        /// </summary>
        public ICommand CloseCommand { get; private set; }

        protected override void InitCommand()
        {
            base.InitCommand();
            CloseCommand = new DelegateCommand(obj => Close());
        }

        /// <summary>
        /// 显示外卖/线上订单
        /// </summary>
        public void ShowApp(OrderListExtendModel order, Action reload)
        {
            Title = "外卖订单";
            // ReloadAction is handed to the detail view so that its controller can refresh the
            // list the order came from after an operation succeeds.
            Display = new OrderOfApp(order) { ReloadAction = reload };
            IsOpen = true;
        }

        /// <summary>
        /// 显示店内订单
        /// </summary>
        public void ShowShop(without_list order, Action reload)
        {
            Title = "店内订单";
            Display = new OrderOfShop(order) { ReloadAction = reload };
            IsOpen = true;
        }

        /// <summary>
        /// 关闭
        /// </summary>
        public void Close()
        {
            IsOpen = false;
            // Clearing Display releases the order view, so the next Show call starts from a newly
            // built one.
            Display = null;
        }

        #region 属性

        private bool isOpen;
        /// <summary>
        /// 是否打开
        /// </summary>
        public bool IsOpen
        {
            get { return isOpen; }
            set { Set(ref isOpen, value); }
        }

        private string title;
        /// <summary>
        /// 标题
        /// </summary>
        public string Title
        {
            get { return title; }
            set { Set(ref title, value); }
        }

        private FrameworkElement display;
        /// <summary>
        /// 显示的订单界面
        /// </summary>
        public FrameworkElement Display
        {
            get { return display; }
            set { Set(ref display, value); }
        }

        #endregion
    }
}
