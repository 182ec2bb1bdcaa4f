/*
 * Selectable tab item that shows a title, or an image when productcategory_id is -2, and recolours
 * itself on hover and selection. A press and release under 0.15 seconds counts as a click: every
 * item in the parent panel is deselected, then this one is selected, which notifies cm through
 * ItemClick. Brush properties are applied as they are set or at selection time. BgSelectColor must
 * be set before BgDisSelectColor, because that setter derives the side-bar colour from it.
 */
using Selvania.Model;
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;

namespace MelveLor.Counter
{
    /// <summary>
    /// ClassificationItem.xaml 的交互逻辑
    /// </summary>
    public partial class ClassificationItem : UserControl
    {
        public string title = "";
        /// <summary>
        /// The value -2 makes the item show its image instead of the title.
        /// </summary>
        public int productcategory_id = 0;
        public Brush BgSelectColor { get; set; }
        private Brush bgdisselectcolor;
        /// <summary>
        /// Also paints left and right with a brush derived from BgSelectColor's colour, which must
        /// already be a SolidColorBrush.
        /// </summary>
        public Brush BgDisSelectColor
        {
            get { return this.bgdisselectcolor; }
            set
            {
                this.bgdisselectcolor = value;
                this.grid.Background = this.bgdisselectcolor;
                this.left.Background = this.right.Background = new SolidColorBrush(PublicResources.GetDark(( BgSelectColor as SolidColorBrush).Color, 60));
            }
        }
        /// <summary>
        /// Applied only when SetSelect(true) runs, unlike WordDisSelectColor, which is applied as
        /// soon as it is set.
        /// </summary>
        public Brush WordSelectColor { get; set; }
        private Brush worddisselectcolor;
        public Brush WordDisSelectColor
        {
            get { return this.worddisselectcolor; }
            set
            {
                this.worddisselectcolor = value;
                this.label.Foreground = this.worddisselectcolor;
            }
        }

        public Selvania.Model.CateringRegionModel cateringRegionModel;

        public ClassificationItem()
        {
            InitializeComponent();
        }

        public ClassificationItem(string title, int productcategory_id)
        {
            InitializeComponent();
            this.title = title;
            this.productcategory_id = productcategory_id;
            if (productcategory_id == -2)
            {
                this.label.Visibility = Visibility.Hidden;
                this.image.Visibility = Visibility.Visible;
            }
        }
        public ClassMenu cm;
        /// <summary>
        /// The title from the constructor reaches the label only here, on load.
        /// </summary>
        private void Grid_Loaded(object sender, RoutedEventArgs e)
        {
            this.label.Text = title;
        }
        /// <summary>
        /// Seconds since the Unix epoch at the last mouse down, compared against in
        /// UserControl_MouseUp.
        /// </summary>
        private double shijian = 0;
        private void UserControl_MouseDown(object sender, MouseButtonEventArgs e)
        {
            System.TimeSpan ts = System.DateTime.UtcNow - new DateTime(1970, 1, 1, 0, 0, 0, 0);
            shijian = ts.TotalSeconds;
        }

        /// <summary>
        /// Example: down at 100.00 s and up at 100.10 s gives 0.10, a click; up at 100.20 s gives
        /// 0.20 and nothing happens, so long presses do not select. The loop casts every sibling to
        /// ClassificationItem, so the parent panel must hold only these items.
        /// </summary>
        private void UserControl_MouseUp(object sender, MouseButtonEventArgs e)
        {
            System.TimeSpan ts = System.DateTime.UtcNow - new DateTime(1970, 1, 1, 0, 0, 0, 0);
            if (ts.TotalSeconds - shijian < 0.15)
            {
                if (this.Parent != null)
                {
                    foreach (ClassificationItem ci in (this.Parent as Panel).Children)
                    {
                        ci.SetSelect(false);
                    }
                }
                this.SetSelect(true);
            }
        }
        private bool isSelect = false;
        /// <summary>
        /// Deselecting never calls cm, so only the newly selected item reports to it, and
        /// cm.ItemClick runs before the colours change.
        /// </summary>
        public void SetSelect(bool b)
        {
            isSelect = b;
            if (isSelect)
            {
                if (cm != null)
                    cm.ItemClick(this);

                grid.Background = this.BgSelectColor;
                label.Foreground = this.WordSelectColor;
            }
            else
            {
                this.grid.Background = this.bgdisselectcolor;
                this.label.Foreground = this.worddisselectcolor;
            }
        }

        private void grid_MouseEnter(object sender, MouseEventArgs e)
        {
            this.grid.Background = this.BgSelectColor;
        }

        /// <summary>
        /// Hover always shows BgSelectColor, so leaving picks the brush from isSelect.
        /// </summary>
        private void grid_MouseLeave(object sender, MouseEventArgs e)
        {
            if (isSelect)
            {
                this.grid.Background = this.BgSelectColor;
            }
            else
            {
                this.grid.Background = this.bgdisselectcolor;
            }
        }

    }
}
