/*
 * Creates PrintMainController as DataContext, then checks the front desk radio button and runs
 * DisplayCommand with "前台设置", so that section shows when the view opens.
 */
using System.Windows;
using System.Windows.Controls;
using MelveLor.ViewModel.Print;

namespace MelveLor.View.Print
{
    /// <summary>
    /// PrintMain.xaml 的交互逻辑
    /// </summary>
    public partial class PrintMain : UserControl
    {
        PrintMainController controller;
        public PrintMain()
        {
            InitializeComponent();
            DataContext = controller = new PrintMainController();

            radio_front_desk.IsChecked = true;
            controller.DisplayCommand.Execute("前台设置");
        }
    }
}
