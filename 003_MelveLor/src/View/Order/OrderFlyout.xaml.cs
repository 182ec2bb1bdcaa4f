/*
 * A user control whose code-behind does nothing beyond loading its XAML-defined layout.
 */
using System.Windows.Controls;

namespace MelveLor.View.Order
{
    /// <summary>
    /// OrderFlyout.xaml 的交互逻辑
    /// </summary>
    public partial class OrderFlyout : UserControl
    {
        public OrderFlyout()
        {
            InitializeComponent();
        }
    }
}
