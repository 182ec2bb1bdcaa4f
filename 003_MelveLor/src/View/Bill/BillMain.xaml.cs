/*
 * Shows one report view at a time, chosen by the label of the checked radio button.
 */
using System.Collections.Generic;
using MelveLor.ViewModel.Report;
using Selvania.Common;
using System.Windows;
using System.Windows.Controls;

namespace MelveLor.View.Bill
{
    /// <summary>
    /// BillMain.xaml 的交互逻辑
    /// </summary>
    public partial class BillMain : UserControl
    {
        /// <summary>
        /// Report views keyed by radio button label, supplied by GetDisplay.
        /// </summary>
        Dictionary<string, FrameworkElement> ctrls = new Dictionary<string, FrameworkElement>();
        public BillMain()
        {
            InitializeComponent();

            // Outside catering mode the goods button reads 商品报表, which GetDisplay maps to the same
            // GoodsReport view as 菜品报表.
            if (!Selvania.Common.Global.Setting.IsCatering)
                rb_goods.Content = "商品报表";
        }

        private void RadioButton_Checked(object sender, RoutedEventArgs e)
        {
            var v = e.Source as RadioButton;
            // The button label serves both as the key in ctrls and as the GetDisplay selector.
            display.Content = ctrls.GetOrAdd(v.Content.ToString(), GetDisplay); 
        }
        private FrameworkElement GetDisplay(string key)
        {
            switch (key)
            {
                case "销售报表":
                    return new Sales(false);
                case "反结账报表":
                    return new Sales(true);
                case "营业日报":
                    return new DailyReport();
                case "菜品报表":case "商品报表":
                    return new GoodsReport();
                // An unknown label yields null, which leaves the display area empty.
                default:
                   return null;
            }
        }
    }
}
