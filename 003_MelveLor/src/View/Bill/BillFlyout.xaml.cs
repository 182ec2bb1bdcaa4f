/*
 * Code-behind for a user control that only loads its XAML-defined content.
 */
using System.Windows.Controls;

namespace MelveLor.View.Bill
{
    /// <summary>
    /// BillFlyout.xaml 的交互逻辑
    /// </summary>
    public partial class BillFlyout : UserControl
    {
        public BillFlyout()
        {

            InitializeComponent();
        }
    }
}
