/*
 * A user control whose constructor only loads its XAML-defined layout.
 */
using MelveLor.ViewModel.Order;
using System.Windows.Controls;

namespace MelveLor.View.Order
{
    public partial class OrderMain : UserControl
    {
        public OrderMain()
        {
            InitializeComponent();
        }
    }
}
