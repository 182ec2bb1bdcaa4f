/*
 * Shows one product tile that looks its product up by online id in Global.Setting.Products and
 * keeps it in step with the shared settings. On load it binds three dependency properties one way
 * to Global.Setting. Each change callback queues a refresh with DispatcherHelper.RunInSystemIdle.
 * Update drives the flag text, image, cart and stock figures, and the price and name, and a
 * product whose OnlineId is 0 is drawn as the add-new tile. The image is fetched on the thread
 * pool and applied back on the dispatcher. A click raises Z_MouseDown with a DishesItemEntity
 * unless stock is exhausted, or resets PublicResources.g_pitem when nobody listens.
 */
using Selvania.Common;
using Selvania.Model;
using Selvania.Model.Map;
using MelveLor.View.Counter;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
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

namespace MelveLor.Counter
{
    /// <summary>
    /// DishesItem.xaml 的交互逻辑
    /// </summary>
    public partial class DishesItem : UserControl
    {
        #region Bindings

        /// <summary>
        /// Shares ProductItem's Products property through AddOwner; a change reruns the product
        /// lookup by onlineIdOfProduct.
        /// </summary>
        public static DependencyProperty ProductsProperty =
            ProductItem.ProductsProperty.AddOwner(typeof(DishesItem), new PropertyMetadata(new List<Product>(), OnProductsChanged));

        public List<Product> Products
        {
            get { return (List<Product>)GetValue(ProductsProperty); }
            set { SetValue(ProductsProperty, value); }
        }

        private static void OnProductsChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            (d as DishesItem).OnProductsChanged();
        }

        /// <summary>
        /// Shares ProductItem's WithoutImage property; a change only reloads or hides the image.
        /// </summary>
        public static DependencyProperty WithoutImageProperty =
            ProductItem.WithoutImageProperty.AddOwner(typeof(DishesItem), new PropertyMetadata(OnWithoutImageChanged));

        public bool WithoutImage
        {
            get { return (bool)GetValue(WithoutImageProperty); }
            set { SetValue(WithoutImageProperty, value); }
        }

        private static void OnWithoutImageChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            (d as DishesItem).OnWithoutImageChanged();
        }


        /// <summary>
        /// Cart quantities keyed by product OnlineId; a change only refreshes the cart and stock
        /// figures through SetSoldOut.
        /// </summary>
        public static DependencyProperty ProductsOfShoppingProperty =
            ProductItem.ProductsOfShoppingProperty.AddOwner(typeof(DishesItem), new PropertyMetadata(new Dictionary<int, decimal>(), OnProductsOfShoppingChanged));

        public Dictionary<int, decimal> ProductsOfShopping
        {
            get { return (Dictionary<int, decimal>)GetValue(ProductsOfShoppingProperty); }
            set { SetValue(ProductsOfShoppingProperty, value); }
        }

        private static void OnProductsOfShoppingChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            (d as DishesItem).OnProductsOfShoppingChanged();
        }

        #endregion

        public bool isShow = true;

        /// <summary>
        /// Kept apart from Product so OnProductsChanged can find the product again after
        /// Global.Setting.Products is replaced.
        /// </summary>
        private readonly int onlineIdOfProduct;

        public DishesItem(int productId = 0)
        {
            InitializeComponent();
            onlineIdOfProduct = productId;
            // When no product matches, a new Product stands in so Update can run without a null
            // check on the first pass.
            Product = Global.Setting.Products.FirstOrDefault(q => q.OnlineId == productId);
            if (Product == null)
                Product = new Product();
            // Bindings wait for Loaded so they attach only once the tile is in the visual tree.
            Loaded += OnLoaded;
        }

        private void OnLoaded(object sender, RoutedEventArgs e)
        {
            // Unsubscribing first means a later Loaded, for example after the tile is re-added,
            // does not bind twice.
            Loaded -= OnLoaded;

            SetBinding(WithoutImageProperty, new Binding("WithoutImage")
            {
                Source = Global.Setting,
                Mode = BindingMode.OneWay,
            });

            // The add-new tile (OnlineId 0) follows only WithoutImage, so product list and cart
            // changes never reach it.
            if (Product != null && Product.OnlineId != 0)
            {
                SetBinding(ProductsProperty, new Binding("Products")
                {
                    Source = Global.Setting,
                    Mode = BindingMode.OneWay,
                });

                SetBinding(ProductsOfShoppingProperty, new Binding("ProductsOfShopping")
                {
                    Source = Global.Setting,
                    Mode = BindingMode.OneWay,
                });
            }

            // Runs once after binding so the tile is drawn even if no bound value changes.
            Update();
        }

        private void OnProductsChanged()
        {
            // The name carries GetHashCode so each tile's queued task has its own name.
            DispatcherHelper.RunInSystemIdle(new DelegateInfo
            {
                Name = "OnProductsChanged" + GetHashCode(),
                Task = new Action(() =>
                {
                   
                        // The lookup can now return null when the product has left the list;
                        // Update and its helpers all handle a null Product.
                        Product = Global.Setting.Products.FirstOrDefault(q => q.OnlineId == onlineIdOfProduct);
                    
                    Update();
                }),
            });
        }

        private void OnWithoutImageChanged()
        {
            DispatcherHelper.RunInSystemIdle(new DelegateInfo
            {
                Name = "OnWithoutImageChanged" + GetHashCode(),
                Task = new Action(() =>
                {

                    LoadImage();

                }),
            });
        }

        private void OnProductsOfShoppingChanged()
        {
            DispatcherHelper.RunInSystemIdle(new DelegateInfo
            {
                Name = "OnProductsOfShoppingChanged" + GetHashCode(),
                Task = new Action(() =>
                {
                   
                        SetSoldOut();
                    
                }),
            });
        }

        //设置购物车的值,没有时显示空而不是 0.00，超过 99 时显示 99+
        private string SetTextOfCount(decimal val)
        {
            // Examples: 0 or -1 give null, so nothing is shown; 150 gives "99+"; 2.5 gives "2.5";
            // 3 gives "3".
            if (val <= 0M)
                return null;
            if (val > 99M)
                return "99+";
            return val.ToString("0.##");
        }

        public Product Product { get; private set; }

        private void Update()
        {
            // Null or an OnlineId of 0 both count as the add-new tile.
            var isAddNew = Product == null || Product.OnlineId == 0;

            // Hidden rather than Collapsed keeps the tile's layout size unchanged.
            addGrid.Visibility = isAddNew ? Visibility.Visible : Visibility.Hidden;

            SetFlagTxt();

            LoadImage();

            SetSoldOut();

            // The add-new tile leaves price, name and specs as they were.
            if (isAddNew)
                return;

            // For example 12.50 is shown as "￥12.5" and 8 as "￥8".
            txt_price.Text = Product.UnitPriceOfOriginal.ToString("￥0.##");
            txt_name.Text = Product.Name;
            txt_specs.Text = Product.Specs;
        }

        private void SetFlagTxt()
        {
            if (Product == null)
            {
                txt_flag.Text = null;
                return;
            }

            // A product type of 2 wins over pricing method 1, so a weighed set still shows "套".
            if (Product.ProductType == 2)
                txt_flag.Text = "套";
            else if (Product.PricingMethod == 1)
                txt_flag.Text = "称";
            else
                txt_flag.Text = null;
        }

        private void LoadImage()
        {
            // WithoutImage from the shared settings collapses the image and skips any download.
            img_product.Visibility = Global.Setting.WithoutImage ? Visibility.Collapsed : Visibility.Visible;

            if (Global.Setting.WithoutImage)
            {
                img_product.Source = null;
                return;
            }

            if (Product == null || string.IsNullOrEmpty(Product.Images))
            {
                img_product.Source = PublicResources.DefaultImageOfProduct;
                return;
            }

            // Images holds a JSON array; only the code of its first entry is used, and a missing
            // code falls back to the default image.
            var token = JsonConvert.DeserializeObject<JToken>(Product.Images);
            var img = token.GetValue<string>("[0].code");

            if (img == null)
            {
                img_product.Source = PublicResources.DefaultImageOfProduct;
                return;
            }

            // Download and resize run on a pool thread; only the result is handed back to the
            // dispatcher at ApplicationIdle.
            ThreadPool.QueueUserWorkItem(a =>
            {
                var result = ImageHelper.LoadImage(Global.ImagesUrl + img, (stream) =>
                {
                    // Resized to 90 by 90 before it reaches the UI.
                    return ImageHelper.ResizeImage(stream, 90, 90);
                });

                DispatcherHelper.BeginInvoke(new Action(() =>
                {
                    if (!result.IsSucc)
                    {
                        img_product.Source = PublicResources.DefaultImageOfProduct;
                        return;
                    }

                    // result.Data is used directly as the BitmapImage source.
                    img_product.Source = new BitmapImage(result.Data);
                }), DispatcherPriority.ApplicationIdle);
            });
        }

        private void SetSoldOut()
        {
            if (Product == null)
            {
                txt_shopping.Text = null;
                txt_stock.Text = null;
                shouwan.Visibility = Visibility.Hidden;
                return;
            }

            // On a Dictionary, FirstOrDefault yields a default pair with Value 0 when the product
            // is not in the cart, so no key check is needed.
            var count = Global.Setting.ProductsOfShopping.FirstOrDefault(q => q.Key == Product.OnlineId);
            txt_shopping.Text = count.Value > 0 ? SetTextOfCount(count.Value) : null;

            decimal newcount = 0;

            // Only when CanMinqing is true is a remaining quantity worked out and the sold-out
            // overlay changed.
            var iscanminqing = DataHelper.CanMinqing(Product.OnlineId);

            if (iscanminqing)
            {

                //如果开启了沽清
                if (Product.IsMinqing)
                {
                    txt_stock_left.Text = "沽清";
                    image2.Source = PublicResources.ImageOfMinqing;
                    // Example: QuantityOfMinqing 5 with 2 in the cart leaves 3 and hides the
                    // overlay; 2 with 2 in the cart leaves 0, shows it and clears txt_stock.
                    newcount = Product.QuantityOfMinqing - count.Value;
                }
                else
                {
                    txt_stock_left.Text = "库";
                    image2.Source = PublicResources.ImageOfSoldOut;
                    newcount = Product.QuantityOfStock - count.Value;
                }

                    //沽清、库存剩余不大于 0 时，均售罄
                    shouwan.Visibility = newcount > 0 ?
                           Visibility.Hidden : Visibility.Visible;
            }
            else
                newcount = 0;

            // When no quantity is tracked newcount stays 0, so the stock text is cleared.
            txt_stock.Text = SetTextOfCount(newcount);
        }

        public void Select()
        {
            // Runs the click path with null sender and args, so a handler receives a null
            // EventArgs.
            Button_Click(null, null);
        }

        /// <summary>
        /// Handlers get the DishesItemEntity as the sender argument, not this control.
        /// </summary>
        public event EventHandler Z_MouseDown;
        private void Button_Click(object sender, RoutedEventArgs e)
        {
            if (Z_MouseDown != null)
            {


                //判断库存或沽清为 0 时，控制无法添加
                //按钮添加时需要判断库存。沽清
                if (Product == null) return;
                // Unlike SetSoldOut, this compares the raw quantity without subtracting what is
                // already in the cart.
                var iscanminqing = DataHelper.CanMinqing(Product.OnlineId);

                if (iscanminqing)
                {
                    if (Product.IsMinqing)
                    {
                        if (Product.QuantityOfMinqing <= 0M) return;
                    }
                    else
                    {
                        if (Product.QuantityOfStock <= 0M) return;
                    }
                }

                // The taste, spec and charging lists start empty; orderProduct is left unset here.
                DishesItemEntity productEntity = new DishesItemEntity
                {
                    info = Product.ToSvProduct(),
                    cashierTasteInfoQueryModel = new CashierTasteInfoQueryModel
                    {
                        ChargingList = new List<CashierTasteInfoModel>(),
                        SpecList = new List<CashierTasteInfoModel>(),
                        TasteList = new List<CashierTasteInfoModel>(),
                    }
                };

                Z_MouseDown(productEntity, e);
                return;
            }

            // With no Z_MouseDown handler, a click only replaces the shared g_pitem with a fresh
            // item of count 1.
            PublicResources.g_pitem = new PItem();
            PublicResources.g_pitem.NewAdd = true;
            PublicResources.g_pitem.SetCount(1, string.Empty);
            PublicResources.g_pitem.HorizontalAlignment = System.Windows.HorizontalAlignment.Left;
            PublicResources.g_pitem.VerticalAlignment = System.Windows.VerticalAlignment.Top;

        }
    }


    /// <summary>
    /// Payload handed to Z_MouseDown: the product, its taste choices and, where set elsewhere, the
    /// ordered line.
    /// </summary>
    public class DishesItemEntity
    {
        //产品基信息
        public sv_product info;
        //产品做法信息
        public CashierTasteInfoQueryModel cashierTasteInfoQueryModel;
        //已点菜品信息
        public order_product orderProduct;
    }
}
