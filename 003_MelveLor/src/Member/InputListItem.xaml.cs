/*
 * Row control for the customer input list. The constructor stores nineteen strings, and when its
 * Grid's Loaded event fires each one is copied into the matching text element, so sN always ends
 * up in labelN.
 */
using System.Windows;
using System.Windows.Controls;

namespace MelveLor.Member {
    /// <summary>
    /// InputListItem.xaml 的交互逻辑
    /// 顾客输入列表的行Control
    /// </summary>
    public partial class InputListItem : UserControl
    {
        /// <summary>
        /// Each sN holds the constructor's Nth argument until Grid_Loaded reads it. The fields are
        /// not written anywhere else, so a row's text is fixed at construction.
        /// </summary>
        private string s1;
        private string s2;
        private string s3;
        private string s4;
        private string s5;
        private string s6;
        private string s7;
        private string s8;
        private string s9;
        private string s10;
        private string s11;
        private string s12;
        private string s13;
        private string s14;
        private string s15;
        private string s16;
        private string s17;
        private string s18;
        private string s19;

        public InputListItem(string s1, string s2, string s3, string s4, string s5, string s6, string s7, string s8, string s9, string s10, string s11, string s12, string s13, string s14, string s15, string s16, string s17, string s18, string s19)
        {
            // InitializeComponent runs before the fields are set, but no label is written here;
            // the display is filled only in Grid_Loaded.
            this.InitializeComponent();
            this.s1 = s1;
            this.s2 = s2;
            this.s3 = s3;
            this.s4 = s4;
            this.s5 = s5;
            this.s6 = s6;
            this.s7 = s7;
            this.s8 = s8;
            this.s9 = s9;
            this.s10 = s10;
            this.s11 = s11;
            this.s12 = s12;
            this.s13 = s13;
            this.s14 = s14;
            this.s15 = s15;
            this.s16 = s16;
            this.s17 = s17;
            this.s18 = s18;
            this.s19 = s19;
        }

        /// <summary>
        /// Copies every stored string to its label in one pass. WPF can raise Loaded again when the
        /// control re-enters the visual tree, and then the same values are simply re-applied.
        /// </summary>
        private void Grid_Loaded(object sender, RoutedEventArgs e)
        {
            this.label1.Text = this.s1;
            this.label2.Text = this.s2;
            this.label3.Text = this.s3;
            this.label4.Text = this.s4;
            this.label5.Text = this.s5;
            this.label6.Text = this.s6;
            this.label7.Text = this.s7;
            this.label8.Text = this.s8;
            this.label9.Text = this.s9;
            this.label10.Text = this.s10;
            this.label11.Text = this.s11;
            this.label12.Text = this.s12;
            this.label13.Text = this.s13;
            this.label14.Text = this.s14;
            this.label15.Text = this.s15;
            this.label16.Text = this.s16;
            this.label17.Text = this.s17;
            this.label18.Text = this.s18;
            this.label19.Text = this.s19;

        }
    }
}
