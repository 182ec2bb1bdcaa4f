/*
 * Highlights text blocks on a label sheet when the mouse hovers over them and marks one as
 * selected on click. The constructor fixes the grid width and passes AllLabel and the three mouse
 * handlers to PublicResources.findEle. A click turns every TextBlock in AllLabel white, records
 * the clicked one in PublicResources.SelectLabel and turns it grey. Leaving a block turns it white
 * again unless it is the recorded selection, so hover and selection share the same grey.
 */
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Input;

namespace MelveLor.Print
{
    /// <summary>
    /// PreOrderSheet.xaml 的交互逻辑
    /// </summary>
    public partial class PreOrderSheet : UserControl
    {
        List<TextBlock> AllLabel = new List<TextBlock>();

        public PreOrderSheet()
        {
            InitializeComponent();
            maingrid.Width = 314.96062992125985;//标签纸的宽度
            PublicResources.findEle(maingrid, AllLabel, Te_MouseEnter, Te_MouseLeave, Te_MouseDown);
        }

        private void Te_MouseDown(object sender, MouseButtonEventArgs e)
        {
            foreach (TextBlock item in AllLabel)
            {
                item.Background = new SolidColorBrush(Color.FromRgb(255, 255, 255));
            }
            var s = sender as TextBlock;
            PublicResources.SelectLabel = s as TextBlock;
            s.Background = new SolidColorBrush(Color.FromRgb(200, 200, 200));
        }

        private void Te_MouseLeave(object sender, MouseEventArgs e)
        {
            var s = sender as TextBlock;
            if (PublicResources.SelectLabel != s)
            {
                s.Background = new SolidColorBrush(Color.FromRgb(255, 255, 255));
            }
        }

        private void Te_MouseEnter(object sender, MouseEventArgs e)
        {
            var s = sender as TextBlock;
            s.Background = new SolidColorBrush(Color.FromRgb(200, 200, 200));
        }
    }
}
