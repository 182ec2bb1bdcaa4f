/*
 * Provides a form for adding a one-off product to the current order, and optionally saving it to
 * the product library as well. The constructor takes a DishesItemEntity, and UserControl_Loaded
 * fills the form from that entity's orderProduct. Loaded then applies any preset category ids,
 * which in turn fill the subcategory list. The confirm handler checks the input and copies it into
 * both the order line and a new sv_product. It then either raises Z_OK at once, or first saves the
 * product on a background thread and finishes on the UI thread. ItemObject is the text/value pair
 * used by both category combo boxes.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Input;
using System.Windows.Media.Imaging;

namespace MelveLor.Counter
{
    /// <summary>
    /// 添加零时商品
    /// </summary>
    public partial class AddZeroFood : UserControl
    {
        /// <summary>
        /// Product service used only when the product is also saved to the library.
        /// </summary>
        Selvania.IBLL.IProductBLL _productBll = new Selvania.BLL.ProductBLL();
        /// <summary>
        /// Every handler reads this order entity without a null check, so Entity must be set before
        /// the control loads or is confirmed.
        /// </summary>
        private DishesItemEntity _entity;
        /// <summary>
        /// 后厨打印机
        /// </summary>
        private Selvania.IBLL.ICateringKitchenPrinterBLL KitchenPrinter = new Selvania.BLL.CateringKitchenPrinterBLL();
        /// <summary>
        /// Word placed into every prompt message, switched by the constructor when not in catering
        /// mode.
        /// </summary>
        private string productName = "菜品";

        /// <summary>
        /// Preset category ids that callers may set before the control loads; -1 or any value of 0
        /// or less means no preset.
        /// </summary>
        public int productcategory_id = -1;
        public int productsubcategory_id = -1;
        /// <summary>
        /// Leaves Entity null, so a caller using this constructor must assign Entity before the
        /// Loaded event.
        /// </summary>
        public AddZeroFood()
        {
            InitializeComponent();
        }
        public AddZeroFood(DishesItemEntity entity)
        {
            InitializeComponent();
            Entity = entity;
            // Outside catering mode, the title, the field labels and the prompt word change to the
            // retail wording.
            if (!Selvania.Common.Global.Setting.IsCatering)
            {
                productName = "商品";
                label1.Text = "临时商品";
                name.Text = "商品名称：";
                lblBarcode.Text = "商品条码：";
            }
        }

        public DishesItemEntity Entity
        {
            get { return _entity; }
            set { _entity = value; }
        }

        /// <summary>
        /// Raised when the item has been accepted; the handler receives this control as sender and
        /// reads the filled-in Entity.
        /// </summary>
        public event EventHandler Z_OK;

        /// <summary>
        /// Closes the form without raising Z_OK, so the entity is left as it was.
        /// </summary>
        private void Grid_MouseDown(object sender, MouseButtonEventArgs e)
        {
            PublicResources.MainGrid.Children.Remove(this);
        }

        /// <summary>
        /// Confirm handler; it does nothing at all when no one has subscribed to Z_OK.
        /// </summary>
        public void Grid_MouseDown_2(object sender, MouseButtonEventArgs e)
        {
            if (Z_OK != null)
            {
                var pd = new Selvania.Model.sv_product();
                if (_entity.orderProduct == null) _entity.orderProduct = new Selvania.Model.order_product();
                // These lists are cleared before validation, so a confirm that fails validation
                // still empties them.
                _entity.cashierTasteInfoQueryModel.TasteList.Clear();
                _entity.cashierTasteInfoQueryModel.ChargingList.Clear();
                _entity.cashierTasteInfoQueryModel.SpecList.Clear();

                // With no selection the id becomes 0, which the category check below rejects; the
                // subcategory may stay 0.
                _entity.orderProduct.productcategory_id = productcategory.SelectedValue == null ? 0 : Convert.ToInt32(productcategory.SelectedValue);
                pd.productcategory_id = _entity.orderProduct.productcategory_id;

                _entity.orderProduct.productsubcategory_id = productsubcategory.SelectedValue == null ? 0 : Convert.ToInt32(productsubcategory.SelectedValue);
                pd.productsubcategory_id = _entity.orderProduct.productsubcategory_id;

                if (string.IsNullOrEmpty(sv_p_name.Text))
                {
                    PublicResources.MainGrid.Children.Add(new View.Controls.TextPrompt("请输入" + productName + "名称", 1000));
                }
                else if (string.IsNullOrEmpty(sv_p_unitprice.Text))
                {
                    PublicResources.MainGrid.Children.Add(new View.Controls.TextPrompt("请输入" + productName + "价格", 1000));
                }
                else if (_entity.orderProduct.productcategory_id == 0)
                {
                    PublicResources.MainGrid.Children.Add(new View.Controls.TextPrompt(productName + "分类必选选择", 1000));
                }
                else if (!System.Text.RegularExpressions.Regex.IsMatch(sv_p_unitprice.Text, @"^[+]{0,1}(\d+)$|^[+]{0,1}(\d+\.\d+)$"))
                {
                    PublicResources.MainGrid.Children.Add(new View.Controls.TextPrompt("输入的" + productName + "价格不是数字", 1000));
                }
                else
                {
                    _entity.orderProduct.product_name = sv_p_name.Text;
                    pd.sv_p_name =sv_p_name.Text;

                    _entity.orderProduct.sv_mnemonic_code = Selvania.Common.SpellCodeHelper.GetSpellCode(sv_p_name.Text);
                    pd.sv_mnemonic_code = _entity.orderProduct.sv_mnemonic_code;

                    _entity.orderProduct.sv_p_barcode = sv_p_barcode.Text;
                    pd.sv_p_barcode = sv_p_barcode.Text;

                    // Quantity comes from the start-stock box and also becomes the saved product's
                    // storage.
                    _entity.orderProduct.product_num = PublicResources.ToDouble(txtStartStock.Text.ToString());
                    pd.sv_p_storage = Convert.ToDecimal(_entity.orderProduct.product_num);

                    _entity.orderProduct.product_unitprice = Convert.ToDecimal(sv_p_unitprice.Text);
                    pd.sv_p_unitprice = _entity.orderProduct.product_unitprice;

                    // Price equals the unit price and the discount is 1, so the line starts
                    // undiscounted.
                    _entity.orderProduct.product_price = _entity.orderProduct.product_unitprice;

                    _entity.orderProduct.product_discount = 1;
                    _entity.orderProduct.product_orig_discount = 1;
                    // For example, quantity 2 at unit price 9.5 gives a total of 19.0.
                    _entity.orderProduct.product_total = Convert.ToDecimal(_entity.orderProduct.product_num) * _entity.orderProduct.product_unitprice;

                    //产 品 分 类和打印机ID 匹配
                    List<Model.Catering.kitchenPrinterAssociated> PrinterAssociateds = KitchenPrinter.GetPrinterAssociated();
                    // Each association holds a comma-separated list of category ids. The line is
                    // tied to the printer whose list contains this category.
                    if (PrinterAssociateds != null && PrinterAssociateds.Count > 0)
                    {
                        foreach (Model.Catering.kitchenPrinterAssociated kitem in PrinterAssociateds)
                        {
                            if (!string.IsNullOrEmpty(kitem.procut_category_id))
                            {
                                string[] procut_category_id = kitem.procut_category_id.Split(',');
                                if (procut_category_id != null)
                                {
                                    foreach (string pid in procut_category_id)
                                    {
                                        // The ids are compared as strings, so a list entry with
                                        // spaces, such as " 5", does not match.
                                        if (pid == _entity.orderProduct.productcategory_id.ToString())
                                        {
                                            // The printer id is stored as a negative product id,
                                            // for example printer 3 gives -3.
                                            _entity.orderProduct.product_id = kitem.sv_printer_id * -1; //打印ID
                                            pd.sv_printer_id = kitem.sv_printer_id;
                                            //获取打印服务器信息
                                            var printerModel = Selvania.Common.Global.Setting.PrinterModels.FirstOrDefault(o => o.sv_printer_id == kitem.sv_printer_id);
                                            // IP and port are copied only when the configured
                                            // printer list has this id with a positive value;
                                            // otherwise only the ids are set.
                                            if (printerModel != null && printerModel.sv_printer_id > 0)
                                            {
                                                _entity.orderProduct.sv_printer_ip = printerModel.sv_printer_ip;
                                                _entity.orderProduct.sv_printer_port = printerModel.sv_printer_port;
                                                pd.sv_printer_ip = printerModel.sv_printer_ip;
                                                pd.sv_printer_port = printerModel.sv_printer_port;
                                            }
                                            // The break leaves only the inner loop, so a later
                                            // association that also lists this category overwrites
                                            // the printer set here.
                                            break;
                                        }
                                    }
                                }
                            }
                        }
                    }

                    // The image Tag holds the add-to-library toggle, which is true by default from
                    // Loaded and flipped by secondScreen_MouseDown.
                    bool isPD = (bool)secondScreen.Tag;
                    if (!isPD)
                    {
                        PublicResources.remove(this);
                        Z_OK(this, e);
                    }
                    else
                    {
                        // Saving to the library needs a barcode; the order entity has already been
                        // filled in, but the form stays open.
                        if (string.IsNullOrWhiteSpace(pd.sv_p_barcode))
                        {
                            PublicResources.MainGrid.Children.Add(new View.Controls.TextPrompt("勾选了添加到库，" + productName + "条码必须填写", 1000));
                            return;
                        }
                        // AddProduct runs off the UI thread, and its result is marshalled back
                        // through the dispatcher before any UI is touched.
                        Selvania.Common.ThreadHelper.CreateThread(() =>
                            {
                                var cr = _productBll.AddProduct(pd);
                                Selvania.Common.DispatcherHelper.Invoke(() =>
                                      {
                                          if (!cr.succeed)
                                          {
                                              PublicResources.MainGrid.Children.Add(new View.Controls.TextPrompt("添加" + productName + "失败！！" + cr.errmsg));
                                          }
                                          else
                                          {
                                              // After a successful save, the counter page reloads
                                              // so the new product appears.
                                              if (PublicResources.CounterMain != null)
                                              {
                                                  PublicResources.CounterMain.AsynLoadPage();
                                              }
                                              // In retail mode the form closes without raising
                                              // Z_OK, so the item is saved but not added to the
                                              // order; in catering mode it is also added to the
                                              // order.
                                              if (!Selvania.Common.Global.Setting.IsCatering)
                                              {
                                                  PublicResources.MainGrid.Children.Remove(this);
                                              }
                                              else
                                              {
                                                  PublicResources.remove(this);
                                                  Z_OK(this, e);
                                              }
                                              
                                          }
                                      });
                            });



                    }
                }
            }
        }
        private void UserControl_Loaded(object sender, RoutedEventArgs e)
        {
            // Add-to-library starts switched on each time the control loads.
            secondScreen.Tag = true;
            //绑定分类
            var sourceBusiness = new ObservableCollection<ItemObject>();

            // Only top-level categories, those with ParentId 0, fill the first combo box, and each
            // is keyed by its OnlineId as a string.
            var productCaList = Selvania.Common.Global.Setting.ProductCategories.Where(q => q.ParentId == 0);
            foreach (var item in productCaList)
            {
                sourceBusiness.Add(new ItemObject(item.Name, item.OnlineId.ToString()));
            }
            productcategory.ItemsSource = sourceBusiness;
            productcategory.SelectedValuePath = "Value";
            productcategory.DisplayMemberPath = "Text";

            //实体赋值
            if (_entity.orderProduct != null)
            {
                sv_p_name.Text = _entity.orderProduct.product_name;
                txtStartStock.Text = _entity.orderProduct.product_num.ToString();
                sv_p_unitprice.Text = _entity.orderProduct.product_unitprice.ToString();
                sv_p_barcode.Text = _entity.orderProduct.sv_p_barcode;
                // Setting SelectedValue raises productcategory_SelectionChanged, which rebuilds
                // the subcategory list from the new category.
                productcategory.SelectedValue = _entity.orderProduct.productcategory_id.ToString();
            }
            //默认分类
            if (productcategory_id > 0)
                productcategory.SelectedValue = productcategory_id.ToString();
            // Runs after the category is set, because the subcategory list only exists once the
            // category selection has filled it.
            if (productsubcategory_id > 0)
                productsubcategory.SelectedValue = productsubcategory_id.ToString();

        }

        private void productcategory_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // The old subcategories are dropped first, so clearing the category also empties the
            // subcategory box.
            productsubcategory.ItemsSource = null;
            if (productcategory.SelectedValue == null) return;
            int categoryId = Convert.ToInt32(productcategory.SelectedValue);
            var sourceBusiness = new ObservableCollection<ItemObject>();
            // Children are matched by ParentId against the selected OnlineId. When there are none,
            // ItemsSource stays null, because it is only assigned inside the loop.
            var productCaList = Selvania.Common.Global.Setting.ProductCategories.Where(q => q.ParentId == categoryId);
            foreach (var item in productCaList)
            {
                sourceBusiness.Add(new ItemObject(item.Name, item.OnlineId.ToString()));
                productsubcategory.ItemsSource = sourceBusiness;
                productsubcategory.SelectedValuePath = "Value";
                productsubcategory.DisplayMemberPath = "Text";
            }
        }

        private void secondScreen_MouseDown(object sender, MouseButtonEventArgs e)
        {
            // The Tag must already hold a bool, as Loaded ensures; the image swaps to match the
            // new state.
            Image img = sender as Image;
            if ((bool)img.Tag)
            {
                img.Tag = false;
                img.Source = new BitmapImage(new Uri(@"/MelveLor;component/image/close.png", UriKind.RelativeOrAbsolute));

            }
            else
            {
                img.Tag = true;
                img.Source = new BitmapImage(new Uri(@"/MelveLor;component/image/启用.png", UriKind.RelativeOrAbsolute));
            }
        }
    }
    /// <summary>
    /// Combo box item whose Value holds the category id as a string, which handlers turn back into
    /// an int with Convert.ToInt32.
    /// </summary>
    public class ItemObject
    {
        public string Text { get; set; }
        public string Value { get; set; }
        public ItemObject(string _text, string _value)
        {
            Text = _text;
            Value = _value;
        }
        /// <summary>
        /// Returns Text, so the name also shows wherever DisplayMemberPath is not set.
        /// </summary>
        public override string ToString()
        {
            return Text;
        }
    }

}
