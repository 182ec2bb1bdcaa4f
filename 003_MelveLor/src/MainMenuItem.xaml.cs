/*
 * A WPF menu item that swaps its background, image and label color between a selected and an
 * unselected look, all taken from plain properties. When its image loads, it applies the look that
 * matches IsSelect and copies Text into the label. A mouse press deselects every MainMenuItem in
 * the same parent panel that shares its GroupId, then selects itself, so each group acts like a
 * set of radio buttons. A private loop fades the alpha of a second grid's background down to zero.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Threading;

namespace MelveLor
{
    /// <summary>
    /// MainMenuItem.xaml 的交互逻辑
    /// </summary>
    public partial class MainMenuItem : UserControl
    {
        public ImageSource SelectImage
        {
            get;
            set;
        }

        public int GroupId
        {
            get;
            set;
        }

        public bool IsSelect
        {
            get;
            set;
        }

        public ImageSource UnSelectImage
        {
            get;
            set;
        }

        public string Text
        {
            get;
            set;
        }

        public Brush SelectTextColor
        {
            get;
            set;
        }

        public Brush UnSelectTextColor
        {
            get;
            set;
        }

        public Brush SelectBgColor
        {
            get;
            set;
        }

        public Brush UnSelectBgColor
        {
            get;
            set;
        }

        /// <summary>
        /// Alpha channel of colorgrid's background used by work; it starts at 0.
        /// </summary>
        private int A = 0;

        public MainMenuItem()
        {
            InitializeComponent();
        }

        /// <summary>
        /// These are plain CLR properties, so setting them later doesn't restyle the item; only
        /// this handler, SetSelect and UnSetSelect apply them.
        /// </summary>
        private void image_Loaded(object sender, RoutedEventArgs e)
        {
            if (this.IsSelect)
            {
                this.SetSelect();
            }
            else
            {
                this.UnSetSelect();
            }

            this.label.Text = this.Text;
        }

        #region 选择状态、取消选择状态
        /// <summary>
        /// 设置为选择状态
        /// </summary>
        public void SetSelect()
        {
            this.IsSelect = true;
            this.grid.Background = this.SelectBgColor;
            this.image.Source = this.SelectImage;
            this.label.Foreground = this.SelectTextColor;
        }

        public void UnSetSelect()
        {
            this.IsSelect = false;
            this.grid.Background = this.UnSelectBgColor;
            this.image.Source = this.UnSelectImage;
            this.label.Foreground = this.UnSelectTextColor;
        }
        #endregion

        #region 点击菜单项
        public void image_MouseDown(object sender, MouseButtonEventArgs e)
        {
            // Only siblings in the direct parent Panel are scanned, so items with the same GroupId
            // in other panels keep their state.
            Panel panel = this.Parent as Panel;

            foreach (var child in panel.Children)
            {
                if (child is MainMenuItem)
                {
                    // This also matches the item itself, which SetSelect re-selects right after
                    // the loop.
                    if ((child as MainMenuItem).GroupId == this.GroupId)
                    {
                        (child as MainMenuItem).UnSetSelect();
                    }
                }
            }

            this.SetSelect();
        }

        private void work()
        {
            bool flag = true;
            while (flag)
            {
                // Example: A = 25 goes to 15, then 5, then -5, which is clamped to 0 and painted
                // fully transparent before the loop ends.
                this.A -= 10;
                this.Dispatcher.Invoke(new Action(() =>
                {
                    if (this.A <= 0)
                    {
                        this.A = 0;
                        flag = false;
                    }
                    // Only the alpha changes; the red, green and blue channels stay fixed.
                    this.colorgrid.Background = new SolidColorBrush(Color.FromArgb((byte)A, 42, 196, 126));
                }));
                System.Threading.Thread.Sleep(100);
            }
        }
        #endregion
    }
}
