/*
 * Shows a paged product picker filtered by product category and by the search text of leftList.
 * Enabled top-level categories become either tap labels in wrap panels (multi-line mode, read from
 * user config) or entries in classMenu. Choosing one fills a second row with its subcategories.
 * Every category choice, page move or reload goes through AsynLoadPage. It sizes the grid to the
 * space available, queries on a worker thread with a "first,sub" category filter, then rebuilds
 * the grid on the UI thread. Tapping a product opens a quantity overlay whose OK hands the product
 * to leftList.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using Selvania.BLL;
using Selvania.Common;
using Selvania.Model;
using MelveLor.Counter;
using MelveLor.View.Controls;
using Selvania.IBLL;
namespace MelveLor.OutOfSomething
{
    /// <summary>
    /// OutOfRightBlock.xaml 的交互逻辑
    /// </summary>
    public partial class OutOfRightBlock
    {
        IProductBLL _productbll = new ProductBLL();
        // 计算每行显示的个数
        int comCount = 0;
        /// <summary>
        /// Read once when the control is built, so a changed setting only applies to a new
        /// instance; it picks wrap-panel labels over the classMenu controls.
        /// </summary>
        bool ismoveLine = Selvania.Common.DataHelper.GetUserConfigIsEnable("ReceptionCashierSet", "ProductCategoryIsMoreLine", false);// 是否多行模式
       

        // 产品列表页码
        int pageSize = 0;
        /// <summary>
        /// One-based page number; each new category choice resets it to 1, and the pager handlers
        /// keep it between 1 and totalPage.
        /// </summary>
        public int page = 1;
        /// <summary>
        /// Written through the query's out parameter on the worker thread, then read by the page
        /// label and by Next_Page_MouseDown.
        /// </summary>
        int totalPage = 0;
        /// <summary>
        /// Starting cell size only; each AsynLoadPage replaces both values with sizes stretched to
        /// fill disheslist.
        /// </summary>
        double dishesItemW = 212;
        double dishesItemH = 94;

        public OutOfRightBlock(bool ISPrint = false)
        {
            InitializeComponent();
            leftList.IsPrint = ISPrint;
            // The category menus are built on Loaded rather than here.
            Loaded += OutOfRightBlock_Loaded;
        }

        private void OutOfRightBlock_Loaded(object sender, System.Windows.RoutedEventArgs e)
        {
            LoadedFirstCategory();
        }
        /// <summary>
        /// 加载一级商品分类
        /// </summary>
        private void LoadedFirstCategory()
        {
            // Only enabled top-level categories (ParentId 0) are listed here; GetSubCategory lists
            // children without the IsEnabled check.
            var ps = Selvania.Common.Global.Setting.ProductCategories.Where(q => q.ParentId == 0 && q.IsEnabled);
            if (ismoveLine)
            {
                wpmenu.Children.Clear();
                // Clearing the Tag drops the stored first-level choice, so the next query sends -1
                // for it.
                wpmenu.Tag = null;
                // Id -1 is the all-categories entry and always comes first.
                MoreAdd("全部分类", -1, 1);
                foreach (var row in ps)
                {
                    MoreAdd(row.Name, row.OnlineId, 1);
                }
            }
            else
            {
                classMenu.RemoveAll();
                classMenu.Add("全部分类", -1);
                foreach (var row in ps)
                {
                    classMenu.Add(row.Name, row.OnlineId);
                }
            }
            
        }

        /// <summary>
        /// 添加标签
        /// </summary>
        /// <param name="name"></param>
        /// <param name="classId"></param>
        public void MoreAdd(string name, int classId, int classLevel)
        {
            var lab = new ChooseLable(name, classId);
            lab.Margin = new System.Windows.Thickness(1);
            lab.UnSelectWordColor = System.Windows.Media.Color.FromRgb(255, 255, 255);
            lab.UnSelectBackColor = System.Windows.Media.Color.FromRgb(48, 193, 110);
            lab.exclude = true;
            lab.isRemoveSelected = false;
            // Only real categories (positive ids) get a tooltip; the -1 and -2 entries do not.
            if (classId > 0)
            {
                string buf = name;
                lab.ToolTip = buf;
            }
            WrapPanel oPanel = wpmenu;
            // Level 2 labels go into subwpmenu with the lighter colours and the subcategory
            // handler; any other level goes into wpmenu.
            if (classLevel == 2)
            {
                oPanel = subwpmenu;
                lab.ChooseItem += SubLable_ChooseItem;
                lab.UnSelectBackColor = System.Windows.Media.Color.FromRgb(241, 249, 242);
                lab.SelectWordColor = System.Windows.Media.Color.FromRgb(48, 193, 110);
                lab.UnSelectWordColor = System.Windows.Media.Color.FromRgb(0, 0, 0);
            }
            else
            {
                lab.ChooseItem += Lable_ChooseItem;
            }
            // The selected background is the unselected colour darkened by 30.
            lab.SelectBackColor = PublicResources.GetDark(lab.UnSelectBackColor, 30);
            // Labels take 150 px each (148 plus 1 px margin per side), and the leftover width is
            // shared out. For example, a 620 px panel gives 4 per row and (620 - 600) / 4 = 5, so
            // width 153; under 148 px the width stays 148.
            comCount = (int)oPanel.ActualWidth / 148;
            lab.Width = 148 + ((comCount == 0) ? 0 : (((oPanel.ActualWidth - (comCount * 150))) / comCount));
            lab.Height = 50;
            lab.setUnChoose();
            oPanel.Children.Add(lab);
        }

        private void Lable_ChooseItem(object sender, EventArgs e)
        {
            ChooseLable lb = sender as ChooseLable;
            (lb.Parent as System.Windows.Controls.Panel).Tag = new ClassMenuInfo(lb.label.Text.ToString(), lb.Index);
            // The label's Index carries the category id it was created with.
            int categoryid = lb.Index;
            // The subcategory row is rebuilt before loading, which also clears the old subcategory
            // choice, so this query filters by the first level only.
            GetSubCategory(categoryid);
            page = 1;
            AsynLoadPage();
        }

        private void GetSubCategory(int categoryid)
        {
            subwpmenu.Children.Clear();
            // Clearing the Tag makes the next query send -1 for the subcategory.
            subwpmenu.Tag = null;
            // Unlike the top level, this list is not filtered by IsEnabled.
            var ps = Selvania.Common.Global.Setting.ProductCategories.Where(q => q.ParentId == categoryid);
            foreach (var row in ps)
            {
                MoreAdd(row.Name, row.OnlineId, 2);
            }
            // The -2 add entry is always last, so even a category with no children, or the -1
            // entry, shows it.
            MoreAdd("添加分类", -2, 2);
        }

        private void SubLable_ChooseItem(object sender, EventArgs e)
        {
            ChooseLable lb = sender as ChooseLable;
            subwpmenu.Tag = new ClassMenuInfo(lb.label.Text.ToString(), lb.Index);
            int categoryid = lb.Index;
            // Id -2 opens the add-category overlay for level 2, passing the current first-level
            // choice as its parent; other ids reload from page 1.
            if (categoryid == -2)
            {
                AddCategoryItem aci = new AddCategoryItem(2);
                aci.ClassMenuInfo = wpmenu.Tag as ClassMenuInfo;
                aci.addCategoryItem += Item_addCategoryItem;
                PublicResources.MainGrid.Children.Add(aci);
            }
            else
            {
                page = 1;
                AsynLoadPage();
            }
        }

        private void Item_addCategoryItem(int category)
        {
            // Level 1 rebuilds the top menu; any other level rebuilds the children of the current
            // first-level choice.
            if (category == 1)
            {
                LoadedFirstCategory();
            }
            else { 
                if (ismoveLine)
                {
                    // Reads wpmenu.Tag without a null check, so a first-level label must have been
                    // chosen.
                    GetSubCategory((wpmenu.Tag as ClassMenuInfo).categoryid);
                }
                else
                {
                    // Replays the classMenu choice with its current info, which reloads page 1 and
                    // rebuilds classmenu_Copy.
                    Productcategory_ChooseItem(classMenu.classMenuInfo, null);
                }
            }
        }

        private void classMenu_ChooseItem(object sender, EventArgs e)
        {
            // Restarts at page 1 with whatever menu selections are current.
            page = 1;
            AsynLoadPage();
        }

        /// <summary>
        /// 调用查询服务，查询结果数据，并显示
        /// </summary>
        private void AsynLoadPage()
        {
            string classMenuVa = string.Empty;
            string asun = string.Empty;
            string sreachString = string.Empty; ;
            leftList.textBox.TextChanged += TextBox_TextChanged;
            // The search text is captured here on the UI thread; SelectAll lets the next keystroke
            // replace it.
            sreachString = leftList.TextVal;
            leftList.textBox.SelectAll();
            int showRows = 0;
            int showColumn = 0;
            if (ismoveLine)
            {
                // "-1" stands for no choice at either level.
                classMenuVa = wpmenu.Tag == null ? "-1" : (wpmenu.Tag as ClassMenuInfo).categoryid.ToString();
                asun = subwpmenu.Tag == null ? "-1" : (subwpmenu.Tag as ClassMenuInfo).categoryid.ToString();
                // showRows is really the column count and showColumn the row count; they are
                // assigned crosswise below.
                showRows = (int)(disheslist.ActualWidth / 212);
                showColumn = (int)(disheslist.ActualHeight / 94);
                // Cells share out the leftover space. For example, width 900 gives 4 columns and
                // 900 % 212 = 52, so 208 + 13 - 1 = 220; height 400 gives 4 rows and 400 % 94 =
                // 24, so 90 + 6 - 1 = 95.
                this.dishesItemW = 208 + disheslist.ActualWidth % 212 / showRows - 1;
                this.dishesItemH = 90 + disheslist.ActualHeight % 94 / showColumn - 1;
            }
            else
            {
                classMenuVa = classMenu.classMenuInfo == null ? "-1" : classMenu.classMenuInfo.categoryid.ToString();
                asun = classmenu_Copy.classMenuInfo == null ? "-1" : classmenu_Copy.classMenuInfo.categoryid.ToString();
                showRows = (int)(disheslist.ActualWidth / 212);
                showColumn = (int)(disheslist.ActualHeight / 94);
                this.dishesItemW = 208 + disheslist.ActualWidth % 212 / showRows - 1;
                this.dishesItemH = 90 + disheslist.ActualHeight % 94 / showColumn - 1;
            }
            // One page holds exactly one grid full of cells, for example 4 x 4 = 16.
            pageSize = showRows * showColumn;
            disheslist.Rows = showColumn;
            disheslist.Columns = showRows;
            Loading logining = new Loading();
            logining.Show();
            // The query runs off the UI thread while the loading window stays open until the
            // callback closes it.
            ThreadHelper.CreateThread(() =>
            {
                // The category filter is sent as "first,sub", for example "12,-1" for category 12
                // with no subcategory.
                CheckResult cr = _productbll.GetMoveHotProductList(classMenuVa + "," + asun, page, pageSize, sreachString, out totalPage, "");//加载分类菜品数据
                // Controls are touched only back on the UI thread.
                DispatcherHelper.Invoke(() =>
                {
                    logining.Close();
                    // On failure the previous grid and page label are left as they were.
                    if (!cr.succeed)
                    {
                        TextPrompt.Show("查询失败：" + cr.values);
                        return;
                    }
                    // Any values that are not a product list are treated as an empty result.
                    List<sv_product> plist = cr.values as List<sv_product> ?? new List<sv_product>();
                    if (plist.Count == 0)
                    {
                        // An empty result keeps the old items, but the loop below hides them all.
                        TextPrompt.Show(Selvania.Model.TextInfo.NO_RESULT_MESSAGE, 1000);
                    }
                    else
                    {
                        // Because the grid is cleared first, every product gets a fresh DishesItem
                        // sized to the current cell.
                        disheslist.Children.Clear();
                        for (int i = 0; i < plist.Count; i++)
                        {
                            if (i >= disheslist.Children.Count)
                            {
                                DishesItem d = new DishesItem(plist[i].product_id);
                                d.Z_MouseDown += Dishes_Z_MouseDown;
                                d.Width = dishesItemW;
                                d.Height = dishesItemH;
                                disheslist.Children.Add(d);
                            }
                            else
                            {
                                ((DishesItem)disheslist.Children[i]).Visibility = Visibility.Visible;
                            }
                        }
                        // When searching, the first match is selected.
                        if (!string.IsNullOrEmpty(sreachString)) ((DishesItem)disheslist.Children[0]).Select();
                    }
                    // After a rebuild the counts match, so this only hides items left from an
                    // earlier page when the result is empty.
                    if (disheslist.Children.Count > plist.Count)
                    {
                        for (int i = plist.Count; i < disheslist.Children.Count; i++)
                        {
                            ((DishesItem)disheslist.Children[i]).Visibility = Visibility.Hidden;
                        }
                    }
                    // For example "2/5".
                    label.Text = page + "/" + totalPage;
                }, System.Windows.Threading.DispatcherPriority.Normal);
            });
        }

        private void TextBox_TextChanged(object sender, TextChangedEventArgs e)
        {
            // Keeps the caret at the end of the search text.
            leftList.textBox.SelectionStart = leftList.textBox.Text.Length;
        }

        /// <summary>
        /// 点击菜品，打开菜品信息
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Dishes_Z_MouseDown(object sender, EventArgs e)
        {
            // 显示菜品具体信息
            DishesItemEntity d = (DishesItemEntity)sender;
            // The item event passes the product entity as sender, not the control.
            OutOfSetCount osc = new OutOfSetCount(d);
            osc.Z_Ok += C_Z_Ok;
            osc.Z_CanCe += C_Z_CanCe;
            PublicResources.MainGrid.Children.Add(osc);
        }

        private void C_Z_CanCe(object sender, EventArgs e)
        {
            leftList.textBox.Focus();
            // Returns focus to the search box, limited to 10 characters, with its text selected
            // for replacing.
            leftList.textBox.MaxLength = 10;
            leftList.textBox.SelectAll();
        }

        /// <summary>
        /// 次级菜品分类
        /// </summary>
        private void Productcategory_ChooseItem(object sender, EventArgs e)
        {
            page = 1;
            // The query is issued before classmenu_Copy is rebuilt, so it captures that menu's
            // current subcategory choice.
            AsynLoadPage();
            classmenu_Copy.RemoveAll();
            int categoryid = (sender as ClassMenuInfo).categoryid;
            var ps = Global
                .Setting.ProductCategories.Where(p => p.ParentId == categoryid).ToList();
            if (ps == null || ps.Count == 0)
            {
                // A category without children collapses the subcategory row to zero height.
                classmenu_Copy.Height = 0;
                return;
            }
            classmenu_Copy.Height = 50;
            // Clears the subcategory choice so the next query sends -1 for it.
            classmenu_Copy.classMenuInfo = null;
            foreach (var p in ps)
            {
                classmenu_Copy.Add(p.Name, p.OnlineId);
            }
        }
        private void C_Z_Ok(object sender, EventArgs e)
        {
            DishesItemEntity d = (DishesItemEntity)sender;
            // When AddItem reports false, a failure prompt is shown; either way focus returns to
            // the search box.
            bool result = leftList.AddItem(d, true);
            if (!result)
            {
                PublicResources.MainGrid.Children.Add(new TextPrompt("沽清操作失败", 1000));
            }
            leftList.textBox.Focus();
            leftList.textBox.SelectAll();
        }
        /// <summary>
        /// 更新菜品价格
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void leftList_UpdateDishesItem(object sender, EventArgs e)
        {
            sv_product d = sender as sv_product;
            foreach (var c in disheslist.Children)
            {
                if (c is DishesItem)
                {
                }
            }
        }

        private void disheslist_Loaded(object sender, System.Windows.RoutedEventArgs e)
        {
            // Multi-line mode drops the classMenu controls, leaving only the wrap panels.
            if (ismoveLine)
            {
                fromgrid.Children.Remove(classMenu);
                fromgrid.Children.Remove(classmenu_Copy);
            }
            page = 1;
            // The first page is loaded here, once the grid has a real size to divide into cells.
            AsynLoadPage();
            leftList.textBox.Focus();
        }

        private void Previous_Page_MouseDown(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
            // For example, from page 1 it drops to 0, is put back to 1, and no query runs.
            page--;
            if (page == 0)
            {
                page = 1;
                return;
            }
            else
                AsynLoadPage();
        }

        private void Next_Page_MouseDown(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
            // For example, with 3 pages, page 3 goes to 4, is put back to 3, and no query runs.
            page++;
            if (page > totalPage)
            {
                page = totalPage;
                return;
            }
            else
                AsynLoadPage();
        }

        private void leftList_loadList()
        {
            // Reloads the current page without resetting it to 1.
            AsynLoadPage();
        }
    }
}
