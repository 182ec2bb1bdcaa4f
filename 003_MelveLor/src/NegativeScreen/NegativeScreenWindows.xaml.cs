/*
 * A customer-facing window for a second monitor that mirrors the cashier counter view and runs an
 * image slideshow. The constructor registers the window in PublicResources.Windows2 and covers the
 * second screen's bounds when at least two screens exist. It then resets the labels through clear
 * and starts loading the slideshow images. shuaxing copies label text and visibility from a
 * CounterMain and rebuilds the cart list from its PItem children. The slideshow URLs come from a
 * comma-separated user setting, and each image is fetched on a worker thread and added to the
 * slides on the dispatcher thread.
 */
using MelveLor.View.Controls;
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Media;
using System.Windows.Shapes;
using Selvania.Common;
using System.Linq;
using Selvania.Model;

namespace MelveLor.NegativeScreen
{
    /// <summary>
    /// NegativeScreenWindows.xaml 的交互逻辑
    /// </summary>
    public partial class NegativeScreenWindows : Window
    {
        /// <summary>
        /// Holds the order_product of the last PItem visited by shuaxing, and each item overwrites
        /// it.
        /// </summary>
        private order_product orderProduct = null;
        public NegativeScreenWindows()
        {
            InitializeComponent();
            PublicResources.Windows2 = this;
            // With a single screen, the window keeps the position and size set in its XAML.
            if (System.Windows.Forms.Screen.AllScreens.Length >= 2)
            {
                System.Drawing.Rectangle r = System.Windows.Forms.Screen.AllScreens[1].Bounds;
                this.Top = r.Top;
                this.Left = r.Left;
                this.Width = r.Width;
                this.Height = r.Height;
            }
            // Borderless and fixed-size so the window fills the monitor bounds set just above.
            this.WindowStyle = WindowStyle.None;
            this.ResizeMode = ResizeMode.NoResize;
            clear();
            // In catering mode the danhao element is removed from the layout through
            // PublicResources.remove.
            if (Global.Setting.IsCatering) PublicResources.remove(danhao);
            LoadImagesOfSecondScreen();
        }
        /// <summary>
        /// Reads controls of counterMain, so it runs on the UI thread. The item count label counts
        /// every child of counterMain.carlist, but the sum covers only PItem children.
        /// </summary>
        public void shuaxing(Counter.CounterMain counterMain)
        {
            carlist.Children.Clear();
            this.label6.Text = counterMain.label6.Text;
            this.label5.Text = counterMain.label5.Text;
            this.lblCurrentTime.Text = counterMain.lblCurrentTime.Text;
            this.label.Text = counterMain.carlist.GetChildren().Count + "";
            this.label7.Text = counterMain.label7.Text;
            this.label8.Text = counterMain.label8.Text;
            this.label7.Visibility = counterMain.label7.Visibility;
            this.label8.Visibility = counterMain.label8.Visibility;
            this.label9.Text = counterMain.label9.Text;
            decimal sum = 0;
            foreach (var item in counterMain.carlist.GetChildren())
            {
                if (item is PItem)
                {
                    this.orderProduct = (item as PItem).entity.orderProduct;
                    sum += this.orderProduct.product_total;
                    OrderList.OrderMessageItem om = new OrderList.OrderMessageItem(this.orderProduct, true);
                    carlist.Children.Add(om);
                }
            }
            this.lblOrder.Text = counterMain.lblOrder.Text;
            // Math.Round on a decimal rounds half to even, so a sum of 13.345 is shown as 13.34.
            this.label15.Text = Math.Round(sum, 2) + "";
        }
        /// <summary>
        /// Puts the window in its idle state. The time label is filled once here and does not tick
        /// on its own.
        /// </summary>
        public void clear()
        {
            carlist.Children.Clear();
            this.label6.Text = "待选定";
            this.lblCurrentTime.Text = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
            this.label9.Text = "当前时间：";
            this.label8.Visibility = this.label7.Visibility = Visibility.Hidden;
            this.label15.Text = "¥0";
            this.label.Text = "0";
        }
        public void LoadImagesOfSecondScreen()
        {
            var text = DataHelper.GetUserConfigValue("WpfShufflingFigure", "WpfShufflingFigure", "");
            // An empty or whitespace setting leaves the slideshow with an empty image list.
            if (string.IsNullOrWhiteSpace(text))
            {
                this.slides.Images = new List<ImageSource>();
                return;
            }
            var newImages = new List<ImageSource>();
            var urls = text.Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries);
            foreach (var url in urls)
            {
                // Each queued lambda captures its own copy of the URL.
                var tmpUrl = url;
                ThreadHelper.QueueUserWorkItem(() =>
                {
                    var result = ImageHelper.LoadImage(Global.ImagesUrl + tmpUrl);
                    // newImages is changed only inside this dispatcher callback, so adds from
                    // different workers run one at a time. Failed loads are skipped, images appear
                    // in the order their loads finish rather than the configured order, and each
                    // success hands the slides a fresh copy of the list.
                    DispatcherHelper.Invoke(() =>
                    {
                        if (!result.IsSucc) return;
                        newImages.Add(new System.Windows.Media.Imaging.BitmapImage(result.Data));
                        this.slides.Images = newImages.ToList();
                    }, System.Windows.Threading.DispatcherPriority.Normal);

                });
            }
        }
    }
}
