/*
 * Drives the ordering side of the counter screen. The category menus and the search box decide
 * which page of products is fetched on a worker thread and laid out as a grid of tiles. Clicking a
 * tile opens a dialog for combo, weighed and ad-hoc products, or puts the product straight into
 * the cart. The bottom button either retrieves a pending order or confirms placing the current
 * one. The paging fields and the two category ids are shared between the loaders and the menu
 * handlers.
 */
using MelveLor.cashier;
using MelveLor.View.Controls;
using Selvania.BLL;
using Selvania.Common;
using Selvania.IBLL;
using Selvania.IBLL.Restaurant;
using Selvania.Model;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;

namespace MelveLor.Counter
{
    /// <summary>
    /// CounterMain.xaml 的交互逻辑
    /// </summary>
    public partial class CounterMain : UserControl
    {
        #region 字段

        /// <summary>
        /// 产品业务
        /// </summary>
        private IProductBLL _productbll = new ProductBLL();

        /// <summary>
        /// 订单业务
        /// </summary>
        private IOderBLL _orderBll = new OderBLL();

        /// <summary>
        /// 餐饮收银（区域、餐桌、挂单）业务
        /// </summary>
        private ICateringBLL _cateringBll = new BLL.Restaurant.CateringBLL();

        /// <summary>
        /// 餐桌业务
        /// </summary>
        private ICateringTableBLL _cateringTableBll = new CateringTableBLL();

        /// <summary>
        /// 收银（结算）页面
        /// </summary>
        private CashierHome cashierHome;

        /// <summary>
        /// 当前的挂单（已下单的单头）
        /// </summary>
        public without_list withOutList;

        /// <summary>
        /// 正在提交的挂单
        /// </summary>
        private without_list without;

        /// <summary>
        /// 当前桌台
        /// </summary>
        private CateringTableModel _cateringTableModel = new CateringTableModel();

        /// <summary>
        /// 就餐人数
        /// </summary>
        private int number;

        /// <summary>
        /// 桌台座位数
        /// </summary>
        private int totalNumber;

        /// <summary>
        /// 桌台名称
        /// </summary>
        private string taiwan;

        /// <summary>
        /// 订单号
        /// </summary>
        private string orderNum;

        /// <summary>
        /// 开台时间
        /// </summary>
        private string openDateTime;

        private PItem pitem;

        /// <summary>
        /// 当前操作的已点菜品
        /// </summary>
        private PItem p;

        /// <summary>
        /// 整单退菜时退掉的菜品
        /// </summary>
        private List<PItem> ctrList = new List<PItem>();

        /// <summary>
        /// 是否加菜状态
        /// </summary>
        private bool orderdishes;

        /// <summary>
        /// 购物车合计
        /// </summary>
        private decimal money;

        /// <summary>
        /// 购物车有菜品时下单按钮的文字
        /// </summary>
        private string cont;

        private Brush oldBackground;

        /// <summary>
        /// 菜品列表当前页
        /// </summary>
        private int pageIndex = 1;

        /// <summary>
        /// 菜品列表总页数
        /// </summary>
        private int totalPage = 0;

        /// <summary>
        /// 一级分类，-1 为全部
        /// </summary>
        private int categoryIdOfFirst = -1;

        /// <summary>
        /// 二级分类，-1 为全部
        /// </summary>
        private int categoryIdOfSecond = -1;

        #endregion

        #region 构造

        public CounterMain()
        {
            InitializeComponent();
            // The most recently constructed CounterMain is the one that ChangePrice later passes
            // to Windows2.shuaxing through PublicResources.CounterMain.
            PublicResources.CounterMain = this;

            // cont is the verb used in the order confirmation: 下单 in catering mode, 挂单 otherwise.
            cont = Global.Setting.IsCatering ? "下单" : "挂单";
            cashierHome = new CashierHome();

            //购物车为空
            label4.Text = "取单";
            // label4.Tag picks the button's action: true means the cart is empty and the click
            // retrieves an order; false means it places one.
            label4.Tag = true;
            label44.Text = "反结账单";
            label44.Tag = true;
            label3.Text = "清空";
            label3.Tag = false;

            //厨打总开关
            Switch.IsChecked = DataHelper.GetUserConfigIsEnable("PrintMasterSwitchInTheKitchen", "PrintMasterSwitchInTheKitchen");
            Switch.UpdateChange += Switch_change;
        }

        #endregion

        #region 属性

        /// <summary>
        /// 就餐人数
        /// </summary>
        public int Number
        {
            get { return number; }
            set
            {
                number = value;
                // Assign through the property rather than the field so label8 stays in step with
                // the value.
                label8.Text = value.ToString();
            }
        }

        /// <summary>
        /// 桌台座位数
        /// </summary>
        public int TotalNumber
        {
            get { return totalNumber; }
            set { totalNumber = value; }
        }

        /// <summary>
        /// 桌台名称
        /// </summary>
        public string Taiwan
        {
            get { return taiwan; }
            set
            {
                taiwan = value;
                label6.Text = value;
            }
        }

        /// <summary>
        /// 订单号
        /// </summary>
        public string OrderNum
        {
            get { return orderNum; }
            set
            {
                orderNum = value;
                lblOrder.Text = value;
            }
        }

        /// <summary>
        /// 开台时间
        /// </summary>
        public string OpenDateTime
        {
            get { return openDateTime; }
            set
            {
                openDateTime = value;
                lblCurrentTime.Text = value;
            }
        }

        /// <summary>
        /// 当前桌台
        /// </summary>
        public CateringTableModel CateringTableModel
        {
            get { return _cateringTableModel; }
            // Null is replaced by an empty model, so readers of this property never get null.
            set { _cateringTableModel = value ?? new CateringTableModel(); }
        }

        #endregion

        #region 菜品列表

        private void disheslist_Loaded(object sender, RoutedEventArgs e)
        {
            LoadFirstCategory();
            // Runs once the list control has loaded, so ActualWidth and ActualHeight are available
            // for the page layout in AsynLoadPage.
            pageIndex = 1;
            AsynLoadPage();
        }

        /// <summary>
        /// 加载一级商品分类
        /// </summary>
        private void LoadFirstCategory()
        {
            classmenu.RemoveAll();
            classmenu.Add("全部分类", -1);
            // Only enabled top-level categories (ParentId 0) are listed, after a fixed "全部分类"
            // entry whose id is -1.
            foreach (var item in Global.Setting.ProductCategories.Where(q => q.ParentId == 0 && q.IsEnabled))
            {
                classmenu.Add(item.Name, item.OnlineId);
            }
        }

        /// <summary>
        /// 一级分类切换
        /// </summary>
        private void classmenu_ChooseItem(object sender, EventArgs e)
        {
            categoryIdOfFirst = (sender as ClassMenuInfo).categoryid;
            // Changing the first level resets the second level to -1 and refills its menu with
            // every category whose ParentId equals the chosen id; unlike the first level,
            // IsEnabled is not checked here.
            categoryIdOfSecond = -1;
            classmenu_Copy.RemoveAll();
            classmenu_Copy.classMenuInfo = null;
            foreach (var item in Global.Setting.ProductCategories.Where(q => q.ParentId == categoryIdOfFirst))
            {
                classmenu_Copy.Add(item.Name, item.OnlineId);
            }
            pageIndex = 1;
            AsynLoadPage();
        }

        /// <summary>
        /// 二级分类切换
        /// </summary>
        private void classmenu_Copy_ChooseItem(object sender, EventArgs e)
        {
            categoryIdOfSecond = (sender as ClassMenuInfo).categoryid;
            pageIndex = 1;
            AsynLoadPage();
        }

        /// <summary>
        /// 调用查询服务，查询菜品，并显示（最后一格为临时菜品）
        /// </summary>
        public void AsynLoadPage()
        {
            // The filter is sent as "first,second", e.g. "5,-1" for category 5 with no subcategory
            // chosen.
            string category = categoryIdOfFirst + "," + categoryIdOfSecond;
            string sreachString = textBox.Text;
            //菜品列表顶端对齐，高度取同一格的收银区域
            double height = Math.Max(0, ReceivingSilver.ActualHeight - disheslist.Margin.Top);
            // Each slot is 212 wide and 94 high; e.g. width 1000 and height 500 give 4 columns and
            // 5 rows, and at least 1 of each.
            int columns = Math.Max(1, (int)(disheslist.ActualWidth / 212));
            int rows = Math.Max(1, (int)(height / 94));
            disheslist.Columns = columns;
            disheslist.Rows = rows;
            // One cell is reserved for the ad-hoc tile appended after the products, so a 4×5 grid
            // fetches 19 products per page; a 1×1 grid still fetches 1.
            int pageSize = Math.Max(1, columns * rows - 1);
            // Leftover width is shared among the columns: 1000 % 212 = 152, 152 / 4 = 38, so a
            // tile is 208 + 38 - 1 = 245 wide; height likewise, 500 % 94 = 30, 30 / 5 = 6, so 90 +
            // 6 - 1 = 95.
            double dishesItemW = 208 + disheslist.ActualWidth % 212 / columns - 1;
            double dishesItemH = 90 + height % 94 / rows - 1;
            // The page number is copied before the worker starts, so the query uses the value
            // current when it was called.
            int page = pageIndex;

            Loading loading = new Loading();
            loading.Show();
            ThreadHelper.CreateThread(() =>
            {
                int total = 0;
                CheckResult cr = _productbll.GetMoveHotProductList(category, page, pageSize, sreachString, out total, "");//加载分类菜品数据
                DispatcherHelper.Invoke(() =>
                {
                    // If the loading box was cancelled, the result is discarded and the tiles
                    // already shown stay.
                    if (loading.IsCancel) return;
                    loading.Close();
                    if (!cr.succeed)
                    {
                        TextPrompt.Show("查询失败：" + cr.values);
                        return;
                    }
                    // The out value total is stored as totalPage and shown as the denominator,
                    // e.g. "2/7".
                    totalPage = total;
                    // A values object that is not a product list is treated as an empty page.
                    List<sv_product> plist = cr.values as List<sv_product> ?? new List<sv_product>();
                    // The no-result prompt appears only for a search; an empty category shows just
                    // the ad-hoc tile.
                    if (plist.Count == 0 && !string.IsNullOrEmpty(sreachString))
                    {
                        TextPrompt.Show(Selvania.Model.TextInfo.NO_RESULT_MESSAGE, 1000);
                    }
                    disheslist.Children.Clear();
                    foreach (var item in plist)
                    {
                        DishesItem dishes = new DishesItem(item.product_id);
                        //点菜时用服务器的商品（套餐分组、会员价等本地商品没有）
                        dishes.Z_MouseDown += (s, a) => { ((DishesItemEntity)s).info = item; Dishes_Z_MouseDown(s, a); };
                        dishes.Width = dishesItemW;
                        dishes.Height = dishesItemH;
                        disheslist.Children.Add(dishes);
                    }
                    //临时菜品
                    DishesItem zero = new DishesItem();
                    zero.Z_MouseDown += Dishes_Z_MouseDown;
                    zero.Width = dishesItemW;
                    zero.Height = dishesItemH;
                    disheslist.Children.Add(zero);

                    disheslist.Visibility = Visibility.Visible;
                    label99.Text = pageIndex + "/" + totalPage;
                }, System.Windows.Threading.DispatcherPriority.Normal);
            });
        }

        /// <summary>
        /// 上一页（按下时背景变暗，松开时翻页）
        /// </summary>
        private void Previous_Page_MouseDown(object sender, MouseButtonEventArgs e)
        {
            ((Panel)sender).Background = new SolidColorBrush(
                PublicResources.GetDark(((SolidColorBrush)((Panel)sender).Background).Color, 30));
        }

        /// <summary>
        /// 下一页（按下时背景变暗，松开时翻页）
        /// </summary>
        private void Next_Page_MouseDown(object sender, MouseButtonEventArgs e)
        {
            ((Panel)sender).Background = new SolidColorBrush(
                PublicResources.GetDark(((SolidColorBrush)((Panel)sender).Background).Color, 30));
        }

        #endregion

        #region 点菜

        /// <summary>
        /// 点击菜品：套餐、称重、临时菜品先打开对应的窗口，其余直接加入购物车
        /// </summary>
        private void Dishes_Z_MouseDown(object sender, EventArgs e)
        {
            DishesItemEntity d = (DishesItemEntity)sender;
            // The checks run in order: a null info or product id 0 means the ad-hoc tile, then
            // product type 2 means a combo, then the weigh pricing method means a weighed product.
            if (d.info == null || d.info.product_id == 0)
            {
                //临时菜品
                AddZeroFood zeroFood = new AddZeroFood(d);
                // The ad-hoc product is filed under the currently selected categories, -1 where
                // none is chosen.
                zeroFood.productcategory_id = categoryIdOfFirst;
                zeroFood.productsubcategory_id = categoryIdOfSecond;
                // In the three dialog cases, AddDishes runs only from the dialog's OK event
                // handler.
                zeroFood.Z_OK += (s, a) => AddDishes(d);
                PublicResources.MainGrid.Children.Add(zeroFood);
            }
            else if (d.info.sv_product_type == 2)
            {
                //套餐
                Combination combination = new Combination(d);
                combination.FromOK += (s, a) => AddDishes(d);
                PublicResources.MainGrid.Children.Add(combination);
            }
            else if (d.info.sv_pricing_method == EnumPricingMethod.Weigh)
            {
                //称重
                AddWeight addWeight = new AddWeight(d);
                addWeight.FromOK += (s, a) => AddDishes(d);
                PublicResources.MainGrid.Children.Add(addWeight);
            }
            else
            {
                AddDishes(d);
            }
        }

        /// <summary>
        /// 菜品加入购物车。未点过的普通菜品已在购物车时数量加一，否则新增一行
        /// </summary>
        private void AddDishes(DishesItemEntity d)
        {
            // A tile without an orderProduct is checked for one unit of stock and gets a new order
            // line built from its product info. A tile that already carries one keeps it and only
            // has its taste list and zero discount normalised.
            if (d.orderProduct == null)
            {
                var re = PublicResources.CanAddProduct(d.info.product_id, 1);
                if (!re.IsSucc)
                {
                    TextPrompt.Show(re.Msg, 1000);
                    return;
                }

                foreach (var item in carlist.contentList.Children)
                {
                    PItem old = item as PItem;
                    // A row is merged only if it was newly added and not yet ordered
                    // (sv_without_product_id 0), is the same product, is neither a combo nor
                    // weighed, and has no tastes. The first such row gains one unit and no new row
                    // is added.
                    if (old != null && old.NewAdd && old.entity.orderProduct.sv_without_product_id == 0
                        && old.entity.orderProduct.product_id == d.info.product_id
                        && old.entity.orderProduct.sv_product_type != 2
                        && old.entity.orderProduct.sv_pricing_method != EnumPricingMethod.Weigh
                        && (old.entity.orderProduct.ProductTasteList == null || old.entity.orderProduct.ProductTasteList.Count == 0))
                    {
                        old.Add(1);
                        return;
                    }
                }

                var info = d.info;
                var o = new order_product();
                o.ProductTasteList = new List<OrderProductTasteModel>();
                o.product_id = info.product_id;
                o.product_name = info.sv_p_name;
                o.product_price = info.sv_p_unitprice;
                o.product_unitprice = info.sv_p_unitprice;
                o.product_num = 1;
                o.product_total = info.sv_p_unitprice;
                // A discount factor of 1 leaves the price unchanged; the current and the original
                // discount both start there.
                o.product_orig_discount = o.product_discount = 1m;
                o.sv_product_is_give = false;
                o.sv_remark = "";
                o.sv_printer_ip = info.sv_printer_ip;
                o.sv_printer_port = info.sv_printer_port;
                o.sv_p_unit = info.sv_p_unit;
                o.sv_product_type = info.sv_product_type;
                o.sv_pricing_method = info.sv_pricing_method;
                o.sv_packing_unitprice = info.sv_packing_charges;
                o.productcategory_id = info.productcategory_id;
                o.sv_p_minunitprice = info.sv_p_minunitprice;
                o.sv_p_mindiscount = info.sv_p_mindiscount;
                o.sv_p_memberprice = info.sv_p_memberprice;
                d.orderProduct = o;
            }
            else
            {
                if (d.orderProduct.ProductTasteList == null)
                    d.orderProduct.ProductTasteList = new List<OrderProductTasteModel>();
                // A zero discount is treated as unset and reset to 1.
                if (d.orderProduct.product_discount == 0)
                    d.orderProduct.product_orig_discount = d.orderProduct.product_discount = 1m;
            }
            // Both branches stamp the order time at the moment the item reaches the cart.
            d.orderProduct.order_datetime = DateTime.Now;

            // Handlers are attached before the row is added, and SetCount then applies the line's
            // quantity, e.g. 1 for a plain product or the quantity already on a dialog's line.
            PItem newItem = PItem.GetPItem(d, true);
            newItem.panel = carlist.contentList;
            newItem.CountChange += carlist_ChildrenCountChange_1;
            newItem.showHome += ShowHome;
            carlist.Add(newItem);
            newItem.SetCount(d.orderProduct.product_num, "");

            // When the second window exists, it is refreshed with this screen after every
            // addition.
            if (PublicResources.Windows2 != null)
            {
                PublicResources.Windows2.shuaxing(this);
            }
        }

        #endregion

        #region 取单、下单

        /// <summary>
        /// 取单（购物车为空）/ 下单（购物车有菜品）
        /// </summary>
        private void butgrid1_MouseDown(object sender, MouseButtonEventArgs e)
        {
            // Tag true (empty cart) opens the order-retrieval window; false asks for confirmation,
            // and Confirm_continueFun1 places the order.
            if (ObjectEx.ToObject<bool>(label4.Tag))//取单
            {
                cashier.Single win = new cashier.Single();
                win.GetOrderFun += new cashier.GetOrderFun(Single_GetOrderFun);
                PublicResources.MainGrid.Children.Add(win);
            }
            else//下单
            {
                Confirm confirm = new Confirm();
                // With cont at 下单, the dialog reads 下单确认 and 确定下单吗？.
                confirm.Titel = cont + "确认";
                confirm.Msg = "确定" + cont + "吗？";
                confirm.Confirmed = Confirm_continueFun1;
                confirm.Show();
            }
        }

        #endregion

        #region 数量

        /// <summary>
        /// 修改选中的已下单菜品数量
        /// </summary>
        private void gridCount_MouseDown(object sender, MouseButtonEventArgs e)
        {
            // p is shared field state: it is cleared and then set to the first selected row, so it
            // is still available when the keypad confirms.
            p = null;
            foreach (var item in carlist.contentList.Children)
            {
                if (item is PItem && (item as PItem).isSelect)
                {
                    p = item as PItem;
                    break;
                }
            }
            // Only rows already ordered, with sv_without_product_id above 0, can have their
            // quantity changed here; anything else shows a prompt.
            if (p == null || p.entity.orderProduct.sv_without_product_id <= 0)
            {
                TextPrompt.Show("请先选择已下单的" + (Global.Setting.IsCatering ? "菜品" : "商品"), 1000);
                return;
            }
            new View.Keyboard.KeypadOfNumber(Convert.ToDecimal(p.entity.orderProduct.product_num))
            {
                // The keypad value is cast to int before OperateCount, so 2.7 becomes 2 and
                // fractional quantities cannot be set here.
                Confirm = val => OperateCount((int)val),
                Verify = VerifyKey,
            }.Show();
        }

        #endregion
    }
}
