/*
 * Shows the image erweima.jpg, loaded from that relative path, in the qr image element when the
 * control is created.
 */
using System;
using System.Windows.Controls;
using System.Windows.Media.Imaging;

namespace MelveLor.NegativeScreen
{
    /// <summary>
    /// QrCode.xaml 的交互逻辑
    /// </summary>
    public partial class QrCode : UserControl
    {
        public QrCode()
        {
            this.InitializeComponent();
            BitmapImage bi3 = new BitmapImage();
            // BitmapImage.UriSource must be in a BeginInit/EndInit block
            bi3.BeginInit();
            bi3.UriSource = new Uri("erweima.jpg", UriKind.RelativeOrAbsolute);
            bi3.EndInit();
            // Freezing makes the bitmap read-only and usable from any thread.
            bi3.Freeze();
            this.qr.Source = bi3;
        }
    }
}
