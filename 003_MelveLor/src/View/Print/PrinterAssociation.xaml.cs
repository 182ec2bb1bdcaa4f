/*
 * Overlay for associating a printer: Show adds it to the shared main grid, and the controller's
 * Exiting callback removes it again.
 */
using MelveLor.ViewModel.Print;
using System.Windows;
using System.Windows.Controls;

namespace MelveLor.View.Print
{
    /// <summary>
    /// PrinterAssociation.xaml 的交互逻辑
    /// </summary>
    public partial class PrinterAssociation : UserControl
    {
        public PrinterAssociation(int printerId)
        {
            InitializeComponent();
            DataContext = new PrinterAssociationController(printerId)
            {
                Exiting = Close
            };
        }

        public void Show()
        {
            // When MainGrid is null, Show does nothing and the overlay is not displayed.
            PublicResources.MainGrid?.Children.Add(this);
        }

        private void Close()
        {
            PublicResources.MainGrid.Children.Remove(this);
        }
    }
}
