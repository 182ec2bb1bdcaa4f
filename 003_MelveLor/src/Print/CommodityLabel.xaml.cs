/*
 * Lays out a product label with a name, spec, retail price, article number and a barcode drawn by
 * a Barcode element inside barcodeimage. The parameterless constructor shows a fixed sample code
 * and hands maingrid, AllLabel and the three mouse handlers to PublicResources.findEle. The
 * handlers give hover and click highlighting, and the clicked TextBlock is shared through
 * PublicResources.SelectLabel.
 */
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;

namespace MelveLor.Print
{
    public partial class CommodityLabel : UserControl
    {
        public PrintEntity entity;
        List<TextBlock> AllLabel = new List<TextBlock>();
        public CommodityLabel()
        {
            InitializeComponent();
            // The handlers below walk AllLabel, so this call supplies both the list they clear and
            // the events that reach them.
            PublicResources.findEle(this.maingrid, AllLabel, Te_MouseEnter, Te_MouseLeave, Te_MouseDown);
            Barcode barcode1 = new Barcode("6956367338680", 40);
            this.barCode.Text = "6956367338680";
            this.barcodeimage.Children.Add(barcode1);
        }

        /// <summary>
        /// Unlike the parameterless constructor, this one does not call findEle, so AllLabel stays
        /// empty here.
        /// </summary>
        public CommodityLabel(string name, string barco, string price, string huohao, string geige)
        {
            InitializeComponent();
            this.title.Text = name;
            this.q1.Text = geige;
            // += appends to the text already set in the markup rather than replacing it; the same
            // applies to the article number.
            this.retailPrice.Text += price;
            this.articleNumb.Text += huohao;
            // With a null barco, no barcode image is added and barCode gets null text.
            Barcode barcode1 = null;
            if (barco != null)
            {
                barcode1 = new Barcode(barco, 40);
            }
           
            this.barCode.Text = barco;
            if (barcode1 != null)
            {
                this.barcodeimage.Children.Add(barcode1);
            }
            
        }

       

        /// <summary>
        /// Clears every label to white, then marks the sender as the shared selection and shades it
        /// grey, so at most one label in AllLabel stays grey.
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
        /// <summary>
        /// The selected label keeps its grey shade after the pointer leaves.
        /// </summary>
        private void Te_MouseLeave(object sender, System.Windows.Input.MouseEventArgs e)
        {
            TextBlock t = sender as TextBlock;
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
