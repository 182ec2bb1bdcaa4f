/*
 * Hosts the goods report with its own GoodsReportController as data context. It forwards the
 * Refresh command's parameter to that controller's SearchCommand.
 */
using MelveLor.ViewModel.Bill;
using Selvania.Common.Interface;
using DAL;
using BLL.Interface;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace MelveLor.View.Bill
{
    /// <summary>
    /// GoodsReport.xaml 的交互逻辑
    /// </summary>
    public partial class GoodsReport : UserControl
    {
        GoodsReportController controller;
        public GoodsReport()
        {
            InitializeComponent();
            DataContext = controller = new GoodsReportController();
        }

        private void Refresh_Executed(object sender, ExecutedRoutedEventArgs e)
        {
            controller.SearchCommand.Execute(e.Parameter);
        }
    }
}
