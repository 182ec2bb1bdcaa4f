/*
 * Printer settings panel bound to a new controller whose PrintModel is set to the printer type
 * passed in.
 */
using MelveLor.ViewModel.Print;
using System.Windows.Controls;

namespace MelveLor.View.Print
{
    /// <summary>
    /// PrinterSetting.xaml 的交互逻辑
    /// </summary>
    public partial class PrinterSetting : UserControl
    {
        public PrinterSetting(int printerType)
        {
            InitializeComponent();
            DataContext = new PrinterSettingController() { PrintModel = printerType };
        }
    }
}
