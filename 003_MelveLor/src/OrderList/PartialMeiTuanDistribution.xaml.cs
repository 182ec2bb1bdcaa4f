/*
 * Shows a panel for picking one of two delivery options and, on confirmation, raises an event
 * carrying the chosen option, the tip and the shipping fee. The two option buttons set
 * `distribution` to 0 or 1. They swap which button is highlighted, and they collapse the fee input
 * grid or expand it to 170. The OK handler reads that flag to decide whether to check the fee
 * fields or force them to zero. Clicking the background or Cancel removes the control through
 * `PublicResources.remove`.
 */
namespace MelveLor.OrderList
{
    using System;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Input;
    using System.Windows.Media;
    /// <summary>
    /// PartialMeiTuanDistribution.xaml 的交互逻辑
    /// </summary>
    public partial class PartialMeiTuanDistribution : UserControl
    {
        /// <summary>
        /// Raised only from the OK handler, with arguments in the order option, tip, fee; the
        /// handler does not remove the control afterwards.
        /// </summary>
        public event FunPartialMeiTuanDistribution funPartialMeiTuanDistribution;
        public delegate void FunPartialMeiTuanDistribution(int distribution, float tipAmount, float shippingFee);

        /// <summary>
        /// 0 is the option whose fee grid is collapsed, 1 the option that shows it; the
        /// constructor's collapsed grid matches this starting value.
        /// </summary>
        private int distribution = 0;
        public PartialMeiTuanDistribution()
        {
            InitializeComponent();
            gridView.Height = 0;
        }

        /// <summary>
        /// A click on the surrounding grid dismisses the panel the same way Cancel does.
        /// </summary>
        private void Grid_MouseDown(object sender, MouseButtonEventArgs e)
        {
            PublicResources.remove(this);
        }

        private void meituanconfirmbtn_Click(object sender, RoutedEventArgs e)
        {
            meituanconfirmbtn.Background = new SolidColorBrush(Color.FromRgb(48, 193, 122));
            meituanconfirmbtn1.Background = new SolidColorBrush(Color.FromRgb(238, 238, 238));
            gridView.Height = 0;
            distribution = 0;
        }

        private void meituanconfirmbtn1_Click(object sender, RoutedEventArgs e)
        {
            meituanconfirmbtn.Background = new SolidColorBrush(Color.FromRgb(238, 238, 238));
            meituanconfirmbtn1.Background = new SolidColorBrush(Color.FromRgb(48, 193, 122));
            // A height of 170 makes the tip and fee inputs visible; option 0 sets it back to 0.
            gridView.Height = 170;
            distribution = 1;
        }

        private void btnCancel_Click(object sender, RoutedEventArgs e)
        {
            PublicResources.remove(this);
        }

        private void btnOK_Click(object sender, RoutedEventArgs e)
        {
            // Fee and tip are validated only for option 1, fee first, so at most one prompt
            // appears per click.
            if (distribution == 1) {
                // The pattern allows digits with at most one dot, so "12.5" and "3." pass while
                // "-3" or "1.2.3" fail; empty text and a lone "." are rejected separately because
                // the pattern would match them.
                if (string.IsNullOrEmpty(shippingFee.Text) || shippingFee.Text == "." || !System.Text.RegularExpressions.Regex.IsMatch(shippingFee.Text, @"^\d*[.]?\d*$"))
                {
                    PublicResources.MainGrid.Children.Add(new View.Controls.TextPrompt("配送费用必须是正数！", 1000));
                    shippingFee.Focus();
                    return;
                }
                if (string.IsNullOrEmpty(tipAmount.Text) || tipAmount.Text == "." || !System.Text.RegularExpressions.Regex.IsMatch(tipAmount.Text, @"^\d*[.]?\d*$"))
                {
                    PublicResources.MainGrid.Children.Add(new View.Controls.TextPrompt("配送小费必须是正数！", 1000));
                    tipAmount.Focus();
                    return;
                }
            }else{
                // Overwriting the boxes with "0" makes the conversion below yield 0 for both
                // values under option 0, whatever the user typed before switching.
                tipAmount.Text = "0";
                shippingFee.Text = "0";
            }
            funPartialMeiTuanDistribution(distribution, Convert.ToSingle(tipAmount.Text), Convert.ToSingle(shippingFee.Text));
        }
    }
}
