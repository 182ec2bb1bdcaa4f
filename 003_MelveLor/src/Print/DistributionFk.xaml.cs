/*
 * Shows a fixed-width printable layout whose text labels can be highlighted and selected by mouse.
 * The constructor sets the grid width and passes the grid, AllLabel and the three handlers to
 * PublicResources.findEle. The handlers work like those of DailyStatement: a click repaints all
 * labels white, greys the clicked one and records it in PublicResources.SelectLabel.
 */
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Input;
using System.Windows.Media;
using Selvania.IBLL.Map;
using Selvania.Model.Map;
using Selvania.BLL.Map;
using Selvania.IBLL.APPSET;
using Selvania.BLL.APPSET;
using Selvania.BLL;
using MelveLor.label;
using MahApps.Metro.Controls;

namespace MelveLor.Print
{
    public partial class DistributionFk : UserControl
    {
        /// <summary>
        /// A public field that other code can set; nothing shown here reads or assigns it.
        /// </summary>
        public PrintEntity entity;

        /// <summary>
        /// The selection is stored in PublicResources.SelectLabel, shared state that Te_MouseLeave
        /// reads to keep the selected label grey.
        /// </summary>
        private void Te_MouseDown(object sender, MouseButtonEventArgs e)
        {
            foreach (TextBlock item in AllLabel)
            {
                item.Background = new SolidColorBrush(Color.FromRgb(255, 255, 255));
            }
            TextBlock tb = sender as TextBlock;
            PublicResources.SelectLabel = tb;
            tb.Background = new SolidColorBrush(Color.FromRgb(200, 200, 200));
        }

        private void Te_MouseLeave(object sender, MouseEventArgs e)
        {
            TextBlock tb = sender as TextBlock;
            if (PublicResources.SelectLabel != tb)
            {
                tb.Background = new SolidColorBrush(Color.FromRgb(255, 255, 255));
            }
        }

        private void Te_MouseEnter(object sender, MouseEventArgs e)
        {
            TextBlock tb = sender as TextBlock;
            tb.Background = new SolidColorBrush(Color.FromRgb(200, 200, 200));
        }

        /// <summary>
        /// Field initializers run before the constructor body, so this list already exists when
        /// findEle receives it even though it is declared after the handlers.
        /// </summary>
        List<TextBlock> AllLabel = new List<TextBlock>();

        public DistributionFk()
        {
            InitializeComponent();
            // The width is set directly here, unlike DailyStatement's data constructor, which uses
            // PublicResources.SetPrintSize.
            this.maingrid.Width = 314.96062992125985;
            PublicResources.findEle(maingrid, AllLabel, Te_MouseEnter, Te_MouseLeave, Te_MouseDown);

        }
    }
}
