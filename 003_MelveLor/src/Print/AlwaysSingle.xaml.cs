using System.Collections.Generic;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;

namespace MelveLor.Print
{
    /// <summary>
    /// 总单小票模板预览
    /// </summary>
    public partial class AlwaysSingle : UserControl
    {
        public PrintEntity entity;

        List<TextBlock> AllLabel = new List<TextBlock>();

        public AlwaysSingle()
        {
            InitializeComponent();
            this.maingrid.Width = 314.96062992125985;
            PublicResources.findEle(maingrid, AllLabel, Te_MouseEnter, Te_MouseLeave, Te_MouseDown);
        }

        /// <summary>
        /// 选中标签: 其余标签恢复白色, 选中的标签变灰并记为 PublicResources.SelectLabel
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
    }
}
