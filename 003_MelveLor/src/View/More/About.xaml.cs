/*
 * A user control that, when shown, adds itself to the shared main grid, and whose cancel button
 * removes it again through PublicResources.remove.
 */
using MelveLor.ViewModel.More;
using System.Windows;
using System.Windows.Controls;

namespace MelveLor.View.More
{
    public partial class About : UserControl
    {
        public About()
        {
            InitializeComponent();
        }

        public void Show()
        {
            PublicResources.MainGrid.Children.Add(this);
        }

        private void Btn_Cancel_Click(object sender, RoutedEventArgs e)
        {
            PublicResources.remove(this);
        }
    }
}
