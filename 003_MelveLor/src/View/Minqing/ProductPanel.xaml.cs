/*
 * Shows products in a wrapping grid whose page size follows the control's measured size, fetching
 * them in blocks through DataSynchronize and filtering them on the client. BeginRefresh and
 * BeginLoadMore are handed to dr and run the fetch loop. Their finally blocks call Completed
 * through DispatcherHelper.Invoke, which rebuilds the children from allProducts. Changing
 * CategoryIdOfSecond only re-filters what is already fetched, and the add item created in the
 * constructor stays first through every rebuild.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using MelveLor.View.Controls;
using System.Threading.Tasks;
using Selvania.Model;
using Selvania.Common;
using Selvania.DAL;
using MelveLor.View.More.Synchronize;

namespace MelveLor.View.Minqing
{
    /// <summary>
    /// ProductPanel.xaml 的交互逻辑
    /// </summary>
    public partial class ProductPanel : UserControl
    {
        /// <summary>
        /// Shares ProductItem's WithoutImage property, and each change re-runs CalculatePageSize so
        /// the layout is measured again.
        /// </summary>
        public static DependencyProperty WithoutImageProperty = Counter.ProductItem.WithoutImageProperty.AddOwner(typeof(ProductPanel), new PropertyMetadata((DependencyObject d, DependencyPropertyChangedEventArgs e) =>
        {
            var obj = d as ProductPanel;
            obj.CalculatePageSize();
        }));

        /// <summary>
        /// -1 means no first-level filter, both here and for CategoryIdOfSecond.
        /// </summary>
        public int CategoryIdOfFirst { get; set; } = -1;
        private int categoryIdOfSecond = -1;
        /// <summary>
        /// This is the number of items that fit on screen, set by CalculatePageSize; each fetch
        /// asks for pageSize × perPageCount products.
        /// </summary>
        private int pageSize = 1;
        private int perPageCount = 2;

        private double width_product_item;
        /// <summary>
        /// products holds what is shown after the client filter. allProducts holds every product
        /// fetched so far, and PageIndex is derived from its count.
        /// </summary>
        List<Product> products = new List<Product>();
        private List<Product> allProducts = new List<Product>();

        private WrapPanel wrap_products;

        /// <summary>
        /// Kept at index 0 of the children; every rebuild removes only from index 1.
        /// </summary>
        private Counter.ProductItem productItemOfAdd;

        public ProductPanel()
        {
            InitializeComponent();

            wrap_products = dr.Display as WrapPanel;
            dr.SizeChanged += (a, b) =>
            {
                CalculatePageSize();
            };

            Loaded += OnLoaded;
            dr.Refresh = BeginRefresh;
            dr.LoadMore = BeginLoadMore;
            productItemOfAdd = new Counter.ProductItem(false);
            wrap_products.Children.Add(productItemOfAdd);
        }

        /// <summary>
        /// 是否无图
        /// </summary>
        public bool WithoutImage
        {
            get { return (bool)GetValue(WithoutImageProperty); }
            set { SetValue(WithoutImageProperty, value); }
        }

        private void OnLoaded(object sender, RoutedEventArgs e)
        {
            Loaded -= OnLoaded;

            // The binding is set once, on first load, which is why the handler removes itself.
            this.SetBinding(WithoutImageProperty, new Binding("WithoutImage")
            {
                Source = Global.Setting,
                Mode = BindingMode.OneWay
            });

            CalculatePageSize();
        }

        void CalculatePageSize()
        {
            DispatcherHelper.RunInSystemIdle(new Selvania.Model.DelegateInfo
            {
                Name  = $"沽清计算布局{GetHashCode()}",
                Task  =  new Action(()=>{
                    // A throwaway ProductItem supplies the item size and margins used to measure
                    // the grid.
                    var pi = new Counter.ProductItem(true).Content as FrameworkElement;
                    // Columns round down and rows round up, so a partly visible row still counts.
                    // For example, with width 1000, height 500, an item of 180×120 and a margin of
                    // 5 per side: columns = 1000/190 → 5, rows = ceil(500/130) = 4, pageSize = 20,
                    // and each item becomes 1000/5 − 10 = 190 wide.
                    var totalWidthColumn = (int)(dr.ActualWidth / (pi.Width + pi.Margin.Left + pi.Margin.Right));
                    var totalHeightColumn = (int)Math.Ceiling(dr.ActualHeight / (pi.Height + pi.Margin.Top + pi.Margin.Bottom));
                    width_product_item = dr.ActualWidth / totalWidthColumn - (pi.Margin.Left + pi.Margin.Right);
                    productItemOfAdd.DesignWidth = width_product_item;

                    this.pageSize = totalWidthColumn * totalHeightColumn;

                    // When dr.IsEnd is false, an empty panel is loaded from scratch and a filled
                    // one is resized and asked for more; otherwise only the widths change.
                    if (!dr.IsEnd)
                    {
                        //处于未加载完成时
                        if (this.products.Count == 0)
                            Refresh();
                        else
                        {
                            SetProductItemWidth();
                            dr.BeginLoadMore();
                        }
                    }
                    else
                        SetProductItemWidth();
                })
            });
        }

        void SetProductItemWidth()
        {
            // Every child, the add item included, is cast to ProductItem.
            foreach (Counter.ProductItem item in wrap_products.Children)
            {
                item.DesignWidth = width_product_item;
            }
        }

        private ResultInfo<Tuple<int, bool>> BeginRefresh()
        {
            var result = new ResultInfo<Tuple<int, bool>>();
            try
            {
                // A refresh starts from an empty allProducts, so PageIndex begins at 1.
                allProducts = new List<Product>();
                var total = 0;
                int blockIndex = 0;
                var blockSize = pageSize * perPageCount;
                bool IsBlockEnd = false;
                int tempCount = 0;
                int pageIndex;
                do
                {
                    pageIndex = PageIndex;
                    // The request filters only by first-level category and search text; the type
                    // and second-level checks are applied on the client below.
                    var ret = DataSynchronize.Instance.SyncProduct.GetAndUpdate(pageIndex, blockSize, categoryIdOfFirst: CategoryIdOfFirst, search: Search);
                    if (!ret.IsSucc)
                    {
                        result.Msg = ret.Msg;
                        return result;
                    }

                    total = ret.Data.Item1;
                    blockIndex = pageIndex;
                    // Blocks are fetched until one comes back short or enough displayable products
                    // are counted. For example, with pageSize 20, a block of 40 holding 12
                    // displayable items continues, and a second block adding 10 more stops at 22.
                    tempCount += ret.Data.Item2.Where(q => q.CategoryType == 0 && q.ProductType != 2 && (CategoryIdOfSecond == -1 || q.CategoryIdOfSecond == CategoryIdOfSecond)).Count();
                    IsBlockEnd = ret.Data.Item2.Count == blockSize;
                    allProducts.AddRange(ret.Data.Item2);
                } while (IsBlockEnd && tempCount < pageSize);
                // The second value is true when the blocks fetched reach or pass the total. For
                // example, 2 × 20 = 40 when the total is 40.
                result.Data = new Tuple<int, bool>(tempCount, blockIndex * blockSize >= total);
                result.IsSucc = true;
                return result;
            }
            finally
            {
                // This also runs after an early return on failure, so the children are cleared and
                // Completed shows the message.
                DispatcherHelper.Invoke(() =>
                {
                    //必须保留第一个（index=0）控件
                    wrap_products.Children.RemoveRange(1, wrap_products.Children.Count - 1);
                    Completed(result);
                });
            }
        }

        private ResultInfo<Tuple<int, bool>> BeginLoadMore()
        {
            var result = new ResultInfo<Tuple<int, bool>>();
            try
            {
                var total = 0;
                int blockIndex = 0;
                var blockSize = pageSize * perPageCount;
                bool IsBlockEnd = false;
                int tempCount = 0;
                int pageIndex;
                do
                {
                    // allProducts is kept, so PageIndex continues after the blocks already
                    // fetched.
                    pageIndex = PageIndex;

                    var ret = DataSynchronize.Instance.SyncProduct.GetAndUpdate(pageIndex, blockSize, categoryIdOfFirst: CategoryIdOfFirst, search: Search);
                    if (!ret.IsSucc)
                    {
                        result.Msg = ret.Msg;
                        return result;
                    }

                    total = ret.Data.Item1;
                    blockIndex = pageIndex;
                    tempCount += ret.Data.Item2.Where(q => q.CategoryType == 0 && q.ProductType != 2 && (CategoryIdOfSecond == -1 || q.CategoryIdOfSecond == CategoryIdOfSecond)).Count();
                    IsBlockEnd = ret.Data.Item2.Count == blockSize;
                    allProducts.AddRange(ret.Data.Item2);
                } while (IsBlockEnd && tempCount < pageSize);

                result.Data = new Tuple<int, bool>(tempCount, blockIndex * blockSize >= total);
                result.IsSucc = true;
                return result;
            }
            finally
            {
                DispatcherHelper.Invoke(() =>
                {
                    Completed(result);
                });
            }
        }

        void Completed(ResultInfo<Tuple<int, bool>> result)
        {
            // On failure the children are left as they are and only the message is shown.
            if (!result.IsSucc)
            {
                TextPrompt.Show(result.Msg);
                return;
            }

            // The whole list is rebuilt from allProducts on each completion, not only from the
            // newest block.
            wrap_products.Children.RemoveRange(1, wrap_products.Children.Count - 1);
            products = allProducts.Where(q => q.CategoryType == 0 && q.ProductType != 2 && (CategoryIdOfSecond == -1 || q.CategoryIdOfSecond == CategoryIdOfSecond)).ToList();
            AddProducts(products);
        }

        /// <summary>
        /// Applies the same predicate as the fetch loop to data already held, without a request.
        /// </summary>
        public void Filter()
        {
            wrap_products.Children.RemoveRange(1, wrap_products.Children.Count - 1);
            products = allProducts.Where(q => q.CategoryType == 0 && q.ProductType != 2 && (CategoryIdOfSecond == -1 || q.CategoryIdOfSecond == CategoryIdOfSecond)).ToList();
            AddProducts(products);
        }

        public void Refresh()
        {
            dr.BeginRefresh();
        }

        void AddProducts(IEnumerable<Product> products)
        {
            foreach (var item in products)
            {
                var c = new Counter.ProductItem(true)
                {
                    Product = item,
                    DesignWidth = width_product_item
                };

                wrap_products.Children.Add(c);
            }
        }

        private int PageIndex
        {
            // One-based index of the next block: ceil((count + 1) / blockSize). With blockSize 40,
            // 0 fetched gives 1 and 40 fetched gives 2.
            get { return (int)Math.Ceiling((double)(allProducts.Count + 1) / (pageSize * perPageCount)); }
        }

        /// <summary>
        /// 二级分类
        /// </summary>
        public int CategoryIdOfSecond
        {
            get { return categoryIdOfSecond; }
            set
            {
                // Setting the same value does nothing; any other value re-filters at once.
                if (categoryIdOfSecond == value)
                    return;
                categoryIdOfSecond = value;
                Filter();
            }
        }

        public string Search { get; set; }
    }
}
