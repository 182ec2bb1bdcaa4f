/*
 * Shows the restaurant's tables in a paged block with an area menu, a state filter bar and a
 * search box. load fetches region and table data plus anti-settlement ("反结") orders on a worker
 * thread. On the UI thread it puts a pseudo-table for each order at the front, reuses or creates
 * DinnerTable controls, hides the extras, updates the state counts and rebuilds the area menu.
 * Screening hides every tile and shows back those matching classification, area and search text,
 * reloading first for classification 4. A refresh event from PublicResources is subscribed on
 * Loaded and unsubscribed on Unloaded, and each refresh reloads.
 */
using Selvania.Common;
using Selvania.IBLL.Restaurant;
using Selvania.Model;
using MelveLor.View.Controls;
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
    /// HomePageTable.xaml 的交互逻辑
    /// </summary>
    public partial class HomePageTable : UserControl
    {
        /// <summary>
        /// Base tile size; UserControl_Loaded widens it so whole tiles fill the block.
        /// </summary>
        private double itemHeight = 150;
        private double itemWidth = 156;

        private ICateringBLL _cateringBll = new BLL.Restaurant.CateringBLL();

        private Selvania.IBLL.IOderBLL _orderBLL = new Selvania.BLL.OderBLL();

        public HomePageTable()
        {
            InitializeComponent();
            // Pairs with the subscription made in UserControl_Loaded, so a removed page stops
            // reloading on refresh signals.
            Unloaded += (s, e) => PublicResources.lanralor_refresh_desk_Switch -= HomePageTable_lanralor_refresh_desk_Switch;
        }

        /// <summary>
        /// Raised when any DinnerTable raises its own Z_Return, with that table's sender and args.
        /// </summary>
        public event EventHandler Z_Return;

        /// <summary>
        /// callback runs only after a successful load, once tiles and the area menu are rebuilt.
        /// </summary>
        private void load(Action callback = null)
        {
            ThreadHelper.CreateThread(() =>
            {
                var result = new ResultInfo<CashierRegionTableInfoModel>();
                List<without_list> listAntiSettlement = default;
                try
                {
                    var r = _cateringBll.GetCashierRegionTableInfo(new CashierRegionTableQueryInfo
                    {
                        queryRegion = true,
                        queryTableCount = true,
                        using_state = -1,
                    });

                    // Returning here still runs the finally block, which shows Msg, since IsSucc
                    // is never set true on this path.
                    if (!r.succeed)
                    {
                        result.Msg = "查询桌台数据失败：" + r.values;
                        return;
                    }

                    result.Data = (CashierRegionTableInfoModel)r.values;

                    int count = 0;
                    //增加接单任务
                    listAntiSettlement = _orderBLL.GetWithoutList(true, 0, 1000, 1, out count,-1);

                    // Success depends only on table data; the order list may be null or empty.
                    result.IsSucc = result.Data != null;
                }
                catch (Exception ex)
                {
                    AppLogger.Error(ex.Message, ex);
                    // The exception text is logged, while the user only sees this short prompt.
                    result.Msg = "加载桌台期间";
                }
                finally
                {
                    // Everything that touches controls is marshalled back to the UI thread here.
                    DispatcherHelper.Invoke(() =>
                    {
                        if (result.IsSucc == false)
                        {
                            TextPrompt.Show(result.Msg, 1000);
                            return;
                        }

                        var data = result.Data;

                        if (listAntiSettlement != null && listAntiSettlement.Count > 0)
                        {
                            if (data.CateringTablePageList == null)
                            {
                                data.CateringTablePageList = new List<CateringTableModel>();
                            }
                            // Each order is inserted at index 0, so orders A then B end up as B,
                            // A, then the real tables.
                            foreach (var item in listAntiSettlement)
                            {
                                // Region id -3 matches the "反结区" menu entry added below, so
                                // choosing that area shows these pseudo-tables.
                                data.CateringTablePageList.Insert(0,new CateringTableModel
                                {
                                    sv_region_id=-3,
                                    sv_table_number=item.sv_person_num,
                                    sv_table_begindate=item.wt_datetime,
                                    sv_table_name=$"{item.sv_catering_grade}_反结",
                                    OperateWithoutListId=item.sv_without_list_id,
                                    sv_table_using_state=EnumTableUsingState.FailureToSettle,
                                    without_list=item
                                });
                            }
                        }


                        //反结桌台数量
                        var withoutListCount = 0;
                        if (data.CateringTablePageList != null)
                        {
                            for (int i = 0; i < data.CateringTablePageList.Count; i++)
                            {
                                // Existing tiles are reused by index: with 10 tables and 6 tiles,
                                // the first 6 get new entities and 4 are created.
                                if (i >= block.GetChildrenCount())
                                {
                                    var table = new DinnerTable(data.CateringTablePageList[i], areamenu);
                                    table.Width = itemWidth;
                                    table.Height = itemHeight;
                                    table.Z_Return += Table_Z_Return;

                                    block.Add(table);
                                    continue;
                                }

                                ((DinnerTable)block.GetChildren()[i]).Entity = data.CateringTablePageList[i];
                                ((DinnerTable)block.GetChildren()[i]).Visibility = Visibility.Visible;
                            }

                            //初始化反结算桌台数量
                            withoutListCount = data.CateringTablePageList.Where(o => o.without_list_count > 0).Count();

                            // Surplus tiles from a longer earlier list are hidden, not removed, so
                            // a later load can reuse them.
                            if (block.GetChildrenCount() > data.CateringTablePageList.Count)
                            {
                                for (int i = data.CateringTablePageList.Count; i < block.GetChildrenCount(); i++)
                                {
                                    // Invoke from the UI thread runs the delegate at once, so i is
                                    // read before the loop moves on.
                                    this.Dispatcher.Invoke(new Action(() =>
                                    {
                                        ((DinnerTable)block.GetChildren()[i]).Visibility = System.Windows.Visibility.Hidden;
                                    }));
                                }
                            }
                        }

                        if (data.CateringTableCount != null)
                        {
                            // The anti-settlement figure is the number of tables with pending
                            // orders, worked out above; the last count is always 0.
                            tablescreening.SetCount(
                                     data.CateringTableCount.CateringTableAllCount,
                                     data.CateringTableCount.FreeStateCount,
                                     data.CateringTableCount.WaitForStateCount,
                                     data.CateringTableCount.InUseStateCount,
                                     data.CateringTableCount.IsBeforeHandCount,
                                        withoutListCount,
                                     0
                                     );
                        }

                        //菜单的添加，并增加 反结区域
                        areamenu.RemoveAll();
                        // Id -1 matches the area value that Screening treats as no area filter.
                        areamenu.Add("全部", -1, null);
                        if (data.CateringRegionList != null && data.CateringRegionList.Count > 0)
                        {
                            foreach (var region in data.CateringRegionList)
                            {
                                var categoryname = region.sv_region_name;
                                if (region.without_list_count > 0)
                                {
                                    // A region with pending orders gets a second line with their
                                    // count.
                                    categoryname = $"{categoryname}\n({region.without_list_count}条待接单)";
                                }
                                areamenu.Add(categoryname, region.sv_region_id, region);
                            }
                        }

                        areamenu.Add("反结区", -3, null); //显示反结算任务

                        // Runs after the menu rebuild so a filter can apply to the fresh tiles.
                        callback?.Invoke();
                    }, System.Windows.Threading.DispatcherPriority.Normal);
                }
            });
        }

        private void Table_Z_Return(object sender, EventArgs e)
        {
            Z_Return(sender, e);
        }


        /// <summary>
        /// classification -1 shows every state, 3 pre-booked tables, 4 tables with pending orders,
        /// and any other value is matched against the using state as an int; area -1 means every
        /// region.
        /// </summary>
        private int classification = -1;
        private int area = -1;


        private void Screening()
        {
            // The search text is read now, so a reload for classification 4 filters with the text
            // at the time of the call.
            string searchText = search.text;
            Action callback = () =>
            {
                foreach (DinnerTable item in block.ContentPanel.Children)
                {
                    //先统一隐藏，再按条件显示
                    item.SetisShow(false);
                    //桌台的订台筛选
                    if (classification == 3)
                    {
                        // Area, a case-sensitive substring of the table name, and the pre-booked
                        // flag must all hold.
                        if ((area == -1 ? true : item.Entity.sv_region_id == area) && (string.IsNullOrEmpty(searchText) ? true : item.Entity.sv_table_name.IndexOf(searchText) >= 0) && item.Entity.sv_isbeforehand)
                        {
                            item.SetisShow(true);
                        }
                    }
                    else if (classification == 4) //反结区域筛选
                    {
                        if ((area == -1 ? true : item.Entity.sv_region_id == area) && (string.IsNullOrEmpty(searchText) ? true : item.Entity.sv_table_name.IndexOf(searchText) >= 0) && item.Entity.without_list_count > 0)
                        {
                            item.SetisShow(true);
                        }
                    }
                    else
                    {
                        if ((area == -1 ? true : item.Entity.sv_region_id == area) && (string.IsNullOrEmpty(searchText) ? true : item.Entity.sv_table_name.IndexOf(searchText) >= 0) && (classification == -1 ? true : Convert.ToInt32(item.Entity.sv_table_using_state) == classification))
                        {
                            item.SetisShow(true);
                        }
                    }
                }
            };

            // The pending-orders filter reloads first so its counts are current, and filters in
            // the callback.
            if (classification == 4)
            {
                load(callback);
            }
            else
            {
                callback();
            }
        }
        private void TableScreening_Select(object sender, EventArgs e)
        {
            var grid = sender as Grid;
            // Each filter grid's Tag holds its classification number.
            classification = Convert.ToInt32(grid.Tag);
            Screening();
        }

        private void areamenu_ChooseItem(object sender, EventArgs e)
        {
            var obj = (ClassMenuInfo)sender;
            // The chosen menu item's categoryid becomes the area; "反结区" sets -3.
            area = obj.categoryid;
            Screening();
        }

        private void search_search(object sender, EventArgs e)
        {
            Screening();
        }

        public void Load()
        {
            this.load();
        }


        private void Next_Page_MouseDown(object sender, MouseButtonEventArgs e)
        {
            (sender as Panel).Background = new SolidColorBrush(PublicResources.GetDark(((sender as Panel).Background as SolidColorBrush).Color, 30));

            // The press darkens the button by 30; Grid_MouseUp lightens it by 30 again.
            block.NextPage();
        }

        private void Up_Page_MouseDown(object sender, MouseButtonEventArgs e)
        {
            (sender as Panel).Background = new SolidColorBrush(PublicResources.GetDark(((sender as Panel).Background as SolidColorBrush).Color, 30));

            block.UpPage();
        }

        private void Grid_MouseUp(object sender, MouseButtonEventArgs e)
        {
            (sender as Panel).Background = new SolidColorBrush(PublicResources.GetDark(((sender as Panel).Background as SolidColorBrush).Color, -30));
        }

        private void UserControl_Loaded(object sender, RoutedEventArgs e)
        {
            // Removing before adding keeps one subscription when Loaded fires more than once.
            PublicResources.lanralor_refresh_desk_Switch -= HomePageTable_lanralor_refresh_desk_Switch;
            PublicResources.lanralor_refresh_desk_Switch += HomePageTable_lanralor_refresh_desk_Switch;

            // Example: width 800 gives 790/156 = 5 columns, remainder 10, so each tile is 156 +
            // 10/5 = 158 wide; height 620 gives 4 rows, remainder 20, so 155 high.
            int Width_count = (int)((block.ActualWidth - 10) / 156);
            int Height_count = (int)((block.ActualHeight) / 150);
            itemWidth = 156 + (block.ActualWidth - 10) % 156 / Width_count;
            itemHeight = 150 + block.ActualHeight % 150 / Height_count;
        }

        private void HomePageTable_lanralor_refresh_desk_Switch(object sender, EventArgs e)
        {
            // Any refresh signal reloads all tables and resets the area menu.
            Load();
        }
    }
}
