/*
 * Hosts the daily report with a new ConnectController as its data context. The Refresh command
 * passes its parameter on to that controller's SearchCommand.
 */
using MelveLor.ViewModel.Bill;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace MelveLor.View.Bill
{
    /// <summary>
    /// DailyReport.xaml 的交互逻辑
    /// </summary>
    public partial class DailyReport : UserControl
    {
        ConnectController controller;
        public DailyReport()
        {
            InitializeComponent();
            DataContext = controller = new ConnectController();
        }

        private void Refresh_Executed(object sender, ExecutedRoutedEventArgs e)
        {
            controller.SearchCommand.Execute(e.Parameter);
        }
    }
}
