/*
 * A payment panel that mirrors an amount TextBox as a "¥" label and refreshes the label on every
 * text change. succ then hides the amount part, shows the success part, and removes the panel
 * after three seconds.
 */
using System;
using System.Windows.Controls;

namespace MelveLor.NegativeScreen
{
    /// <summary>
    /// fukuan.xaml 的交互逻辑
    /// </summary>
    public partial class fukuan : UserControl
    {
        public fukuan(TextBox money)
        {
            InitializeComponent();
            money.TextChanged += Money_TextChanged;
            // Multiplying by 100 and dividing by 100 does not round, so text 12.5 is shown as
            // ¥12.5.
            mon.Text = "¥" + (PublicResources.ToDouble(money.Text) * 100 / 100);
        }
        private void Money_TextChanged(object sender, TextChangedEventArgs e)
        {
            mon.Text = "¥" + (PublicResources.ToDouble((sender as TextBox).Text) * 100 / 100);
        }
        public void succ()
        {
            yuan.Visibility = System.Windows.Visibility.Hidden;
            success.Visibility = System.Windows.Visibility.Visible;
            // Removal goes through PublicResources.remove once the three-second timeout elapses.
            Selvania.Common.TimerHelper.SetTimeOut(() => PublicResources.remove(this), TimeSpan.FromSeconds(3));
        }
    }
}
