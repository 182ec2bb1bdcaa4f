/*
 * Defines a label print layout. Its parameterless constructor fixes the grid width and attaches
 * hover and click highlighting to the labels found in maingrid. It then shows either the table
 * number or the daily serial number field, depending on Setting.IsDinner.
 */
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Input;
using System.Windows.Media;

namespace MelveLor.Print
{
    /// <summary>
    /// LabelFk1.xaml 的交互逻辑
    /// </summary>
    public partial class LabelFk1 : UserControl
    {
        public PrintEntity entity;
        
        private List<TextBlock> AllLabel = new List<TextBlock>();
        public LabelFk1()
        {
            InitializeComponent();
            this.maingrid.Width = 314.96062992125985;
            PublicResources.findEle(maingrid, AllLabel, Te_MouseEnter, Te_MouseLeave, Te_MouseDown);

            // Hidden, unlike Collapsed, keeps the hidden field's space in the layout.
            if (Selvania.Common.Global.Setting.IsDinner)
            {
                everydaySerialnumber.Visibility = Visibility.Hidden;
            }
            else
            {
                tableNumber.Visibility = Visibility.Hidden;
            }
        }
        public LabelFk1(PrintEntity entity, string type)
        {
        }

        private void Te_MouseDown(object sender, MouseButtonEventArgs e)
        {
            // Resets every collected label to white, then greys the clicked one and records it in
            // PublicResources.SelectLabel.
            for (int i = 0; i < AllLabel.Count; i++)
            {
                AllLabel[i].Background = new SolidColorBrush(Color.FromRgb(255, 255, 255));
            }

            TextBlock sd = sender as TextBlock;
            PublicResources.SelectLabel = sd;
            sd.Background = new SolidColorBrush(Color.FromRgb(200, 200, 200));
        }

        private void Te_MouseLeave(object sender, MouseEventArgs e)
        {
            TextBlock sd = sender as TextBlock;
            // Leaving a label clears its hover grey unless it is the selected one.
            if (PublicResources.SelectLabel != sd)
            {
                sd.Background = new SolidColorBrush(Color.FromRgb(255, 255, 255));
            }
        }

        private void Te_MouseEnter(object sender, MouseEventArgs e)
        {
            TextBlock sd = sender as TextBlock;
            sd.Background = new SolidColorBrush(Color.FromRgb(200, 200, 200));
        }

    }
}
