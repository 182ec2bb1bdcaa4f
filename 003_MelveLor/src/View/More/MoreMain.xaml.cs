/*
 * The More page: on construction it binds a new MoreMainController, checks the shop radio button
 * and runs DisplayCommand with the 店铺信息 key; its button opens About.
 */
using MelveLor.ViewModel.More;
using System.Windows;
using System.Windows.Controls;

namespace MelveLor.View.More
{
    public partial class MoreMain : UserControl
    {
        public MoreMain()
        {
            InitializeComponent();
            var controller = new MoreMainController();
            DataContext = controller;
            radio_shop.IsChecked = true;
            controller.DisplayCommand.Execute("店铺信息");
        }

        private void Button_Click(object sender, RoutedEventArgs e)
        {
            new About().Show();
        }
    }
}
