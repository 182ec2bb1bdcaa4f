/*
 * A list row that shows one PListItementity as "Id Name x count" on a light grey background.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;

namespace MelveLor
{
    /// <summary>
    /// PListItem.xaml 的交互逻辑
    /// </summary>
    public partial class PListItem : UserControl
    {
        public PListItementity entity;
        public PListItem()
        {
            InitializeComponent();
        }
        public PListItem(PListItementity entity)
        {
            this.entity = entity;
            InitializeComponent();
        }

        private void Grid_Loaded(object sender, RoutedEventArgs e)
        {
            if (entity!=null)
                {
                    // A control built with the parameterless constructor has no entity and keeps
                    // its label text from the markup.
                    label.Text = entity.Id + " " + entity.ItemName + " x " + entity.count;
                }
                this.Background = new SolidColorBrush(System.Windows.Media.Color.FromRgb(235, 234, 240));
                
        }

    }
}
