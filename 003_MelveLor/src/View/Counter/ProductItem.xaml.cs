/*
 * Counter tile that shows either a product panel or an "add" panel, and on click raises the
 * ProductSelected routed command with its product (null for the add tile). Product tiles bind
 * WithoutImage and Products one-way to Global.Setting. A WithoutImage change reloads the picture.
 * A replaced product list makes the tile look up its product again by OnlineId, so bindings read
 * fresh values. Images are downloaded and resized to 90×90 on a thread-pool thread, then applied
 * on the dispatcher at idle priority.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using Selvania.Common;
using Selvania.Model;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Input;
using System.Windows.Media.Imaging;
using System.Windows.Threading;

namespace MelveLor.View.Counter
{
    /// <summary>
    /// 商品磁贴. isProduct 为 false 时是“新增”磁贴.
    /// 点击时执行 ProductSelected 路由命令, 参数为商品（新增磁贴为 null）.
    /// </summary>
    public partial class ProductItem : UserControl
    {
        /// <summary>
        /// 选择了商品
        /// </summary>
        public static readonly RoutedCommand ProductSelected = new RoutedCommand("ProductSelected", typeof(ProductItem));

        /// <summary>
        /// The change callback calls LoadImage, so switching the setting hides or reloads the
        /// picture at once; the default is false.
        /// </summary>
        public static DependencyProperty WithoutImageProperty = DependencyProperty.Register("WithoutImage", typeof(bool), typeof(ProductItem)
            , new PropertyMetadata(false, (d, e) => (d as ProductItem).LoadImage()));

        /// <summary>
        /// 全局商品列表; 列表被替换时按 OnlineId 重新读取本磁贴的商品
        /// </summary>
        public static DependencyProperty ProductsProperty = DependencyProperty.Register("Products", typeof(List<Product>), typeof(ProductItem)
            , new PropertyMetadata(new List<Product>(), (d, e) => (d as ProductItem).OnProductsChanged()));

        /// <summary>
        /// 购物车中的商品数量（商品Id -> 数量）
        /// </summary>
        public static DependencyProperty ProductsOfShoppingProperty = DependencyProperty.Register("ProductsOfShopping", typeof(Dictionary<int, decimal>), typeof(ProductItem)
            , new PropertyMetadata(new Dictionary<int, decimal>()));

        /// <summary>
        /// Backing field for Product; the same object is also put into DataContext, which the XAML
        /// bindings read.
        /// </summary>
        private Product product;

        public ProductItem(bool isProduct)
        {
            InitializeComponent();

            panel_product.Visibility = isProduct ? Visibility.Visible : Visibility.Collapsed;
            panel_add.Visibility = isProduct ? Visibility.Collapsed : Visibility.Visible;
            // Only product tiles bind to the settings; the add tile keeps the defaults and never
            // loads a picture, because its Product stays null.
            if (isProduct)
            {
                SetBinding(WithoutImageProperty, new Binding("WithoutImage") { Source = Global.Setting, Mode = BindingMode.OneWay });
                SetBinding(ProductsProperty, new Binding("Products") { Source = Global.Setting, Mode = BindingMode.OneWay });
            }
        }

        public List<Product> Products
        {
            get { return (List<Product>)GetValue(ProductsProperty); }
            set { SetValue(ProductsProperty, value); }
        }

        public Dictionary<int, decimal> ProductsOfShopping
        {
            get { return (Dictionary<int, decimal>)GetValue(ProductsOfShoppingProperty); }
            set { SetValue(ProductsOfShoppingProperty, value); }
        }

        private void OnProductsChanged()
        {
            // There is nothing to refresh before a product is assigned or when the list is null; a
            // product missing from the new list keeps the old instance.
            if (Product == null || Products == null) return;
            var p = Products.FirstOrDefault(q => q.OnlineId == Product.OnlineId);
            if (p == null) return;
            // 重新赋值, 使绑定读取新的沽清数量
            DataContext = null;
            Product = p;
        }

        /// <summary>
        /// 是否无图
        /// </summary>
        public bool WithoutImage
        {
            get { return (bool)GetValue(WithoutImageProperty); }
            set { SetValue(WithoutImageProperty, value); }
        }

        /// <summary>
        /// 磁贴宽度
        /// </summary>
        public double DesignWidth
        {
            get { return border.Width; }
            // Non-positive widths are ignored, so the width from XAML stays.
            set { if (value > 0) border.Width = value; }
        }

        /// <summary>
        /// 商品
        /// </summary>
        public Product Product
        {
            get { return product; }
            set
            {
                // Setting DataContext and then calling LoadImage keeps the text bindings and the
                // picture in step with the new product.
                product = value;
                DataContext = value;
                LoadImage();
            }
        }

        private void Button_Click(object sender, RoutedEventArgs e)
        {
            // This tile is passed as the command target, so the command routes upward from here to
            // whichever ancestor handles ProductSelected.
            ProductSelected.Execute(Product, this);
        }

        private void LoadImage()
        {
            // Visibility follows the setting even when Product is null.
            img_product.Visibility = WithoutImage ? Visibility.Collapsed : Visibility.Visible;

            if (WithoutImage || Product == null)
            {
                img_product.Source = null;
                return;
            }

            if (string.IsNullOrEmpty(Product.Images))
            {
                img_product.Source = PublicResources.DefaultImageOfProduct;
                return;
            }

            // Images 为 JSON, 取第一张的 code 拼在 Global.ImagesUrl 之后
            var token = JsonConvert.DeserializeObject<JToken>(Product.Images);
            var img = token.GetValue<string>("[0].code");
            if (img == null)
            {
                img_product.Source = PublicResources.DefaultImageOfProduct;
                return;
            }

            // The download and resize run off the UI thread; the result goes back through
            // DispatcherHelper, because a WPF element such as img_product may only be changed on
            // its own thread.
            ThreadPool.QueueUserWorkItem(a =>
            {
                var result = ImageHelper.LoadImage(Global.ImagesUrl + img, (stream) =>
                {
                    return ImageHelper.ResizeImage(stream, 90, 90);
                });

                DispatcherHelper.BeginInvoke(new Action(() =>
                {
                    // A failed load shows the default product image instead of leaving the tile
                    // blank.
                    img_product.Source = result.IsSucc ? new BitmapImage(result.Data) : PublicResources.DefaultImageOfProduct;
                }), DispatcherPriority.ApplicationIdle);
            });
        }
    }
}
