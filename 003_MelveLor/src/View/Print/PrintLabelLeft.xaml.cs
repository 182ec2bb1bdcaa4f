/*
 * Loads the XAML layout of this user control and adds no behaviour of its own.
 */
using System.Windows;
using System.Windows.Controls;

namespace MelveLor.View.Print
{
    /// <summary>
    /// PrintLabelLeft.xaml 的交互逻辑
    /// </summary>
    public partial class PrintLabelLeft : UserControl
    {
        public PrintLabelLeft()
        {
            InitializeComponent();
        }
    }
}
