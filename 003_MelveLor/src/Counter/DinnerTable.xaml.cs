/*
 * Shows one dining-table tile and turns a click on it into a table action. Redraw copies the bound
 * CateringTableModel onto the labels and shows only the images in picgrid whose name contains the
 * current pic code. UserControl_MouseDown stores the clicked control in dinnerTable and then
 * branches on the table's id, pending-order count and using state. The keypad, confirm dialog and
 * order panels it opens call back into handlers that read dinnerTable, so those handlers need a
 * click first. Server calls run on a worker thread, and their results are applied on the UI thread
 * through DispatcherHelper.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Input;
using Selvania.BLL;
using Selvania.Common;
using Selvania.Common.Enum;
using Selvania.IBLL;
using Selvania.IBLL.Restaurant;
using Selvania.Model;
using System.Windows.Threading;
using Selvania.IBLL.RegionalTransit;
using Selvania.Model.Business;
using Newtonsoft.Json.Linq;

namespace MelveLor.Counter
{
    /// <summary>
    /// DinnerTable.xaml 的交互逻辑
    /// </summary>
    public partial class DinnerTable : UserControl
    {
        /// <summary>
        /// Entity stays null with this constructor, so Redraw draws nothing until Entity is
        /// assigned.
        /// </summary>
        public DinnerTable()
        {
            InitializeComponent();
        }
        /// <summary>
        /// Shared by the clear-table call and Key_Z_OK1; Key_Z_Ok creates its own instance instead.
        /// </summary>
        private ICateringTableBLL _cateringTableBll = new CateringTableBLL();
        /// <summary>
        /// One-character code matched against the Name of each Image in picgrid: "0" free, "1"
        /// ordering, "2" in use, "5" awaiting clearing.
        /// </summary>
        private string pic = "0";
        /// <summary>
        /// Read by isShow; the tile's Visibility is never changed, only its Margin.
        /// </summary>
        private bool Show = true;
        /// <summary>
        /// Set to the sender on every mouse press; later callbacks read and write its entity, not
        /// this control's own field.
        /// </summary>
        private DinnerTable dinnerTable = null;
        private CateringTableModel entity;
        /// <summary>
        /// 获取或者设置桌台数据
        /// </summary>
        public CateringTableModel Entity
        {
            get { return entity; }
            // Every assignment redraws, even when the same object is assigned again after it has
            // been changed in place.
            set { entity = value; Redraw(); }
        }

        /// <summary>
        /// 订单管理页 分类列表 点击引用
        /// </summary>
        private ClassMenu _tableRe { get; set; }

        /// <summary>
        /// tableRe is the category list whose pending-order counts updateCtr decrements.
        /// </summary>
        public DinnerTable(CateringTableModel entity, ClassMenu tableRe)
        {
            InitializeComponent();
            Entity = entity;
            _tableRe = tableRe;
        }
        /// <summary>
        /// 控件加载事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Grid_Loaded(object sender, RoutedEventArgs e)
        {
            // 重绘控件
            Redraw();
        }


        /// <summary>
        /// 重绘桌台
        /// </summary>
        private void Redraw()
        {
            // Hidden by default so that the clear-table logo appears only when the clear branch
            // below shows it again.
            ClearLogo.Visibility = Visibility.Hidden;

            if (entity != null)
            {                
                // A joined table's label takes priority over the clear state, and in that case pic
                // is not set to "5" here.
                if (entity.sv_table_is_together)
                {
                    label1.Text = "拼桌";
                }
                else if(entity.sv_table_using_state==EnumTableUsingState.ClearTheTable)
                {
                    label1.Text = "";
                    ClearLogo.Visibility = Visibility.Visible;
                    pic = "5";
                }
                else
                {
                        // A zero total leaves the label blank; a total of 58.5 shows "¥58.5".
                        if (entity.total_money == 0)
                        {
                            label1.Text = "";
                        }
                        else
                        {
                            label1.Text = "¥" + entity.total_money;
                        }
                }
                // An id of 0 marks an order with no physical table; for example, number 4 with id
                // 7 reads "4人桌", and with id 0 it reads "4人使用".
                label.Text = entity.sv_table_number + (entity.sv_table_id == 0 ? "人使用" : "人桌");
                // States not matched here, including ClearTheTable, keep the pic value already set
                // above or left from the previous redraw.
                if (entity.sv_table_using_state == EnumTableUsingState.Occupy)
                {
                    label2.Text = "点菜";
                    pic = "1";
                }
                else if (entity.sv_table_using_state == EnumTableUsingState.Free)
                {
                    label2.Text = "空闲";
                    pic = "0";
                }
                else if (entity.sv_table_using_state == EnumTableUsingState.Normal)
                {
                    // Normal shows the time elapsed since the table was opened.
                    label2.Text = PublicResources.TimeDifference(entity.sv_table_begindate);
                    pic = "2";
                }
                label3.Text = entity.sv_table_name;
                if (entity.without_list_count > 0)
                {
                    withCount.Text = entity.without_list_count + "条待接单";
                }
                else
                {
                    withCount.Text = "";
                }

                // Non-Image children are left alone; an image is visible only if its Name contains
                // the pic code as a substring.
                foreach (var item in this.picgrid.Children)
                {
                    if (item is Image)
                    {
                        if ((item as Image).Name.IndexOf(pic) == -1)
                        {
                            (item as Image).Visibility = Visibility.Hidden;
                        }
                        else
                        {
                            (item as Image).Visibility = Visibility.Visible;
                        }
                    }
                    
                }
            }
        }
        #region 用于处理显示隐藏
        /// <summary>
        /// 返回是否显示
        /// </summary>
        public bool isShow()
        {
            return Show;
        }
        /// <summary>
        /// 设置是否显示
        /// </summary>
        /// <param name="isShow">true 显示 false 不显示</param>
        public void SetisShow(bool isShow)
        {
            Show = isShow;
            //用Margin控制显示，解决hidden状态下，左右键可以选中控件的问题
            if (Show)
            {
                // Show is stored separately because visibility here is simulated by moving the
                // control off screen.
                this.Margin = new System.Windows.Thickness(0, 0, 0, 0);
            }
            else
            {
                this.Margin = new System.Windows.Thickness(-10000, -10000, 0, 0);
            }
        }
        /// <summary>
        /// 设置此控件该显示的分类ID
        /// </summary>
        public void SetClassId(int[] classid)
        {

        }
        /// <summary>
        /// 得到此控件的分类列表
        /// </summary>
        /// <returns></returns>
        public int[] GetClassId()
        {
            return null;
        }
        #endregion

        private void UserControl_MouseDown(object sender, MouseButtonEventArgs e)
        {
            // Saved so the keypad and panel callbacks can reach the clicked tile's model after
            // this handler returns.
            dinnerTable = sender as DinnerTable;
            // 开台
            if (dinnerTable.entity.sv_table_id == 0)   // 单台单菜没有桌台
            {
                // Orders with no table open directly with the first order's person count, through
                // Single_GetOrderFun.
                Single_GetOrderFun(dinnerTable.entity.without_list);
            }
            else if (dinnerTable.entity.without_list_count > 0 && dinnerTable.entity.sv_table_using_state != EnumTableUsingState.Normal)
            {
                cashier.Single dinnerTabSingle = new cashier.Single();
                dinnerTabSingle.tableId = dinnerTable.entity.sv_table_id;
                dinnerTabSingle.selectType = 0;
                dinnerTabSingle.GetOrderFun += Single_GetOrderFun;
                dinnerTabSingle.OrderReceivingFun += Single_OrderReceivingFun;
                dinnerTabSingle.OrderTurnFun += Single_OrderTurnFun;
                PublicResources.MainGrid.Children.Add(dinnerTabSingle);

            }
            else if (dinnerTable.Entity.sv_table_using_state == EnumTableUsingState.Free)
            {
                //如果商户端开启了员工权限，检测当前员工是否有管理桌台权限权限
                if (Global.Setting.Salesclerk.Permission != null)
                {
                    var permission = Global.Setting.Salesclerk.Permission;
                    if (JsonEx.GetValue<bool>(permission,"FrontManage.isActivate")
                        && !JsonEx.GetValue<bool>(permission, "FrontManage.openCateringTable_catering"))
                    {
                        View.Controls.TextPrompt.Show("您没有操作开台的权限，请联系管理员", 1000);
                        return;
                    }
                }
                //开台
                View.Keyboard.KeypadOfNumber windows = new View.Keyboard.KeypadOfNumber();
                windows.Confirm = (val) => { Key_Z_Ok((int)val); };
                windows.Verify = VerifyKeyPad;
                windows.Show();
            }
            else if (dinnerTable.Entity.sv_table_using_state == EnumTableUsingState.Occupy)
            {
                // The state is not Free, so Key_Z_Ok skips the server and raises Z_Return straight
                // away.
                Key_Z_Ok(dinnerTable.Entity.sv_table_use_number);
            }
            // 查看或加菜
            else if (dinnerTable.Entity.sv_table_using_state == EnumTableUsingState.Normal)
            {
                if (dinnerTable.Entity.sv_table_is_together)
                {
                    // Orders are fetched off the UI thread, and the list panel is built back on
                    // the dispatcher, because it is a UI element.
                    ThreadHelper.CreateThread(() =>
                    {
                        ICateringBLL bll = new BLL.Restaurant.CateringBLL();
                        List<without_list> withoutLists = bll.GetWithoutListByTableId(dinnerTable.entity.sv_table_id);

                        DispatcherHelper.Invoke(() =>
                        {
                            OrderList.OrderListS orderList = new OrderList.OrderListS();
                            orderList.withouts = withoutLists;
                            orderList.GetWithoutList += OrderList_GetWithoutList;
                            // Choosing to add a table from the list goes to OpenTable, which opens
                            // the table through Key_Z_OK1.
                            orderList.AddChaneTable += OpenTable;
                            PublicResources.MainGrid.Children.Add(orderList);
                        }, DispatcherPriority.Normal);
                    }, ThreadPriority.Normal);

                }
                else
                {
                    Key_Z_Ok(dinnerTable.Entity.sv_table_use_number);
                }
            }
            // 清桌
            else if (dinnerTable.Entity.sv_table_using_state == EnumTableUsingState.ClearTheTable)
            {
                View.Controls.Confirm confirm = new View.Controls.Confirm();
                // The title depends on whether the shop runs in catering mode.
                confirm.Titel = Global.Setting.IsCatering ? "操作确认" : "挂单确认";
                confirm.Msg = "是否清桌？";
                confirm.Confirmed = Confirm_continueFun;
                confirm.Show();
            }
        }

        /// <summary>
        /// 清桌
        /// </summary>
        private void Confirm_continueFun()
        {
            var entity = new OperateCateringTableModel();
            entity.ModifiedBy = 0;
            // Unlike opening, the total sent here is the number of seats in use, not
            // sv_table_number.
            entity.TotalTableNum = Entity.sv_table_use_number;
            entity.OperateTableId = Entity.sv_table_id;
            entity.OperateType = EnumOperateCateringTable.ClearTable;
            ThreadHelper.CreateThread(() =>
            {

                // Runs on the worker thread; all UI changes wait for the Invoke below.
                var reuEntity = _cateringTableBll.OperateCateringTableByOperateType(entity);

                DispatcherHelper.Invoke(() =>
                {
                    if (reuEntity != null && reuEntity.succeed)
                    {
                        // Other clients are told to refresh their tables, then the view switches
                        // to the table page or the ordering page depending on IsDinner.
                        PublicResources.SendSocket("common_by_shop_refresh_desk_server");
                        PublicResources.MainGrid.Children.Add(new View.Controls.TextPrompt("清桌操作成功", 1000));
                        if (Global.Setting.IsDinner)
                        {
                            PublicResources.homePageTable.Load();
                            (PublicResources.ParentWindow as MainWindow).select("餐台");
                        }
                        else
                            (PublicResources.ParentWindow as MainWindow).select("点餐");
                    }
                    else
                    {
                        PublicResources.MainGrid.Children.Add(new View.Controls.TextPrompt("清桌操作失败", 1000));
                    }
                }, DispatcherPriority.Normal);
            }, ThreadPriority.Normal);
        }

        /// <summary>
        /// 开台事件
        /// </summary>
        private void OpenTable()
        {
            // Used from the joined-table order list; Key_Z_OK1 sends OpenTable whatever the
            // current state is.
            View.Keyboard.KeypadOfNumber windows = new View.Keyboard.KeypadOfNumber();
            windows.Confirm = (val) => { Key_Z_OK1((int)val); };
            windows.Verify = VerifyKeyPad;
            windows.Show();
        }
        /// <summary>
        /// 加菜
        /// </summary>
        private void AddCai()
        {

        }
        /// <summary>
        /// 桌台订单相关确定函数
        /// </summary>
        /// <param name="sv_order_nober_id"></param>
        /// <param name="orderDishes"></param>
        private void OrderList_GetWithoutList(long sv_order_nober_id, bool orderDishes)
        {
            // Stored on the shared model before Key_Z_Ok, so the Z_Return handler receives the
            // chosen order id and flag.
            dinnerTable.entity.OperateWithoutListId = sv_order_nober_id;
            dinnerTable.entity.orderDishes = orderDishes;
            //开台
            Key_Z_Ok(dinnerTable.Entity.sv_table_use_number);
        }
        /// <summary>
        /// 单台单菜点菜接口实现函数
        /// </summary>
        private void Single_OrderTurnFun()
        {
            updateCtr();
        }
        private void updateCtr()
        {

            // Decrements the local pending count and redraws, so the "条待接单" text changes without a
            // reload.
            this.entity.without_list_count = this.entity.without_list_count - 1;
            Redraw();
            // Removes every MainGrid child from the last down to index 1, keeping only the first
            // child, which also closes the order panel opened on click.
            for (int a = PublicResources.MainGrid.Children.Count - 1; a > 0; a--)
            {
                PublicResources.MainGrid.Children.RemoveAt(a);
            }
            // Finds the category whose id equals the table's region; with a region named A and a
            // count of 2, the count drops to 1 and the label becomes "A\n(1条待接单)", and at 0 only
            // the name is shown.
            foreach (ClassificationItem item in _tableRe.panel.Children)
            {
                if (item.productcategory_id == this.entity.sv_region_id)
                {
                    item.cateringRegionModel.without_list_count = item.cateringRegionModel.without_list_count - 1;
                    string text = item.cateringRegionModel.sv_region_name;
                    if (item.cateringRegionModel.without_list_count > 0)
                    {
                        text = text + "\n(" + item.cateringRegionModel.without_list_count + "条待接单)";
                    }
                    item.label.Text = text;
                    break;
                }
            }
        }
        /// <summary>
        /// 单台单菜点菜接口实现函数
        /// </summary>
        private void Single_OrderReceivingFun()
        {

            // After an order is accepted, the table counts as in use from now, so the redraw shows
            // pic "2" and the elapsed time starts at zero.
            this.entity.sv_table_using_state = EnumTableUsingState.Normal;
            this.entity.sv_table_begindate = DateTime.Now;
            updateCtr();
        }
        /// <summary>
        /// 单台单菜点菜接口实现函数
        /// </summary>
        /// <param name="withoutList"></param>
        private void Single_GetOrderFun(without_list withoutList)
        {
            // The server-side order id is preferred when it is non-zero; otherwise the local id is
            // used.
            dinnerTable.entity.OperateWithoutListId = withoutList.sv_without_list_id_offied != 0 ? withoutList.sv_without_list_id_offied : withoutList.sv_without_list_id;
            dinnerTable.entity.orderDishes = false;
            // The table name is replaced with the order's grade text, and the order's person count
            // becomes the guest count.
            dinnerTable.entity.sv_table_name = withoutList.sv_catering_grade;
            //开台
            Key_Z_Ok(withoutList.sv_person_num);
        }

        public void Key_Z_OK1(int num)
        {
            // sen is the tile's own model object, so the guest count changes on screen data before
            // the server confirms.
            var sen = dinnerTable.Entity;
            var entity = new OperateCateringTableModel();
            entity.ModifiedBy = 0;
            sen.sv_table_use_number = entity.OpenTableNum = num;
            entity.TotalTableNum = sen.sv_table_number;
            entity.OperateTableId = sen.sv_table_id;
            entity.OperateType = EnumOperateCateringTable.OpenTable;
            // Replaces the 0 set above with the current salesclerk id converted to int.
            entity.ModifiedBy = Global.Setting.Salesclerk.SalesclerkId.ToObject<int>();
            ThreadHelper.CreateThread(() =>
            {
                var reuEntity = _cateringTableBll.OperateCateringTableByOperateType(entity);
                DispatcherHelper.Invoke(() =>
                {
                    if (reuEntity != null && reuEntity.succeed)
                    {
                        PublicResources.SendSocket("common_by_shop_refresh_desk_server");
                        sen.sv_table_using_state = EnumTableUsingState.Occupy;
                        dinnerTable.Entity = sen;
                        // Set on the request model after the call has already been made, so it
                        // changes only the local object.
                        entity.UserId = sen.sv_table_name;
                        Z_Return(sen, null);
                    }
                    else
                    {
                        PublicResources.MainGrid.Children.Add(new View.Controls.TextPrompt("开台失败！", 1000));
                    }
                }, DispatcherPriority.Normal);

            }, ThreadPriority.Normal);
        }

        /// <summary>
        /// Raised with the table model as the sender and null arguments once a table is ready for
        /// ordering.
        /// </summary>
        public event EventHandler Z_Return;
        private void Key_Z_Ok(int num)
        {
            ICateringTableBLL bll = new CateringTableBLL();
            var sen = dinnerTable.Entity;
            var entity = new OperateCateringTableModel();
            entity.ModifiedBy = 0;
            sen.sv_table_use_number = entity.OpenTableNum = num;
            entity.TotalTableNum = sen.sv_table_number;
            entity.OperateTableId = sen.sv_table_id;

            // The service-fee JSON is copied only on this path, not in Key_Z_OK1.
            entity.sv_service_fee_json = sen.sv_service_fee_json;

            // The server is called only for a free, real table; an occupied or in-use table, or an
            // order with id 0, goes straight to Z_Return.
            if (dinnerTable.Entity.sv_table_using_state == EnumTableUsingState.Free
              && dinnerTable.Entity.sv_table_id != 0)
            {
                entity.OperateType = EnumOperateCateringTable.OpenTable;
                ThreadHelper.CreateThread(() =>
                {
                    var reuEntity = bll.OperateCateringTableByOperateType(entity);
                    DispatcherHelper.Invoke(() =>
                    {
                        if (reuEntity != null && reuEntity.succeed)
                        {
                            PublicResources.SendSocket("common_by_shop_refresh_desk_server");
                            sen.sv_table_using_state = EnumTableUsingState.Occupy;
                            dinnerTable.Entity = sen;
                            entity.UserId = sen.sv_table_name;
                            Z_Return(sen, null);
                        }
                        else
                        {
                            // A failed open is reported as the table already being open, so the
                            // user is prompted to refresh.
                            PublicResources.MainGrid.Children.Add(new View.Controls.TextPrompt("开台失败,该桌台已经开台,请刷新桌台！", 1000));
                        }
                    }, DispatcherPriority.Normal);

                }, ThreadPriority.Normal);
            }
            else
            {
                entity.OperateType = EnumOperateCateringTable.OrderDishes;
                entity.UserId = sen.sv_table_name;
                // No server call is made on this path; listeners get the model as it stands.
                Z_Return(sen, null);
            }
        }

        /// <summary>
        /// 检测小键盘输入
        /// </summary>
        /// <param name="val"></param>
        /// <returns></returns>
        private ResultInfo<bool> VerifyKeyPad(decimal val)
        {
            // Checks the decimal's text: 4 passes, but 0, -3 and 2.5 fail, and so does a value
            // whose text is "4.0".
            return new ResultInfo<bool>() { IsSucc = System.Text.RegularExpressions.Regex.IsMatch(val.ToString(), @"^[1-9]\d*$"), Msg = "请输入正整数" };
        }
    }
}
