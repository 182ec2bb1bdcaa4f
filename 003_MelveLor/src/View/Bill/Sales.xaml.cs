/*
 * Hosts a sales report whose SalesController learns at construction whether it covers
 * anti-settlement records. Refresh commands go to the controller's RefreshCommand with their
 * parameter.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using BLL.Impl;
using BLL.Interface;
using MelveLor.ViewModel.Bill;
using DAL;
using Selvania.Common.Interface;

namespace MelveLor.View.Bill
{
    /// <summary>
    /// Sales.xaml 的交互逻辑
    /// </summary>
    public partial class Sales : UserControl
    {
        SalesController controller;
        public Sales(bool isAntiSettlement)
        {
            InitializeComponent();
            // BillMain passes true for 反结账报表 and false for 销售报表.
            DataContext =  controller = new SalesController { IsAntiSettlement= isAntiSettlement };
        }

        private void Refresh_Executed(object sender, ExecutedRoutedEventArgs e)
        {
            controller.RefreshCommand.Execute(e.Parameter);
        }
    }
}
