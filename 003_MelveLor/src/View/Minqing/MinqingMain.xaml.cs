/*
 * Hosts the Minqing screen. Two category selectors choose which ProductPanel is shown, and the
 * left pane's controller calls back here to set, clear or search. Setting or clearing a quantity
 * sends products to ProductService.OperateProductExtend inside ThreadHelper.CreateThread. It then
 * uses DispatcherHelper.Invoke to update the local Product and replace Global.Setting.Products
 * with a copy. Searches go through DataSynchronize and branch on whether none, one or several
 * products match.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using System.Windows;
using System.Windows.Controls;
using MelveLor.View.Controls;
using System.Data;
using System.Windows.Input;
using MelveLor.ViewModel.Counter;
using Selvania.Model;
using Selvania.Common;
using Selvania.DAL;
using System.Text.RegularExpressions;
using MelveLor.View.Keyboard;
using System.Threading;
using MelveLor.View.Counter;
using MelveLor.View.More.Synchronize;

namespace MelveLor.View.Minqing
{
    /// <summary>
    /// MinqingMain.xaml 的交互逻辑
    /// </summary>
    public partial class MinqingMain : UserControl
    {
        /// <summary>
        /// Panels are cached by first-level category id, so returning to a category reuses its
        /// loaded products instead of building a new panel.
        /// </summary>
        Dictionary<int, ProductPanel> ctrls = new Dictionary<int, ProductPanel>();
        public MinqingMain()
        {
            InitializeComponent();

            Loaded += OnLoaded;
            category_first.Selected += OnCategorySelectedOfFirst;
            category_first.SelectedAll += OnCategorySelectedAllOfFirst;
            category_first.Add += OnCategoryAddOfFirst;

            category_second.Selected += OnCategorySelectedOfSecond;
            category_second.Add += OnCategoryAddOfSecond;

            // The left pane's controller is handed these methods, so setting, clearing and
            // searching from that pane all run here.
            minqing_left.Controller.Modify = SetMinqing;
            minqing_left.Controller.Clear = ClearMinqing;
            minqing_left.Controller.ClearAll = ClearAllMinqing;
            minqing_left.Controller.Search = Search;
        }

        private void OnLoaded(object sender, RoutedEventArgs e)
        {
            // The stored config value is converted to int and applied to both selectors, so they
            // share one mode.
            category_first.Mode = category_second.Mode = DataHelper.GetUserConfigIsEnable("ReceptionCashierSet", "ProductCategoryIsMoreLine", false).ToObject<int>();
            category_first.Categorys = Global.Setting.ProductCategories.Where(q => q.ParentId == 0 && q.IsEnabled).ToList();
            SetDisplay();
        }

        private void OnCategorySelectedAllOfFirst()
        {
            category_second.Categorys = new List<ProductCategory>();
            category_second.ClearValue(CategorySelector.CategoryIdProperty);
            SetDisplay();
        }

        private void OnCategorySelectedOfFirst(ProductCategory category)
        {
            category_second.Categorys = Global.Setting.ProductCategories.Where(q => q.ParentId == category.OnlineId).ToList();
            category_second.ClearValue(CategorySelector.CategoryIdProperty);

            var ctrl = SetDisplay();
            // A cached panel may still hold an earlier second-level choice. Setting -1 makes its
            // setter re-filter to all second-level categories, and does nothing if the value is
            // already -1.
            ctrl.CategoryIdOfSecond = -1;
        }

        private void OnCategorySelectedOfSecond(ProductCategory category)
        {
            // Only the shown panel is re-filtered from products it already fetched. No request is
            // made, and nothing is cached per second-level category.
            var ctrl = display.Content as ProductPanel;
            ctrl.CategoryIdOfSecond = category.OnlineId;
        }

        private void OnCategoryAddOfFirst()
        {
            new NewCategory(1) { Completed = (a) =>
              {
                  category_first.Categorys = Global.Setting.ProductCategories.Where(q => q.ParentId == 0 && q.IsEnabled).ToList();
              } }.Show();
        }

        private void OnCategoryAddOfSecond()
        {
            // The new category is created under the current first-level id, and the second-level
            // list is reloaded from Global.Setting after completion.
            new NewCategory(2, category_first.CategoryId) { Completed = (a) =>
            {
                category_second.Categorys = Global.Setting.ProductCategories.Where(q => q.ParentId == category_first.CategoryId).ToList();
            } }.Show();
        }

        private ProductPanel SetDisplay()
        {
            var ctrl = ctrls.GetOrAdd(category_first.CategoryId, GetDisplay);
            display.Content = ctrl;
            return ctrl;
        }

        /// <summary>
        /// The key is not used. The panel takes whatever ids the selectors hold at the moment it is
        /// first built.
        /// </summary>
        private ProductPanel GetDisplay(int key)
        {
            return new ProductPanel
            {
                CategoryIdOfFirst = category_first.CategoryId,
                CategoryIdOfSecond = category_second.CategoryId
            };
        }


        private void SetMinqing(Product product)
        {
            // A null product or one with OnlineId 0 opens the new-product form instead of the
            // quantity keypad.
            if (product == null || product.OnlineId == 0)
            {
                new NewProduct(true) { Completed = n =>
                 {
                     var ctrl = display.Content as ProductPanel;
                     // The shown panel is refreshed only if the new product falls in its
                     // categories (-1 matches any) and the panel is not showing search results.
                     if ((ctrl.CategoryIdOfFirst == -1 || ctrl.CategoryIdOfFirst == n.CategoryIdOfFirst) &&
                     (ctrl.CategoryIdOfSecond == -1 || ctrl.CategoryIdOfSecond == n.CategoryIdOfSecond) &&
                     string.IsNullOrEmpty(ctrl.Search))
                         ctrl.Refresh();
                 } }.Show();
            }
            else
                new KeypadOfNumber(product.QuantityOfMinqing)
                {
                    Confirm = (val) => { ConfirmSetMinqing(product, val); },
                    Verify = (val) => { return VerifySetMinqing(product, val); }
                }.Show();
        }

        private ResultInfo<bool> VerifySetMinqing(Product product, decimal val)
        {
            var result = new ResultInfo<bool>();
            // PricingMethod 1 accepts any positive decimal. Every other method needs a positive
            // whole number without leading zeros, tested on the value's string form. For example,
            // 0.5 passes under method 1, while under the others 5 passes and 0 or 2.5 fail.
            if (product.PricingMethod == 1)
            {
                if (val <= 0)
                {
                    result.Msg = "请输入大于零的数字";
                    return result;
                }
            }
            else if (!Regex.IsMatch(val.ToString(), @"^[1-9]\d*$"))
            {
                result.Msg = "请输入大于零的整数";
                return result;
            }

            result.IsSucc = result.Data = true;
            return result;
        }

        private void ConfirmSetMinqing(Product product, decimal val)
        {
            ThreadHelper.CreateThread(() =>
            {
                var ser_p = product.ToSvProduct();
                ser_p.sv_is_select = true;
                ser_p.sv_select_date = DateTime.Now;
                // The selected count and the remaining count both start at the entered value, and
                // the selection is stamped with the current time.
                ser_p.sv_select_count = ser_p.sv_select_remaining = val;
                var ret = ProductService.OperateProductExtend(Global.Setting.Token, ser_p);

                DispatcherHelper.Invoke(() =>
                {
                    if (!ret.IsSucc)
                    {
                        TextPrompt.Show(ret.Msg);
                        return;
                    }

                    product.IsMinqing = true;
                    product.QuantityOfMinqing = product.TotalQuantityOfMinqing = val;
                    // Assigning a copy gives the property a new list instance; reassigning the
                    // same instance would not change its reference.
                    Global.Setting.Products = Global.Setting.Products.ToList();
                });
            }, ThreadPriority.Normal);
        }

        private void ClearMinqing(Product product)
        {
            ClearAllMinqing(new List<Product> { product });
        }

        private void ClearAllMinqing(List<Product> products)
        {
            ThreadHelper.CreateThread(() =>
            {
                var ret = new ResultInfo<List<Product>>();

                var list = new List<Product>();
                // Products are sent one at a time, and a failure does not stop the loop. Only the
                // products the service accepted are kept.
                foreach (var item in products)
                {
                    var ser_p = item.ToSvProduct();
                    ser_p.sv_is_select = false;
                    ser_p.sv_select_date = null;
                    ser_p.sv_select_count = ser_p.sv_select_remaining = 0;

                    var ret_ToSvProduct = ProductService.OperateProductExtend(Global.Setting.Token, ser_p);
                    if (ret_ToSvProduct.IsSucc)
                        list.Add(item);
                }

                ret.Data = list;
                // Local flags are cleared for the products that succeeded. If any fails, the
                // message is shown as well.
                ret.IsSucc = list.Count == products.Count;
                // For example, three products with two accepted give the partial-failure message,
                // and two products are cleared locally. An empty input makes no calls and counts
                // as success.
                if (!ret.IsSucc)
                {
                    if (list.Count == 0)
                        ret.Msg = "取消沽清失败";
                    else
                        ret.Msg = "部分商品沽清失败";
                }

                DispatcherHelper.Invoke(() =>
                {
                    if (!ret.IsSucc)
                    {
                        TextPrompt.Show(ret.Msg);
                    }
                    foreach (var item in ret.Data)
                    {
                        item.IsMinqing = false;
                        item.TotalQuantityOfMinqing = item.QuantityOfMinqing = 0;
                    }
                    Global.Setting.Products = Global.Setting.Products.ToList();
                });
            }, ThreadPriority.Normal);
        }

        private void Search(string search)
        {
            // An empty search resets both selectors and shows the cached panel for the reset
            // first-level id.
            if (string.IsNullOrEmpty(search))
            {
                category_first.ClearValue(CategorySelector.CategoryIdProperty);
                category_second.ClearValue(CategorySelector.CategoryIdProperty);

                OnCategorySelectedAllOfFirst();
            }
            else
            {
                var loading = new Loading();
                loading.Show();
                ThreadHelper.CreateThread(() =>
                {
                    // The first two arguments follow the (pageIndex, blockSize) order used in
                    // ProductPanel, so only a first block of two is asked for. That is enough to
                    // tell none, one or several matches apart.
                    var ret = DataSynchronize.Instance.SyncProduct.GetAndUpdate(1, 2, -1, -1, search);

                    DispatcherHelper.Invoke(() =>
                    {
                        // If the loading dialog was cancelled, the result is dropped.
                        if (loading.IsCancel) return;

                        loading.Close();
                        if (!ret.IsSucc)
                        {
                            TextPrompt.Show(ret.Msg);
                            return;
                        }

                        if (ret.Data.Item2.Count == 0)
                            TextPrompt.Show("无此商品");
                        else if (ret.Data.Item2.Count == 1)
                            SetMinqing(ret.Data.Item2[0]);
                        else
                        {
                            // With several matches, both selectors are set to -2 and a new panel
                            // filtered only by the search text is shown. This panel is not put in
                            // the cache.
                            category_first.CategoryId = -2;
                            category_second.CategoryId = -2;
                            display.Content = new ProductPanel { Search = search };
                        }
                    });
                }, ThreadPriority.Normal);
            }
        }

        #region 沽清

        private void ProductSelected_Executed(object sender, ExecutedRoutedEventArgs e)
        {
            // A parameter that is not a Product becomes null, which SetMinqing treats as a request
            // to add a new product.
            var p = e.Parameter as Product;
            SetMinqing(p);
        }
        #endregion
    }
}
