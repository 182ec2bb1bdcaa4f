/*
 * Shows an order label whose text blocks can be highlighted and selected through the same
 * PublicResources.findEle and PublicResources.SelectLabel scheme as the other labels. Both
 * constructors fix maingrid's width and choose between a table number and a daily serial number
 * from the global IsDinner setting. The PrintEntity passed to the second constructor is only
 * stored here; none of its values are copied into the controls.
 */
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;

namespace MelveLor.Print
{
    /// <summary>
    /// 点菜标签
    /// </summary>
    public partial class CommodityLabel2 : UserControl
    {
        public PrintEntity entity;
        List<TextBlock> AllLabel = new List<TextBlock>();
        public CommodityLabel2()
        {
            InitializeComponent();
            // A fixed width in device-independent units, set before findEle runs.
            maingrid.Width = 314.96062992125985;
            PublicResources.findEle(this.maingrid, AllLabel, Te_MouseEnter, Te_MouseLeave, Te_MouseDown);
            // Hidden keeps the hidden element's layout space, so the other fields do not shift.
            // Dinner mode hides the serial number, and any other mode hides the table number.
            if (Selvania.Common.Global.Setting.IsDinner)
            {
                everydaySerialnumber.Visibility = Visibility.Hidden;
            }
            else
            {
                tableNumber.Visibility = Visibility.Hidden;
            }
        }

        /// <summary>
        /// Does the same setup as the parameterless constructor, and also keeps the entity for
        /// later use.
        /// </summary>
        public CommodityLabel2(PrintEntity entity)
        {
            InitializeComponent();
            this.entity = entity;
            maingrid.Width = 314.96062992125985;
            PublicResources.findEle(this.maingrid, AllLabel, Te_MouseEnter, Te_MouseLeave, Te_MouseDown);
            if (Selvania.Common.Global.Setting.IsDinner)
            {
                everydaySerialnumber.Visibility = Visibility.Hidden;
            }
            else
            {
                tableNumber.Visibility = Visibility.Hidden;
            }
        }

        /// <summary>
        /// Resets every registered label to white before shading the clicked one, keeping a single
        /// grey selection.
        /// </summary>
        private void Te_MouseDown(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
            foreach (TextBlock t in AllLabel)
            {
                t.Background = new SolidColorBrush(Color.FromRgb(255, 255, 255));
            }
            TextBlock s = sender as TextBlock;
            PublicResources.SelectLabel = s;
            s.Background = new SolidColorBrush(Color.FromRgb(200, 200, 200));
        }
        private void Te_MouseLeave(object sender, System.Windows.Input.MouseEventArgs e)
        {
            TextBlock t = sender as TextBlock;
            // Leaves the shared selection grey and restores white only on labels that are not
            // selected.
            if (PublicResources.SelectLabel != t)
            {
                t.Background = new SolidColorBrush(Color.FromRgb(255, 255, 255));
            }

        }
        private void Te_MouseEnter(object sender, System.Windows.Input.MouseEventArgs e)
        {
            TextBlock t = sender as TextBlock;
            t.Background = new SolidColorBrush(Color.FromRgb(200, 200, 200));
        }
    }
}
