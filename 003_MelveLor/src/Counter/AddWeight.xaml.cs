/*
 * A dialog for entering the weight of a weighed dish and writing it into the dish's order line. A
 * scale control reports readings through ReceivedCallback. The autoRead box locks the weight field
 * and feeds it from those readings. The zidong box starts a five-second countdown whenever a
 * positive reading with status 1 arrives, and at zero it confirms automatically. Confirm resets
 * taste, spec, charging and packing totals on EnEntity.orderProduct, fills it from EnEntity.info,
 * prices it, raises FromOK and closes the dialog. Both boxes save their state in Global.Setting.
 * The handlers are attached on load and detached on unload.
 */
using MelveLor.Compatible;
using MelveLor.ViewModel.Counter;
using Selvania.Common;
using Selvania.Model;
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Documents;
using System.Collections.Generic;
using MelveLor.View.Controls;
using System.Windows.Threading;

namespace MelveLor.Counter
{
    /// <summary>
    /// AddWeight.xaml 的交互逻辑
    /// </summary>
    public partial class AddWeight : UserControl
    {
        private AddWeightController controller;
        private DispatcherTimer timer;

        /// <summary>
        /// Seconds left in the auto-confirm countdown; OnReceivedOfTimer sets it to 5 and
        /// Timer_Tick counts it down.
        /// </summary>
        private int time;

        public AddWeight(DishesItemEntity enEntity)
        {
            InitializeComponent();
            EnEntity = enEntity;
            this.DataContext = controller = new AddWeightController();

            Loaded += OnLoaded;
            Unloaded += OnUnloaded;
        }

        private void OnLoaded(object sender, RoutedEventArgs e)
        {
            // The timer must exist before the IsChecked assignments below, because checking zidong
            // calls OnReceivedOfTimer, which uses it.
            timer = new DispatcherTimer() { Interval = TimeSpan.FromSeconds(1) };
            timer.Tick += Timer_Tick;

            tb_p_name.Text = EnEntity.info.sv_p_name;
            controller.UnitPrice = EnEntity.info.sv_p_unitprice;

            // The handlers are attached before IsChecked is restored, so restoring a saved true
            // state runs them and subscribes to the scale.
            autoRead.Checked += AutoRead_Checked;
            autoRead.Unchecked += AutoRead_Unchecked;
            zidong.Checked += Zidong_Checked;
            zidong.Unchecked += Zidong_Unchecked;

            // Auto-confirm starts on only when both the user config entry and
            // Global.Setting.AutoAddOfScales are true.
            zidong.IsChecked = DataHelper.GetUserConfigIsEnable("WeighingStableAutomaticDetermine", "WeighingStableAutomaticDetermine", false) && Global.Setting.AutoAddOfScales;
            autoRead.IsChecked = Global.Setting.AutoReadOfScales;
        }
        private void OnUnloaded(object sender, RoutedEventArgs e)
        {
            timer.Stop();
            // The check handlers are detached before both boxes are cleared, so clearing them does
            // not overwrite the saved Global.Setting values. Because those handlers no longer run,
            // the scale callbacks are removed directly below.
            autoRead.Checked -= AutoRead_Checked;
            autoRead.Unchecked -= AutoRead_Unchecked;
            zidong.Checked -= Zidong_Checked;
            zidong.Unchecked -= Zidong_Unchecked;
            zidong.IsChecked = false;
            autoRead.IsChecked = false;
            scales.ReceivedCallback -= OnReceivedOfAutoRead;
            scales.ReceivedCallback -= OnReceivedOfTimer;
        }

        private void Timer_Tick(object sender, EventArgs e)
        {
            // The value is shown before it is decremented. Starting from 5, the ticks display 5,
            // 4, 3, 2, 1, and Confirm runs on the fifth tick.
            txt_tick.Text = time.ToString();

            time--;

            if (time <= 0)
            {
                Confirm();
                timer.Stop();
            }
        }

        public void Confirm()
        {

            // A zero or negative weight stops here, and the order line is left unchanged.
            if (controller.Weight <= 0)
            {
                TextPrompt.Show("重量必须大于0！", 1000);
                return;
            }

            if (EnEntity.orderProduct == null)
                EnEntity.orderProduct = new order_product();

            if (EnEntity.orderProduct.ProductTasteList == null)
                EnEntity.orderProduct.ProductTasteList = new List<OrderProductTasteModel>();

            // Earlier taste, charging, spec and packing amounts and lists are cleared, so a
            // weighed item always starts without add-ons.
            EnEntity.orderProduct.sv_product_tasteprice = 0;
            EnEntity.orderProduct.ProductTasteTotalMoney = 0;
            EnEntity.orderProduct.ProductChargingTotalMoney = 0;
            EnEntity.orderProduct.ProductSpecTotalMoney = 0;
            EnEntity.orderProduct.ProductPackTotalMoney = 0;
            EnEntity.cashierTasteInfoQueryModel.TasteList.Clear();
            EnEntity.cashierTasteInfoQueryModel.ChargingList.Clear();
            EnEntity.cashierTasteInfoQueryModel.SpecList.Clear();
            EnEntity.orderProduct.ProductTasteList.Clear();

            EnEntity.orderProduct.product_num = controller.Weight;

            EnEntity.orderProduct.sv_pricing_method = EnEntity.info.sv_pricing_method;
            EnEntity.orderProduct.sv_is_packing = false;
            EnEntity.orderProduct.sv_packing_unitprice = EnEntity.info.sv_packing_charges;

            if (EnEntity.orderProduct.sv_is_packing)
            {
                EnEntity.orderProduct.sv_packing_charges = EnEntity.orderProduct.sv_packing_unitprice * Convert.ToDecimal(EnEntity.orderProduct.product_num);
                EnEntity.orderProduct.sv_product_tasteprice += EnEntity.orderProduct.sv_packing_unitprice;
                EnEntity.orderProduct.sv_taste_total_money += EnEntity.orderProduct.sv_packing_unitprice * Convert.ToDecimal(EnEntity.orderProduct.product_num);

                EnEntity.orderProduct.ProductPackTotalMoney = EnEntity.orderProduct.sv_packing_unitprice * Convert.ToDecimal(EnEntity.orderProduct.product_num);
                EnEntity.orderProduct.ProductTasteList.Add(new OrderProductTasteModel() { product_id = EnEntity.info.product_id, sv_taste_price = (double)EnEntity.orderProduct.sv_packing_unitprice, sv_taste_id = 0, sv_taste_data_name = "打包", sv_taste_data_type = 3 });
            }

            EnEntity.orderProduct.product_id = EnEntity.info.product_id;
            EnEntity.orderProduct.product_name = EnEntity.info.sv_p_name;
            EnEntity.orderProduct.product_price = EnEntity.info.sv_p_unitprice;
            EnEntity.orderProduct.sv_printer_ip = EnEntity.info.sv_printer_ip;
            EnEntity.orderProduct.sv_printer_port = EnEntity.info.sv_printer_port;
            EnEntity.orderProduct.sv_p_unit = EnEntity.info.sv_p_unit;
            // Both discount fields are set to 1.
            EnEntity.orderProduct.product_orig_discount = EnEntity.orderProduct.product_discount = 1m;
            EnEntity.orderProduct.sv_product_is_give = false;
            EnEntity.orderProduct.sv_remark = "";
            EnEntity.orderProduct.productcategory_id = EnEntity.info.productcategory_id;
            EnEntity.orderProduct.sv_p_minunitprice = EnEntity.info.sv_p_minunitprice;
            EnEntity.orderProduct.sv_p_mindiscount = EnEntity.info.sv_p_mindiscount;
            EnEntity.orderProduct.sv_p_memberprice = EnEntity.info.sv_p_memberprice;

            // sv_product_tasteprice was zeroed above, so the unit price is the controller's
            // UnitPrice plus only what was added between those steps. For example, UnitPrice 12.5
            // and weight 0.8 give a product_total of 10.0.
            EnEntity.orderProduct.product_unitprice = controller.UnitPrice + EnEntity.orderProduct.sv_product_tasteprice;

            EnEntity.orderProduct.product_total = EnEntity.orderProduct.product_unitprice * (decimal)EnEntity.orderProduct.product_num;

            if (FromOK != null)
                FromOK(null, null);

            if (PublicResources.Windows2 != null)
            {
                PublicResources.Windows2.shuaxing(PublicResources.CounterMain);
            }
            // Closing reuses the cancel handler; removal from MainGrid raises Unloaded, which
            // stops the timer and detaches the scale callbacks.
            Btn_Cancel_Click(null, null);
        }

        private DishesItemEntity EnEntity { get; set; }

        public event EventHandler FromOK;

        private void Btn_Cancel_Click(object sender, RoutedEventArgs e)
        {
            PublicResources.MainGrid.Children.Remove(this);
        }

        private void Btn_Confirm_Click(object sender, RoutedEventArgs e)
        {
            Confirm();
        }

        private void AutoRead_Unchecked(object sender, RoutedEventArgs e)
        {
            // Turning off auto-read also clears and disables auto-confirm, and opens the weight
            // field for typing with its text selected.
            zidong.IsChecked = false;
            zidong.IsEnabled = false;
            txt_weight.IsReadOnly = false;
            txt_weight.Focus();
            txt_weight.SelectAll();

            scales.ReceivedCallback -= OnReceivedOfAutoRead;
            Global.Setting.AutoReadOfScales = false;
        }
        private void AutoRead_Checked(object sender, RoutedEventArgs e)
        {
            zidong.IsEnabled = true;
            txt_weight.IsReadOnly = true;

            scales.ReceivedCallback += OnReceivedOfAutoRead;
            Global.Setting.AutoReadOfScales = true;
        }
        private void OnReceivedOfAutoRead(double weight, int status)
        {
            controller.Weight = weight;
        }

        private void Zidong_Unchecked(object sender, RoutedEventArgs e)
        {
            scales.ReceivedCallback -= OnReceivedOfTimer;

            txt_tick.Text = null;
            timer.Stop();
            Global.Setting.AutoAddOfScales = false;
        }
        private void Zidong_Checked(object sender, RoutedEventArgs e)
        {
            // The current reading is checked right away, so a weight already on the scale starts
            // the countdown without waiting for the next callback.
            OnReceivedOfTimer(scales.Weight, scales.Status);

            scales.ReceivedCallback += OnReceivedOfTimer;
            Global.Setting.AutoAddOfScales = true;
        }
        private void OnReceivedOfTimer(double weight, int status)
        {
            // A positive weight with status 1 starts the countdown only if it is not already
            // running, so repeated readings do not reset it. Any other reading cancels it and
            // clears the display.
            if (weight > 0 && status == 1)
            {
                if (!timer.IsEnabled)
                {
                    time = 5;
                    timer.Start();
                }
            }
            else
            {
                txt_tick.Text = null;
                timer.Stop();
            }
        }
    }
}
