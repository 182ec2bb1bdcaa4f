/*
 * Asks for a quantity no greater than MaxSum. It checks the text while it is typed and again when
 * confirmed, then passes the accepted amount to the continueFun subscriber and removes itself from
 * the shared view. Count holds the last value accepted by the text handler, and that is the value
 * passed on.
 */
using System;
using System.Windows;
using System.Windows.Input;
using MelveLor.View.Controls;

namespace MelveLor.Counter
{
    /// <summary>
    /// MyConfirm.xaml 的交互逻辑
    /// </summary>
    public partial class MyConfirm {
        public double MaxSum;
        public event ContinueFun continueFun;
        private double Count=1;
        public MyConfirm(Double MaxSum) {
            this.MaxSum = MaxSum;
            // Convert.ToInt32 rounds to the nearest integer and sends halves to the even
            // neighbour, so a MaxSum of 2.5 starts Count at 2. Grid_Loaded later puts MaxSum into
            // the text box, and the text handler then overwrites Count from it.
            Count = Convert.ToInt32(MaxSum);
            InitializeComponent();
            
        }
        public MyConfirm() {
            InitializeComponent();
        }

        private void txtCount_TextChanged(object sender, System.Windows.Controls.TextChangedEventArgs e) {
            // Accepts digits with an optional single leading plus and an optional fraction, such
            // as "3", "+3" or "2.5". Inputs like "-1", ".5" or "1e3" fail and set Count to 0.
            if (!System.Text.RegularExpressions.Regex.IsMatch(txtCount.Text, "^[+]{0,1}(\\d+)$|^[+]{0,1}(\\d+\\.\\d+)$"))
            {
                PublicResources.MainGrid.Children.Add(new TextPrompt("输入的数量不是数字", 1000));
                Count = 0;
            }
            else if (Convert.ToDouble(txtCount.Text) > MaxSum)
            {
                PublicResources.MainGrid.Children.Add(new TextPrompt("输入数量大于实际数量（"+MaxSum+"）", 1000));
                Count =0;
            } else
            {
                Count = Convert.ToDouble(txtCount.Text);
            }
        }


        public void btnOK_Click(object sender, RoutedEventArgs e) {
            double value;
            if (!double.TryParse(txtCount.Text, out value)) {
                PublicResources.MainGrid.Children.Add(new TextPrompt("输入的数量不是数字", 1000));
            }
            else if (value > MaxSum) {
                PublicResources.MainGrid.Children.Add(new TextPrompt("输入数量大于实际数量（" + MaxSum + "）", 1000));
            }
            else {
                // Passes Count rather than the freshly parsed value, so the subscriber gets
                // whatever the text handler last stored.
                if (continueFun != null) continueFun(Count);
                PublicResources.remove(this);
            }
        }

        private void btnCance_Click(object sender, RoutedEventArgs e) {
            PublicResources.remove(this);
        }

        private void Grid_Loaded(object sender, RoutedEventArgs e) {
            txtCount.Text = MaxSum.ToString();
            labelMessage.Text = labelMessage.Text + MaxSum;
        }

        private void CloseButton_MouseDown(object sender, MouseButtonEventArgs e) {
            PublicResources.remove(this);
        }
    }
}
