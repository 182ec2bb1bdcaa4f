/*
 * Keeps the counter screen's cart panel and its table actions in step. Whenever the cart's
 * children change, carlist_ChildrenCountChange_1 rebuilds the shared PublicResources.orderList
 * from the PItem entries, sums the total into money, sends the amount to a customer display and
 * relabels the action buttons by whether the cart is empty. The other handlers act on that shared
 * order or on withOutList and _cateringTableModel: clearing the cart or the table, opening
 * checkout, entering add-dish mode, changing or merging tables, editing the remark, printing
 * reminder slips and returning dishes. Business-layer calls run on a background thread behind a
 * Loading dialog and come back to the UI thread through DispatcherHelper.Invoke, where a cancelled
 * Loading dialog drops the result.
 */
using Selvania.Common;
using Selvania.DAL;
using Selvania.IBLL;
using Selvania.Model;
using MelveLor.Counter;
using MelveLor.Counter.CallDishes;
using MelveLor.Print;
using MelveLor.View.Controls;
using Model;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Input;
using System.Windows.Media;

namespace MelveLor.Counter
{
    /// <summary>
    /// CounterMain.xaml 的交互逻辑
    /// </summary>
    public partial class CounterMain : System.Windows.Controls.UserControl
    {
        /// <summary>
        /// 改变已点菜式
        /// </summary>

        public void carlist_ChildrenCountChange_1(object sender, EventArgs e)
        {
            // The sender must be the array of cart children; any other sender returns early and
            // leaves the shared order, the totals and the button labels as they were.
            UIElement[] list = sender as UIElement[];
            if (list == null)
            {
                return;
            }
            // money is a class field that other code can read, so it is reset here and summed
            // again from each PItem's product_total; after the loop it holds just the current
            // cart's total.
            money = new decimal();
            List<order_product> pr = new List<order_product>();
            foreach (var it in list)
            {
                if (it is PItem)
                {
                    // pitem is a class field rather than a local, so after the loop it still
                    // refers to the last PItem in the list.
                    pitem = it as PItem;
                    money += pitem.entity.orderProduct.product_total;
                    order_product or = pitem.entity.orderProduct;
                    if (pitem.entity.cashierTasteInfoQueryModel != null)
                    {
                        // When specs are chosen, sv_spec_price is rebuilt as the sum of their
                        // prices, e.g. specs priced 2 and 3 give 5; with no taste model or an
                        // empty spec list the stored value is left unchanged.
                        if (pitem.entity.cashierTasteInfoQueryModel.SpecList.Count > 0)
                        {
                            or.sv_spec_price = 0;
                            foreach (CashierTasteInfoModel ss in pitem.entity.cashierTasteInfoQueryModel.SpecList)
                            {
                                or.sv_spec_price = or.sv_spec_price + ss.Price;
                            }
                        }
                    }
                    // Each line takes the current remark from label6, so every rebuild writes the
                    // latest remark into all lines.
                    or.sv_catering_grade = label6.Text == null ? "" : label6.Text.ToString();
                    or.new_add = pitem.NewAdd;
                    // The unit price and total are copied into the old_ fields at every rebuild,
                    // so they hold the values as of the latest cart change, not the first one.
                    or.old_product_unitprice = or.product_unitprice;
                    or.old_product_total = or.product_total;
                    or.sv_p_unit = pitem.entity.orderProduct.sv_p_unit;
                    pr.Add(or);
                }
            }
            // A fresh order_list is built on every change and replaces PublicResources.orderList,
            // which checkout, the remark editor and the reminder print read later.
            order_list orderList = new order_list();
            orderList.prlist = pr;
            orderList.sv_person_num = number;
            orderList.sv_table_id = _cateringTableModel.sv_table_id;
            // Without a withOutList only lines, person count, table and remark are set; with one,
            // the order is tied to that existing order's id and number.
            if (withOutList != null)
            {
                orderList.sv_without_list_id = withOutList.sv_without_list_id;
                orderList.order_running_id = withOutList.wt_nober;
                //订单时间
                orderList.sv_creation_date = Convert.ToDateTime(withOutList.wt_datetime);
                // A wt_state of 3 marks an anti-settlement order; such an order keeps the stored
                // wt_datetime as its order time, while any other order is stamped with the current
                // time at each rebuild.
                orderList.IsAntiSettlement = withOutList.wt_state == 3;
                //下单时间
                orderList.order_datetime = (withOutList.wt_state != 3 ? DateTime.Now : Convert.ToDateTime(withOutList.wt_datetime));
            }
            orderList.sv_catering_grade = label6.Text == null ? "" : label6.Text.ToString();
            PublicResources.orderList = orderList;
            // Both labels show the total rounded to two places; decimal Math.Round rounds halves
            // to even by default, so 12.345 shows as ¥12.34.
            d.Text = label15.Text = "¥" + Math.Round(money, 2);

            #region 客显

            //客显
            var userModuleConfigdetail = DataHelper.GetUserConfigDetail("Set_Hardware_CusDisplay", "Set_Hardware_CusDisplay_Port");
            // The customer display is driven only when its port config exists and is enabled; 2400
            // is passed as the default baud value when reading the baud setting.
            if (userModuleConfigdetail != null)
            {
                if (userModuleConfigdetail.sv_detail_is_enable)
                {
                    string portValue = userModuleConfigdetail.sv_detail_value;
                    int bundRateValue = DataHelper.GetUserConfigValue("Set_Hardware_CusDisplay", "Set_Hardware_CusDisplay_Baud", "2400").ToObject<int>();
                    new Selvania.Common.EventHelper().CustomerDisplay(portValue,bundRateValue,"One", 8,2, Math.Round(money, 2).ToString());
                }
            }

            #endregion

            // Prices in the checkout view are recalculated only while that view is placed in
            // ReceivingSilver.
            if (ReceivingSilver.Content != null)
                cashierHome.CalculatePrice();

            label.Text = pr.Count + "";
            // The Tag values record which mode each button is in, and butgrid11_MouseDown branches
            // on label44.Tag; an empty cart puts label4 and label44 into their retrieve modes, and
            // label3 into clear-table mode only for a dinner table in WaitForState.
            if (pr.Count == 0)
            {
                label4.Text = "取单";
                label4.Tag = true;
                label44.Text = "反结账单";
                label44.Tag = true;
                if (Global.Setting.IsDinner
                    && _cateringTableModel.sv_table_using_state == EnumTableUsingState.WaitForState)
                {
                    label3.Text = "清桌";
                    label3.Tag = true;
                }
                else
                {
                    label3.Text = "清空";
                    label3.Tag = false;
                }
            }
            else
            {
                // With items in the cart, label44 switches to its wait-for-call mode only in
                // catering mode; otherwise it keeps whatever text and Tag it had before.
                if (Selvania.Common.Global.Setting.IsCatering)
                {
                    label44.Text = "等叫";
                    label44.Tag = false;
                }
                // cont is the field holding the label4 text used while the cart has items.
                label4.Text = cont;
                label4.Tag = false;
                label3.Text = "清空";
                label3.Tag = false;
            }
        }
        /// <summary>
        /// 清空
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void butgrid_MouseDown(object sender, MouseButtonEventArgs e)
        {
            // The clear-table request is sent only when the cart is empty, dinner mode is on and
            // the table is in WaitForState; in every other case only the local cart is emptied.
            if (carlist.contentList.Children.Count == 0 && Global.Setting.IsDinner
                    && _cateringTableModel.sv_table_using_state == EnumTableUsingState.WaitForState)
            {
                var loading = new Loading();
                loading.Show();
                // The table request runs on a background thread and its result is handled on the
                // UI thread; if the user cancelled the Loading dialog, the result, success or
                // failure, is ignored.
                ThreadHelper.CreateThread(() =>
                {
                    var model = new Selvania.Model.OperateCateringTableModel();
                    model.ModifiedBy = 0;
                    model.TotalTableNum = number;
                    model.OperateTableId = _cateringTableModel.sv_table_id;
                    model.OperateType = EnumOperateCateringTable.ClearCateringTable;
                    var reuEntity = _cateringTableBll.OperateCateringTableByOperateType(model);
                    DispatcherHelper.Invoke(() =>
                    {
                        if (loading.IsCancel)
                            return;
                        loading.Close();
                        // A null result is treated as failure here; on success a refresh message
                        // goes out through PublicResources.SendSocket before the table list is
                        // reloaded and the view switches.
                        if (reuEntity != null && reuEntity.succeed)
                        {
                            PublicResources.SendSocket("common_by_shop_refresh_desk_server");
                            PublicResources.MainGrid.Children.Add(new View.Controls.TextPrompt("清桌操作成功"));
                            if (Selvania.Common.Global.Setting.IsDinner)
                            {
                                PublicResources.homePageTable.Load();
                                (PublicResources.ParentWindow as MainWindow).select("餐台");
                            }
                            else
                                (PublicResources.ParentWindow as MainWindow).select("点餐");
                        }
                        else
                        {
                            PublicResources.MainGrid.Children.Add(new View.Controls.TextPrompt("清桌操作失败"));
                        }
                    });
                });
            }
            else
                clearShoppingCart();

            // Windows2, when present, is refreshed with this control straight away, before the
            // background clear-table request has finished.
            if (PublicResources.Windows2 != null)
            {

                PublicResources.Windows2.shuaxing(this);
            }
        }
        /// <summary>
        /// 鼠标滑过改变颜色
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void butgrid_MouseEnter(object sender, MouseEventArgs e)
        {
            // The current background is saved in oldBackground so MouseLeave can restore it; the
            // field is shared by every grid using these handlers, so enter and leave must come in
            // pairs.
            oldBackground = ((Grid)sender).Background;
            ((Grid)sender).Background = new SolidColorBrush(Color.FromRgb(193, 90, 90));
        }

        /// <summary>
        /// 鼠标离开改变颜色
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void butgrid_MouseLeave(object sender, MouseEventArgs e)
        {
            ((Grid)sender).Background = oldBackground;
        }
        /// <summary>
        /// 结账人
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void butgrid_Copy_MouseDown(object sender, MouseButtonEventArgs e)
        {
            // Checkout is refused in add-dish mode, since the dishes being added have not been
            // ordered yet.
            if (orderDishes)
            {
                PublicResources.MainGrid.Children.Add(new View.Controls.TextPrompt("加菜状态下不能直接结账，请先下单再结账"));
                return;
            }
            // Checkout needs at least one line in the shared order built by
            // carlist_ChildrenCountChange_1.
            if (PublicResources.orderList != null && PublicResources.orderList.prlist != null && PublicResources.orderList.prlist.Count > 0)
            {
                // The checkout view gets the current withOutList and is shown by placing it in
                // ReceivingSilver, which also makes later cart changes recalculate its prices.
                cashierHome.list = withOutList;
                ReceivingSilver.Content = cashierHome;

                // For an existing dinner order the operation panel slides back to margin zero and
                // add-dish mode is switched off.
                if (Global.Setting.IsDinner && withOutList.sv_without_list_id > 0)
                {
                    orderOperation.Margin = new Thickness(0, 0, 0, 0);
                    orderDishes = false;
                }
            }
            else
            {
                PublicResources.MainGrid.Children.Add(new View.Controls.TextPrompt("请先选择商品然后再进行收款"));
            }
        }

        /// <summary>
        /// orderDishes is true while dishes are being added to an existing order; Grid_MouseDown
        /// sets it and checkout of an existing dinner order clears it.
        /// </summary>
        public bool orderDishes
        {
            get
            {
                return orderdishes;
            }
            set
            {
                orderdishes = value;
            }
        }
        /// <summary>
        /// 加菜
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void Grid_MouseDown(object sender, MouseButtonEventArgs e)
        {
            // Entering add-dish mode closes checkout, empties the cart so only new dishes are
            // collected, and shifts the operation panel 350 units to the left.
            orderDishes = true;
            ReceivingSilver.Content = null;
            clearShoppingCart();
            orderOperation.Margin = new Thickness(-350, 0, 350, 0);
        }

        /// <summary>
        /// 下一页
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Grid_MouseDown_1(object sender, MouseButtonEventArgs e)
        {
            carlist.NextPage();
        }

        /// <summary>
        /// 上一页
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Grid_MouseDown_2(object sender, MouseButtonEventArgs e)
        {
            carlist.UpPage();
        }

        /// <summary>
        /// 换台
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Change_MouseDown(object sender, MouseButtonEventArgs e)
        {
            // OperateType 0 opens the ChangeTable picker for moving to another table; the chosen
            // table arrives in ChangeTable_Z_Ok.
            ChangeTable ct = new ChangeTable();
            ct.OperateType = 0;
            ct.OperateTable = withOutList.sv_table_id;
            ct.Z_Ok += ChangeTable_Z_Ok;
            PublicResources.MainGrid.Children.Add(ct); //新建的Grid添加到页面最外层
        }

        private void ChangeTable_Z_Ok(object sender, EventArgs e)
        {
            // The target table is read from the picker's tb.Entity and the source from
            // _cateringTableModel, with the person count carried over from number.
            ChangeTable ct = sender as ChangeTable;
            var model = new Selvania.Model.OperateCateringTableModel();
            model.ModifiedBy = 0;
            model.TotalTableNum = number;
            model.OperateTableId = _cateringTableModel.sv_table_id;
            model.OperateType = EnumOperateCateringTable.ChangeCateringTable;
            model.ChangeOrFightCateringTableId = ct.tb.Entity.sv_table_id;
            var loading = new Loading();
            loading.Show();
            ThreadHelper.CreateThread(() =>
            {
                var operateResult = _cateringTableBll.OperateCateringTableByOperateType(model);
                DispatcherHelper.Invoke(() =>
                {
                    if (loading.IsCancel)
                        return;
                    loading.Close();
                    // On failure the view stays where it is and only a message is shown.
                    if (!operateResult.succeed)
                    {
                        TextPrompt.Show("换台失败");
                        return;
                    }
                    // In dinner mode the table list is reloaded and a change-table slip is
                    // printed, with taiwan as the original table name and the picked table as the
                    // target, before switching to the table view.
                    if (Global.Setting.IsDinner)
                    {
                        PublicResources.homePageTable.Load();
                        var oldTemplate = new ChangeTableTemplateData()
                        {
                            Title = "换台单",
                            ChangedTime = DateTime.Now,
                            OriginalTableName = taiwan,
                            TargetTableName = ct.tb.Entity.sv_table_name
                        };
                        var ptemplate = oldTemplate.ToChangeChannelsTemplete();
                        PrintEn.Print(ptemplate,PrinterTemplateType.ChangeChannels);
                        (PublicResources.ParentWindow as MainWindow).select("餐台");
                    }
                    else
                        (PublicResources.ParentWindow as MainWindow).select("点餐");
                });
            });
        }

        /// <summary>
        /// 并台
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Merge_MouseDown(object sender, MouseButtonEventArgs e)
        {
            // Orders with wt_state 3, the anti-settlement orders, cannot be merged; for others the
            // picker opens with OperateType 1.
            if (withOutList.wt_state == 3)
            {
                PublicResources.MainGrid.Children.Add(new TextPrompt("反结账单不能并台"));
                return;
            }
            ChangeTable ct = new ChangeTable();
            ct.OperateType = 1;
            ct.OperateTable = withOutList.sv_table_id;
            ct.Z_Ok += ChangeTable_Z_Ok1;
            PublicResources.MainGrid.Children.Add(ct); //新建的Grid添加到页面最外层
        }

        private void ChangeTable_Z_Ok1(object sender, EventArgs e)
        {
            ChangeTable ct = sender as ChangeTable;
            int trad = ct.tb.Entity.sv_table_id;
            var loading = new Loading();
            loading.Show();
            ThreadHelper.CreateThread(() =>
            {
                //同台操作
                var reuEntity = _cateringTableBll.AndCateringTable(withOutList.sv_without_list_id, 0L, ct.tb.Entity.sv_table_id);
                DispatcherHelper.Invoke(() =>
                {
                    if (loading.IsCancel)
                        return;
                    loading.Close();
                    if (!reuEntity.succeed)
                    {
                        TextPrompt.Show("并台失败");
                        return;
                    }
                    // On success the view switches to the table or ordering view; unlike a table
                    // change, no slip is printed and the table list is not reloaded here.
                    TextPrompt.Show("并台成功");
                    if (Global.Setting.IsDinner)
                        (PublicResources.ParentWindow as MainWindow).select("餐台");
                    else
                        (PublicResources.ParentWindow as MainWindow).select("点餐");

                });
            });
        }
        /// <summary>
        /// 备注
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void button_Click(object sender, RoutedEventArgs e)
        {
            // The remark is edited in the button text box: it is seeded from label6 and shown in
            // place of the label until Enter is pressed in button_KeyDown.
            button.Text = label6.Text == null ? "" : label6.Text.ToString();

            button.Visibility = Visibility.Visible;
            label6.Visibility = Visibility.Collapsed;
        }

        /// <summary>
        /// 餐饮是否已点能编辑
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void button_Loaded(object sender, RoutedEventArgs e)
        {
            // In dinner mode the remark editor starts hidden; in other modes it is visible from
            // the start.
            if (Global.Setting.IsDinner)
            {
                button.Visibility = Visibility.Collapsed;
            }
            else
            {
                button.Visibility = Visibility.Visible;
            }
        }

        private void Switch_change(bool isOpen)
        {
            Loading loading = new Loading();
            loading.Show();
            ThreadHelper.CreateThread(() =>
            {
                // The kitchen print master switch config is updated for the current token; only a
                // failure is reported, and nothing local changes on success.
                var result = LoginService.UpdateUserConfigIsEnable(Selvania.Common.Global.Setting.Token, "PrintMasterSwitchInTheKitchen"
                    , "PrintMasterSwitchInTheKitchen", isOpen);
                DispatcherHelper.Invoke(() =>
                {
                    if (loading.IsCancel)
                        return;
                    loading.Close();
                    if (!result.IsSucc)
                    {
                        TextPrompt.Show(result.Msg);
                    }

                });
            });
        }

        //搜索
        private void label13_MouseDown(object sender, MouseButtonEventArgs e)
        {
            Search();
        }

        private void button_TextChanged(object sender, TextChangedEventArgs e)
        {
            // Every edit mirrors the remark into label6, the shared order and each of its lines,
            // so sv_catering_grade matches everywhere even before the cart is rebuilt.
            label6.Text = button.Text;
            if (PublicResources.orderList != null)
            {
                PublicResources.orderList.sv_catering_grade = button.Text;

                if (PublicResources.orderList.prlist != null && PublicResources.orderList.prlist.Count > 0)
                {
                    foreach (var item in PublicResources.orderList.prlist)
                    {
                        item.sv_catering_grade = button.Text;
                    }
                }
            }
            // Setting SelectionStart to the text length keeps the caret at the end after each
            // change.
            button.SelectionStart = button.Text.Length;
        }

        private void button_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.Enter)
            {
                label6.Visibility = Visibility.Visible;
                button.Visibility = Visibility.Collapsed;
            }
        }

        /// <summary>
        /// 催菜
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Grid_MouseDown_4(object sender, MouseButtonEventArgs e)
        {
            //菜单10319由于是套餐点的，orderList里prlist有正菜的记录有菜单记录，在组织催菜单菜名的时候有报错，所以先过滤的掉菜单类的订单菜式
            var ol = PublicResources.orderList;
            // prlist is swapped for a list without sv_is_cross_food lines only while the summary
            // print data is built, then restored, so the shared order keeps all lines and the
            // label templates are built from the full list.
            var temp = ol.prlist;
            var list = ol.prlist.Where(q => !q.sv_is_cross_food).ToList();
            // Nothing is printed when the order has no lines other than sv_is_cross_food ones.
            if (list.Count > 0)
            {
                ThreadHelper.CreateThread(() =>
                {
                    // The templates are built on the background thread; printing itself is sent
                    // back to the UI thread.
                    var printerContentTypes = new List<Tuple<PageInfoOfLabel, PrinterTemplateType, int>>();
                    ol.prlist = list;
                    var printData = ol.ToPrinterTemplateData(Global.Setting.UserInfo);
                    printData.Title = "催菜总单";
                    printData.OrderTime = withOutList.wt_datetime;
                    ol.prlist = temp;
                    var ptemplate = printData.ToTemplate(PrinterTemplateType.Reminder, false);
                    var labelTemplates = ol.ToLabelTemplateData(Global.Setting.UserInfo);
                    foreach (var item in labelTemplates)
                    {
                        var f = item.Key.ToTemplate(PrinterTemplateType.SingleLabel, false);
                        printerContentTypes.Add(new Tuple<PageInfoOfLabel, PrinterTemplateType, int>(f, PrinterTemplateType.SingleLabel, item.Value));
                    }

                    // The summary and labels are passed as arguments to the UI-thread call: the
                    // reminder summary prints first, then each label template with the count taken
                    // from its entry's Value.
                    DispatcherHelper.Invoke((PageInfo a, List<Tuple<PageInfoOfLabel, PrinterTemplateType, int>> b) =>
                    {
                        PrintEn.Print(a, PrinterTemplateType.Reminder);
                        b.ForEach(item =>
                        {
                            PrintEn.Print(item.Item1, item.Item2, item.Item3);
                        });

                    }, ptemplate, printerContentTypes);

                });
            }

        }

        /// <summary>
        /// 退菜
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Grid_MouseDown_5(object sender, MouseButtonEventArgs e)
        {
            // All dishes are returned only after the user confirms; Confirm_continueFun runs on
            // confirmation.
            View.Controls.Confirm confirm = new View.Controls.Confirm();
            confirm.Titel = "退菜操作";
            confirm.Msg = "确定把所有菜都退了吗？";
            confirm.Confirmed = Confirm_continueFun;
            confirm.Show();
        }
    }
}
