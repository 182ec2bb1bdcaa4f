/*
 * Shows a paged grid of product tiles filtered by category and search text, lets the user pick
 * products into a print list, and prints price labels for them. Category choice is kept either in
 * the classMenu/classmenu_Copy controls or, when the multi-line setting is on, in the Tag of the
 * wpmenu/subwpmenu wrap panels; loadPage reads whichever is active. Every category change, search
 * or page change resets or moves the page field and calls AsynLoadPage, which queries products on
 * a worker thread and rebuilds the tiles on the UI thread. Picking a tile adds it to carlist, and
 * Print_MouseDown drains carlist into label print jobs.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Input;
using System.Windows.Media;
using Selvania.Model;
using MelveLor.Counter;
using Selvania.Common;
using MelveLor.View.Controls;
using Selvania.IBLL;
using Selvania.Model.Map;
using Selvania.BLL;
using Selvania.Common.ExtensionHelper;
using MelveLor.OutOfSomething;

namespace MelveLor.Print
{
    /// <summary>
    /// SeleteProduct.xaml 的交互逻辑
    /// </summary>
    public partial class SeleteProduct : UserControl
    {
        /// <summary>
        /// Chooses between the two category layouts for the whole control: true uses the wrap
        /// panels built by MoreAdd, false uses the classMenu controls.
        /// </summary>
        bool ismoveLine = DataHelper.GetUserConfigIsEnable("ReceptionCashierSet", "ProductCategoryIsMoreLine", false);
        /// <summary>
        /// Derived in loadPage as columns times rows, so it depends on the grid's current size.
        /// </summary>
        int pageSize = 0;//一页大小
        public int page = 1;//当前页码
        /// <summary>
        /// Scratch reference reused for each tile created in loadPage; it holds no state between
        /// loads.
        /// </summary>
        DishesItem dishes_selectProduct = null;
        /// <summary>
        /// Filled by the product query's out parameter and used to bound Next_Page_MouseDown.
        /// </summary>
        int totalPage = 0;
        /// <summary>
        /// Nominal tile size; loadPage recomputes both values to spread the spare space over the
        /// cells.
        /// </summary>
        double dishesItemW = 212;//菜品宽度
        double dishesItemH = 94;//菜品高度
        Dictionary<int, OutProductItem> listItem = new Dictionary<int, OutProductItem>();
        int comCount = 0;

        /// <summary>
        /// One shared product service for all instances of this control.
        /// </summary>
        private static IProductBLL _productbll = new ProductBLL();
        public SeleteProduct()
        {
            InitializeComponent();
        }


        /// <summary>
        /// 切换目录，加载信息
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void classMenu_ChooseItem(object sender, EventArgs e)
        {
            // A new category always starts from the first page.
            page = 1;
            AsynLoadPage();
        }
        void AsynLoadPage()
        {
            loadPage();
        }
        /// <summary>
        /// Builds the category key, sizes the grid to the available space, queries one page and
        /// rebuilds the tiles.
        /// </summary>
        void loadPage()
        {
            // Category ids default to "-1", which the query receives when no primary or secondary
            // category is selected.
            string classMenuVa = string.Empty;
            string asun = string.Empty;
            string sreachString = textBox.Text;
            int b = 0;
            int c = 0;
            // Both branches size the grid the same way and differ only in where the selected
            // categories are read from.
            if (ismoveLine)
            {
                classMenuVa = wpmenu.Tag == null ? "-1" : (wpmenu.Tag as ClassMenuInfo).categoryid.ToString();
                asun = subwpmenu.Tag == null ? "-1" : (subwpmenu.Tag as ClassMenuInfo).categoryid.ToString();
                // Columns and rows are how many 212x94 cells fit; the remainder is shared out.
                // Example: width 1000 gives 4 columns, 1000 % 212 = 152, 152 / 4 = 38, so width =
                // 208 + 38 - 1 = 245.
                b = (int)(disheslist.ActualWidth / 212);
                c = (int)(disheslist.ActualHeight / 94);
                dishesItemW = 208 + (disheslist.ActualWidth % 212) / b - 1;//宽度差
                // Example: height 500 gives 5 rows, 500 % 94 = 30, 30 / 5 = 6, so height = 90 + 6
                // - 1 = 95, and pageSize becomes 4 x 5 = 20.
                dishesItemH = 90 + (disheslist.ActualHeight % 94) / c - 1;//高度差
            }
            else
            {
                classMenuVa = classMenu.classMenuInfo == null ? "-1" : classMenu.classMenuInfo.categoryid.ToString();
                asun = classmenu_Copy.classMenuInfo == null ? "-1" : classmenu_Copy.classMenuInfo.categoryid.ToString();
                b = (int)(disheslist.ActualWidth / 212);
                c = (int)(disheslist.ActualHeight / 94);
                dishesItemW = 208 + (disheslist.ActualWidth % 212) / b - 1;//宽度差
                dishesItemH = 90 + (disheslist.ActualHeight % 94) / c - 1;//高度差
            }
            pageSize = b * c;//计算每页能放下的菜品数
            disheslist.Rows = c;
            disheslist.Columns = b;
            // The loading dialog is shown on the UI thread and closed inside the dispatcher
            // callback once the query returns, whether it succeeded or not.
            Loading logining = new Loading();
            logining.Show();
            ThreadHelper.CreateThread(() =>
            {
                // Runs off the UI thread; the two category ids are sent as one "primary,secondary"
                // string, and totalPage is written here before the UI callback reads it.
                CheckResult cr = _productbll.GetMoveHotProductList(classMenuVa + "," + asun, page, pageSize, sreachString, out totalPage, "");
                // Tile and label updates must happen on the UI thread, so the result is handed
                // back through the dispatcher.
                DispatcherHelper.Invoke(() =>
                {
                    logining.Close();
                    if (!cr.succeed)
                    {
                        TextPrompt.Show("查询失败：" + cr.values);
                    }
                    else
                    {
                        Selvania.Model.CheckResult c_r = cr;
                        // A null result list is treated as an empty page, which hides every
                        // existing tile below.
                        List<sv_product> list = (List<sv_product>)(c_r.values ?? new List<sv_product>());
                        for (int i = 0; i < list.Count; i++)
                        {
                            // Cells past the current child count are appended; existing cells are
                            // replaced by a new tile, so no tile object carries over from the
                            // previous page.
                            if (i >= disheslist.Children.Count)
                            {
                                dishes_selectProduct = new DishesItem(list[i].product_id);
                                dishes_selectProduct.Z_MouseDown += Dishes_Z_MouseDown;
                                dishes_selectProduct.Width = dishesItemW;
                                dishes_selectProduct.Height = dishesItemH;
                                disheslist.Children.Add(dishes_selectProduct);
                            }
                            else
                            {
                                if (disheslist.Children.Count > i)
                                {
                                    dishes_selectProduct = new DishesItem(list[i].product_id);
                                    dishes_selectProduct.Z_MouseDown += Dishes_Z_MouseDown;
                                    dishes_selectProduct.Width = dishesItemW;
                                    dishes_selectProduct.Height = dishesItemH;
                                    disheslist.Children[i] = dishes_selectProduct;
                                }
                                else
                                {
                                    dishes_selectProduct = new DishesItem(list[i].product_id);
                                    dishes_selectProduct.Z_MouseDown += Dishes_Z_MouseDown;
                                    dishes_selectProduct.Width = dishesItemW;
                                    dishes_selectProduct.Height = dishesItemH;
                                    disheslist.Children.Add(dishes_selectProduct);
                                }
                                (disheslist.Children[i] as DishesItem).Visibility = Visibility.Visible;
                            }
                        }
                        // Surplus tiles from a longer earlier page are hidden rather than removed,
                        // so the grid keeps its cell layout and PrintAll_MouseDown skips them by
                        // checking Visibility.
                        if (disheslist.Children.Count > list.Count)
                        {
                            for (int i = list.Count; i < disheslist.Children.Count; i++)
                            {
                                (disheslist.Children[i] as DishesItem).Visibility = Visibility.Hidden;
                            }
                        }
                        // Shown as "current/total", e.g. "2/5".
                        label.Content = page + "/" + totalPage;
                    }
                }, System.Windows.Threading.DispatcherPriority.Normal);
            }, System.Threading.ThreadPriority.Normal);
        }
        /// <summary>
        /// 菜品Z键双击
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Dishes_Z_MouseDown(object sender, EventArgs e)
        {
            // Passes the clicked tile's entity on to the cart-add logic.
            C_Z_Ok((DishesItemEntity)sender, null);
        }
        /// <summary>
        /// 购物车添加菜品
        /// </summary>
        /// <param name="dic"></param>
        void C_Z_Ok(object sender, EventArgs e)
        {
            DishesItemEntity dic = (DishesItemEntity)sender;
            foreach (ProductItem po in carlist.GetChildren())
            {
                if (dic == null || dic.info.product_id.Equals(po.entity.info.product_id))
                {
                    return;
                }
            }

            carlist.Add(new ProductItem(dic.info.sv_p_name, dic));
        }

        /// <summary>
        /// In multi-line mode the classMenu controls are taken out of the layout so only the wrap
        /// panels remain, then the first page is loaded.
        /// </summary>
        private void disheslist_Loaded(object sender, RoutedEventArgs e)
        {
            if (ismoveLine)
            {
                fromgrid.Children.Remove(classMenu);
                fromgrid.Children.Remove(classmenu_Copy);
            }
            page = 1;
            AsynLoadPage();

        }

        private void Previous_Page_MouseDown(object sender, MouseButtonEventArgs e)
        {
            // Decrements first and undoes it on reaching 0, so the page stays at 1 or above and no
            // reload happens at the first page.
            page--;
            if (page == 0)
            {
                page = 1;
                return;
            }
            AsynLoadPage();
        }
        private void Next_Page_MouseDown(object sender, MouseButtonEventArgs e)
        {
            // Same pattern upward: going past totalPage snaps back to it without a reload.
            page++;
            if (page > totalPage)
            {
                page = totalPage;
                return;
            }
            AsynLoadPage();
        }

        /// <summary>
        /// Prints each cart entry as many times as its printCount label says, then removes that
        /// entry, until the cart is empty.
        /// </summary>
        private void Print_MouseDown(object sender, MouseButtonEventArgs e)
        {

            // Always works on the first child; the loop ends only because remove() takes that item
            // out of contentList.
            while (carlist.contentList.Children.Count > 0)
            {
                for (int i = 0; i < (carlist.contentList.Children[0] as ProductItem).printCount.Content.ToString().ToDouble(); i++)
                {
                    ProductItem pi = carlist.contentList.Children[0] as ProductItem;
                    sv_product sp = pi.entity.info;
                    if (sp != null)
                    {
                        PrintEn pe = new PrintEn();
                        pe.TabList = new List<string>();
                        string speces = "";
                        if (!string.IsNullOrEmpty(sp.sv_p_specs))
                        {
                            speces = "[" + sp.sv_p_specs + "]";
                        }

                        // One comma-separated record: "1", name with specs in brackets, price with
                        // a ¥ prefix, "0", article number and barcode; commas inside the name and
                        // specs become spaces so the field count stays fixed.
                        pe.TabList.Add("1," + sp.sv_p_name.Replace(',',' ') + speces.Replace(',', ' ') + ",¥" + sp.sv_p_unitprice + ",0," + sp.sv_p_artno + "," + sp.sv_p_barcode);

                        // The "Clothing" argument is passed to PrintInfo as the print template to
                        // use.
                        pe.PrintInfo("Clothing");
                    }
                }
                (carlist.contentList.Children[0] as ProductItem).remove();
            }
        }

        /// <summary>
        /// Empties the print list without printing anything.
        /// </summary>
        private void Cance_MouseDown(object sender, MouseButtonEventArgs e)
        {
            carlist.contentList.Children.Clear();
        }

        private void label13_MouseDown(object sender, MouseButtonEventArgs e)
        {
            page = 1;
            AsynLoadPage();
        }

        /// <summary>
        /// Every key press restarts at page 1 and searches with the current text.
        /// </summary>
        private void textBox_KeyDown(object sender, KeyEventArgs e)
        {
            page = 1;
            // Queued at Background priority so the query runs after the pending input is
            // processed, letting textBox.Text include the key just pressed.
            Dispatcher.BeginInvoke(new Action(AsynLoadPage), System.Windows.Threading.DispatcherPriority.Background);
        }

        private void image_MouseDown(object sender, MouseButtonEventArgs e)
        {
            textBox.Text = "";
        }

        /// <summary>
        /// Pages the cart view forward; the grey background is reset to light grey by up_MouseUp on
        /// release.
        /// </summary>
        private void image2_MouseDown(object sender, MouseButtonEventArgs e)
        {
            (sender as Panel).Background = new SolidColorBrush(Color.FromRgb(0xd2, 0xd2, 0xd2));
            carlist.NextPage();
        }
        private void image2_Copy_MouseDown(object sender, MouseButtonEventArgs e)
        {
            (sender as Panel).Background = new SolidColorBrush(Color.FromRgb(0xd2, 0xd2, 0xd2));
            carlist.UpPage();
        }

        /// <summary>
        /// Prints the tiles on the current page only, using each tile's own product data rather
        /// than the cart.
        /// </summary>
        private void PrintAll_MouseDown(object sender, MouseButtonEventArgs e)
        {
            // Unlike Print_MouseDown, each tile prints one label. Commas in the name and specs
            // are turned into spaces, as there.
            foreach (DishesItem item in disheslist.Children)
            {
                sv_product sp = ProductEx.ToSvProduct(item.Product);
                // Hidden tiles are leftovers from an earlier, longer page, so they are skipped.
                if (sp != null && item.Visibility == Visibility.Visible)
                {
                    PrintEn pe = new PrintEn();
                    pe.TabList = new List<string>();
                    string speces = "";
                    if (!string.IsNullOrEmpty(sp.sv_p_specs))
                    {
                        speces = "[" + sp.sv_p_specs + "]";
                    }
                    pe.TabList.Add("1," + sp.sv_p_name.Replace(',', ' ') + speces.Replace(',', ' ') + ",¥" + sp.sv_p_unitprice + ",0," + sp.sv_p_artno + "," + sp.sv_p_barcode);
                    pe.PrintInfo("Clothing");
                }
            }
        }

        private void up_MouseUp(object sender, MouseButtonEventArgs e)
        {
            (sender as Panel).Background = new SolidColorBrush(Color.FromRgb(240, 240, 240));
        }
        private void Label_MouseDown(object sender, MouseButtonEventArgs e)
        {
            // Closes this control through the shared resources helper.
            PublicResources.remove(this);
        }
        /// <summary>
        /// 一级目录切换
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void Productcategory_ChooseItem(object sender, EventArgs e)
        {
            // Cleared before loading so the query sends "-1" as the secondary id and lists the
            // whole primary category.
            classmenu_Copy.classMenuInfo = null;
            page = 1;
            AsynLoadPage();
            classmenu_Copy.RemoveAll();
            int categoryid = (sender as ClassMenuInfo).categoryid;
            var query = Selvania.Common.Global.Setting.ProductCategories.Where(q => q.ParentId == categoryid).ToList<ProductCategory>();
            // With no child categories the secondary menu is collapsed to zero height; otherwise
            // it is shown at 50.
            if (query.Count() == 0)
            {
                classmenu_Copy.Height = 0;
            }
            else
            {
                classmenu_Copy.Height = 50;
                classmenu_Copy.classMenuInfo = null;
                foreach (var item in query)
                {
                    classmenu_Copy.Add(item.Name, item.OnlineId, null);
                }
            }
        }
        /// <summary>
        /// 加载一级目录
        /// </summary>

        void ClassMenu_Loaded(object sender, RoutedEventArgs e)
        {
            var query = Selvania.Common.Global.Setting.ProductCategories.Where(q => q.ParentId == 0 && q.IsEnabled == true).ToList<ProductCategory>();
            if (ismoveLine)
            {
                wpmenu.Children.Clear();
                // The Tag is the selection loadPage reads, so it is reset along with the buttons.
                wpmenu.Tag = null;
                MoreAdd("全部分类", -1, 1);
                foreach (var item in query)
                {
                    MoreAdd(item.Name, item.OnlineId, 1);
                }
            }
            else
            {
                classMenu.RemoveAll();
                classMenu.Add("全部分类", -1, null);
                foreach (var item in query)
                {
                    classMenu.Add(item.Name, item.OnlineId, null);
                }
            }
        }
        /// <summary>
        /// Creates one category button in wpmenu (classLevel 1) or subwpmenu (classLevel 2), each
        /// level with its own colours and click handler.
        /// </summary>
        public void MoreAdd(string name, int classId, int classLevel)
        {
            ChooseLable lb = new ChooseLable(name, classId);
            lb.Margin = new Thickness(1);
            lb.UnSelectWordColor = Color.FromRgb(255, 255, 255);
            lb.UnSelectBackColor = Color.FromRgb(48, 193, 110);
            lb.exclude = true;
            lb.isRemoveSelected = false;
            // Only real categories get a tooltip; the -1 "all" entry does not.
            if (classId > 0)
            {
                lb.ToolTip = name;
            }
            WrapPanel panel = wpmenu;
            if (classLevel == 2)
            {
                panel = subwpmenu;
                lb.ChooseItem += SubLable_ChooseItem;
                lb.UnSelectBackColor = Color.FromRgb(241, 249, 242);
                lb.SelectWordColor = Color.FromRgb(48, 193, 110);
                lb.UnSelectWordColor = Color.FromRgb(0, 0, 0);
            }
            else
            {
                lb.ChooseItem += Lable_ChooseItem;
            }
            lb.SelectBackColor = PublicResources.GetDark(lb.UnSelectBackColor, 30);
            // The int cast applies to ActualWidth, so this is integer division: width 900 gives 6
            // buttons per row.
            comCount = (int)panel.ActualWidth / 148;//一行可容纳的数目
            // Spreads leftover width over the row: width 1000 gives 6 per row and 148 + (1000 -
            // 900) / 6 ≈ 164.7; a zero count keeps the base 148.
            lb.Width = 148 + (comCount == 0 ? 0 : (panel.ActualWidth - comCount * 150) / comCount);//计算宽度
            lb.Height = 50;
            lb.setUnChoose();
            panel.Children.Add(lb);
        }
        /// <summary>
        /// 一级子目录切换
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Lable_ChooseItem(object sender, EventArgs e)
        {
            // Stores the chosen primary category in the parent panel's Tag, where loadPage and
            // SubLable_ChooseItem read it.
            ChooseLable cl = sender as ChooseLable;
            (cl.Parent as Panel).Tag = new ClassMenuInfo(cl.label.Text.ToString(), cl.Index);
            int categoryid = cl.Index;
            GetSubCategory(categoryid);
        }
        /// <summary>
        /// 获取二级子目录
        /// </summary>
        /// <param name="categoryid"></param>
        private void GetSubCategory(int categoryid)
        {
            subwpmenu.Children.Clear();
            subwpmenu.Tag = null;
            page = 1;
            AsynLoadPage();
            var query = Selvania.Common.Global.Setting.ProductCategories.Where(q => q.ParentId == categoryid).ToList<ProductCategory>();
            foreach (var item in query)
            {
                MoreAdd(item.Name, item.OnlineId, 2);
            }
        }
        /// <summary>
        /// Records the chosen secondary category for loadPage; an index of -2 opens the
        /// add-category panel instead of filtering.
        /// </summary>
        private void SubLable_ChooseItem(object sender, EventArgs e)
        {
            ChooseLable cl = sender as ChooseLable;
            subwpmenu.Tag = new ClassMenuInfo(cl.label.Text.ToString(), cl.Index);
            int categoryid = cl.Index;
            if (categoryid == -2)
            {
                AddCategoryItem item = new AddCategoryItem(2);
                // The new category panel is given the current primary selection from wpmenu.Tag.
                item.ClassMenuInfo = wpmenu.Tag as ClassMenuInfo;
                item.addCategoryItem += Item_addCategoryItem;
                PublicResources.MainGrid.Children.Add(item);
                // Shrinks the product grid's margin so the added panel has room.
                disheslist.Margin = new Thickness(5, 6, 0, 5);//空出位置给新菜品类别
            }
            else
            {
                page = 1;
                AsynLoadPage();
            }
        }

        /// <summary>
        /// Called back after a category is added: level 1 rebuilds the top menu, other levels
        /// rebuild the children of the current primary category in the active layout.
        /// </summary>
        private void Item_addCategoryItem(int category)
        {
            if (category == 1)
            {
                ClassMenu_Loaded(null, null);
            }
            else
            {
                if (ismoveLine)
                {
                    GetSubCategory((wpmenu.Tag as ClassMenuInfo).categoryid);
                }
                else
                {
                    Productcategory_ChooseItem(classMenu.classMenuInfo, null);
                }
            }
        }

        /// <summary>
        /// Keeps the count label equal to the number of entries in the print list.
        /// </summary>
        private void carlist_ChildrenCountChange(object sender, EventArgs e)
        {
            label1_Copy.Content = carlist.contentList.Children.Count + "";
        }

        private void leftlabel_Loaded(object sender, RoutedEventArgs e)
        {
            // Outside catering mode the column heading is switched to "商品名称".
            if (!Selvania.Common.Global.Setting.IsCatering)
            {
                leftlabel.Content = "商品名称";
            }
        }
    }
}
