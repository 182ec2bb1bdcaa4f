/*
 * Overlay for editing one kitchen printer model: the controller's Exiting removes it from the main
 * grid, and its Saved removes it and then invokes this view's own Saved action so the opener can
 * react.
 */
using System.Windows;
using System.Windows.Controls;
using Selvania.Model;
using MelveLor.ViewModel.Print;

namespace MelveLor.View.Print
{
    /// <summary>
    /// PrinterSettingDetail.xaml 的交互逻辑
    /// </summary>
    public partial class PrinterSettingDetail : UserControl
    {
        public PrinterSettingDetail(CateringKitchenPrinterModel printerModel)
        {
            InitializeComponent();
            DataContext = new PrinterSettingDetailController(printerModel)
            {
                Exiting = this.Close,
                Saved = new System.Action(() => {
                    Close();
                    Saved?.Invoke();
                })
            };
        }

        /// <summary>
        /// The lambda reads this property when the save happens, so a caller may assign it at any
        /// time after construction.
        /// </summary>
        public System.Action Saved { get; set; }

        private void Close()
        {
            PublicResources.MainGrid.Children.Remove(this);
        }

        public void Show()
        {
            PublicResources.MainGrid?.Children.Add(this);
        }
    }
}
