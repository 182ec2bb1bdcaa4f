/*
 * Code-behind for a user control that only loads its XAML-defined content.
 */
using System.Windows;
using System.Windows.Controls;

namespace MelveLor.View.Bill
{
    /// <summary>
    /// Connect.xaml 的交互逻辑
    /// </summary>
    public partial class Connect : UserControl
    {
        public Connect()
        {
            InitializeComponent();
        }
    }
}
