/*
 * Shows the action menu for one order line (a PItem) and carries out each action: hold or call up
 * the dish, set a discount, return or cancel a return, hurry the kitchen, give the item free, and
 * cross it off as served. Most actions write the change to the without_product table through
 * IOderBLL on a worker thread. They then switch to the dispatcher to check the CheckResult, update
 * the in-memory order_product, print kitchen slips through PrintEn, and redraw both the PItem and
 * this menu. All handlers share the field p and the down flag, and each MouseDown handler does
 * nothing until ExpediteDishes_MouseUp has set down.
 */
using Selvania.Common;
using MelveLor.View;
using MelveLor.View.Controls;
using MelveLor.View.Keyboard;
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using static Selvania.Common.Global;
using Selvania.Model;
using MelveLor.Print;
using Selvania.IBLL;
using Model.Product;
using Newtonsoft.Json;

namespace MelveLor.Counter
{
    /// <summary>
    ///     ItemMenu.xaml 的交互逻辑
    /// </summary>
    public partial class ItemMenu : UserControl
    {
        /// <summary>
        /// Parameterless callback type for showHome, which is raised at the end of a successful
        /// return in Confirm_continueFun.
        /// </summary>
        public delegate void ShowHome();

        /// <summary>
        /// Every call on this object is made on a ThreadHelper worker thread, and its CheckResult
        /// is only read back inside DispatcherHelper.Invoke.
        /// </summary>
        private readonly IOderBLL _orderBll = new Selvania.BLL.OderBLL();
        /// <summary>
        /// Backing field for pitem; every handler reads the current line through it, so assigning
        /// pitem changes which line all buttons act on.
        /// </summary>
        private PItem p;
        /// <summary>
        /// Gate for every MouseDown handler; only ExpediteDishes_MouseUp sets it to true, and
        /// nothing in this class sets it back to false.
        /// </summary>
        private bool down = false;


        /// <summary>
        /// Assigning pitem runs Redraw before the non-catering branch below, so for a non-catering
        /// shop these assignments replace the gift and return label texts that Redraw just chose.
        /// </summary>
        public ItemMenu(PItem p)
        {
            InitializeComponent();
            pitem = p;
            if (!Setting.IsCatering)
            {
                Height = 50;
                sv_product_is_give.Text = "赠品";
                ReturnLable.Text = "退品";
            }
        }

        /// <summary>
        /// Each assignment redraws the menu at once; a null value fails inside Redraw, which reads
        /// p.entity.orderProduct straight away.
        /// </summary>
        public PItem pitem
        {
            get { return p; }
            set
            {
                p = value;
                Redraw(p);
            }
        }

        /// <summary>
        /// Raised without a null check at the end of Confirm_continueFun, so a handler must be
        /// attached before a return can finish.
        /// </summary>
        public event ShowHome showHome;

        /// <summary>
        /// Maps the line's flags to element visibility and button labels. The blocks run in order
        /// and later ones can override earlier ones: kouwei is first set by the hold state, then
        /// forced visible by the cross-off state, then may be shown again by the return state.
        /// </summary>
        private void Redraw(PItem p)
        {
            // Hold state 0 shows kouwei; 1 and 2 hide it, but only 2 changes the label, so for 1
            // the label keeps whatever text it already had.
            if (p.entity.orderProduct.sv_is_rouse == 0)
            {
                kouwei.Visibility = Visibility.Visible;
            }
            else
            {
                kouwei.Visibility = Visibility.Collapsed;
                if (p.entity.orderProduct.sv_is_rouse == 2)
                {
                    sv_is_rouse.Text = "取消叫起";
                }
               
            }

            // The gift label word depends on the shop type, 菜 for catering and 品 otherwise;
            // discount is shown only while the line is a gift.
            if (p.entity.orderProduct.sv_product_is_give)
            {
                sv_product_is_give.Text = "取消赠" + (Setting.IsCatering ? "菜" : "品");
                discount.Visibility = Visibility.Visible;
            }
            else
            {
                sv_product_is_give.Text = "赠" + (Setting.IsCatering ? "菜" : "品");
                discount.Visibility = Visibility.Collapsed;
            }
            // A crossed-off line shows both DisEn elements and kouwei, whatever its hold state is.
            if (p.entity.orderProduct.sv_is_cross_food)
            {
                ReturnDishesDisEn.Visibility = Visibility.Visible;
                ExpediteDishesDisEn.Visibility = Visibility.Visible;
                kouwei.Visibility = Visibility.Visible;
                sv_is_cross_food.Text = "取消划菜";
            }
            else
            {
                ReturnDishesDisEn.Visibility = Visibility.Collapsed;
                ExpediteDishesDisEn.Visibility = Visibility.Collapsed;
                // Repeats the hold rule so that a held line that is not crossed off ends with
                // kouwei hidden, unless the return branch below shows it again.
                if (p.entity.orderProduct.sv_is_rouse != 0)
                    kouwei.Visibility = Visibility.Collapsed;
                sv_is_cross_food.Text = "划菜";
                // A nonzero return status gives the button its cancel text and shows discount,
                // kouwei and the DisEn elements, overriding the discount visibility set by the
                // gift block.
                if (p.entity.orderProduct.sv_return_status != 0)
                {
                    ReturnLable.Text = "取消退" + (Setting.IsCatering ? "菜" : "品");
                    ReturnDishes.Visibility = Visibility.Visible;
                    ReturnDishesDisEn.Visibility = Visibility.Collapsed;
                    discount.Visibility = Visibility.Visible;
                    kouwei.Visibility = Visibility.Visible;
                    ExpediteDishesDisEn.Visibility = Visibility.Visible;
                    CrossFoodDisEn.Visibility = Visibility.Visible;
                    GiveDishesDisEn.Visibility = Visibility.Visible;
                }
                else
                {
                    // A line that is not returned gets the plain return label, and the return,
                    // gift and cross-off DisEn elements are hidden.
                    ReturnLable.Text = "退" + (Setting.IsCatering ? "菜" : "品");
                    ReturnDishes.Visibility = Visibility.Visible;
                    ReturnDishesDisEn.Visibility = Visibility.Collapsed;
                    GiveDishesDisEn.Visibility = Visibility.Collapsed;
                    CrossFoodDisEn.Visibility = Visibility.Collapsed;
                }
            }

           
        }
        
        #region 叫起和取消叫起按钮
        /// <summary>
        /// Toggles the hold state. 1 becomes 2 and 2 becomes 1, while 0 or any other value becomes
        /// 1. Example: a line at 1 is written as 2, and its label then reads 取消叫起.
        /// </summary>
        private void Grid_MouseDown(object sender, MouseButtonEventArgs e)
        {
            if (!down) return;
            (sender as Grid).Background = new SolidColorBrush(Color.FromRgb(255, 102, 102)); //点击变色
            // o is the live order_product of the line, so the updates at the end of this method
            // change the cart entry itself.
            var o = p.entity.orderProduct;
            int rouse = 1;
            if (o.sv_is_rouse == 1) rouse = 2;
            else if (o.sv_is_rouse == 2) rouse = 1;
            ThreadHelper.CreateThread(() =>
            {
                CheckResult cr = null;
                // Only saved lines (id > 0) are written to the database. For an unsaved line cr
                // stays null, and the dispatcher step treats null as success and changes only
                // local state.
                if (o.sv_without_product_id > 0)
                    cr = _orderBll.UpdateTableRowByRowName("without_product", "sv_is_rouse=" + rouse, "sv_without_product_id = '" + o.sv_without_product_id + "'","sv_is_rouse="+rouse);

                DispatcherHelper.Invoke(() =>
                {
                    // A null cr means no database call was made, so it passes this check.
                    if (cr != null && !cr.succeed)
                    {
                        PublicResources.MainGrid.Children.Add(new TextPrompt("操作失败！",1000));
                        return;
                    }
                    //组织信息
                    //开启一个线程去打印
                    var info = new List<string>();

                    // The slip is built from the line's fields before o.sv_is_rouse changes, so it
                    // describes the state being left.
                    var pPrintEn = new PrintEn();

                    // The title starts from the label text as it reads before this action is
                    // applied; it is overwritten further down.
                    pPrintEn.title = sv_is_rouse.Text + "单";
                    pPrintEn.salesclerk = Setting.Salesclerk.SalesclerkName ?? Setting.UserInfo.sv_code_Name;
                    pPrintEn.orderTime = o.order_datetime.ToString("yyyy-MM-dd HH:mm:ss");
                    pPrintEn.oddNmbers = o.wt_nober;
                    pPrintEn.tableNumber = o.sv_catering_grade;
                    pPrintEn.amount = "1";

                    // Each slip row is comma separated: quantity, name with tags, ¥ and total, and
                    // finally product id, printer ip and printer port joined by '|'. Example:
                    // 2,Noodles[等叫],¥24,1001|ip|port.
                    var t = string.Empty;
                    t = t + o.product_num + ",";
                    var str = string.Empty;
                    str += o.product_name;
                    // The [等叫] tag comes from the old state, so calling up a held dish (1 → 2)
                    // still prints the tag.
                    if (o.sv_is_rouse == 1)
                        str += "[等叫]";
                    foreach (var a in o.ProductTasteList)
                    {
                        str += "[" + a.sv_taste_data_name + "]";
                    }
                    t = t + str + ",";
                    t = t + "¥" + o.product_total + ",";
                    t = t + o.product_id + "|" + o.sv_printer_ip + "|" + o.sv_printer_port;
                    info.Add(t);
                    pPrintEn.TabList = info;
                    // Final title is the bare label text, which replaces the version ending in 单
                    // set above.
                    pPrintEn.title = sv_is_rouse.Text;
                    // Printing runs on its own thread so the UI step does not wait for the
                    // printer; the title string has already been copied, so the label change below
                    // does not reach the slip.
                    ThreadHelper.CreateThread(() =>
                    {
                        pPrintEn.PrintInfo("RouseFood");
                    }, System.Threading.ThreadPriority.Normal);
                    // Local state changes only after the database write succeeded, or when no
                    // write was needed.
                    o.sv_is_rouse = rouse;
                    if (o.sv_is_rouse == 2)
                    {
                        sv_is_rouse.Text = "取消叫起";
                    }
                    else if (o.sv_is_rouse == 1)
                        sv_is_rouse.Text = "叫起";
                    // Redraws the cart row first and then this menu, so both reflect the new hold
                    // state.
                    p.Redraw();
                    this.Redraw(p);
                }, System.Windows.Threading.DispatcherPriority.Normal);
            }, System.Threading.ThreadPriority.Normal);

        }
        #endregion

        #region 事件-设置规格操作成功

        /// <summary>
        /// Clears p.translation's children before p.Redraw, then removes the dialog that raised the
        /// event from MainGrid; sender has to be that UserControl for the removal to find it.
        /// </summary>
        private void Specification_FromOK(object sender, EventArgs e)
        {
            p.translation.Children.Clear();


            p.Redraw();
            PublicResources.MainGrid.Children.Remove(sender as UserControl);
        }
        /// <summary>
        /// Closing without confirming only removes the dialog and leaves the line unchanged.
        /// </summary>
        private void Specification_FromClose(object sender, EventArgs e)
        {
            PublicResources.MainGrid.Children.Remove(sender as UserControl);
        }
        #endregion

        #region 设置折扣



        /// <summary>
        /// Checks the permission first, then opens a numeric keypad whose Verify callback has to
        /// pass before Confirm calls Key_Z_Ok with the entered value.
        /// </summary>
        private void Grid_MouseDown_1(object sender, MouseButtonEventArgs e)
        {
            if (!down) return;
            (sender as Grid).Background = new SolidColorBrush(Color.FromRgb(255, 102, 102)); //点击变色
            // With no permission object at all, no check is made and the keypad opens.
            if (Setting.Salesclerk.Permission != null)
            {
                var power = Setting.Salesclerk.Permission;
                bool 有权限 = true;
                // A permission object with no values denies access.
                if (!power.HasValues)
                {
                    有权限 = false;
                }
                else
                {
                    // Access is denied only when FrontManage.isActivate is true and the discount
                    // key for the shop type is false; catering shops check key_discount_catering,
                    // others key_discount.
                    if (Setting.IsCatering)
                    {
                        if (power.GetValue<bool>("FrontManage.isActivate") && !power.GetValue<bool>("FrontManage.key_discount_catering"))
                            有权限 = false;
                    }
                    else
                    {
                        if (power.GetValue<bool>("FrontManage.isActivate") && !power.GetValue<bool>("FrontManage.key_discount"))
                            有权限 = false;
                    }
                }
                if (!有权限)
                {
                    TextPrompt.Show("您没有操作修改商品折扣的权限，请联系管理员");
                    return;
                }
            }
           

            // The line stores its discount as a fraction and the keypad shows it on a ten-point
            // scale, so 0.85 appears as 8.5.
            new KeypadOfNumber(p.entity.orderProduct.product_discount * 10)
            {
                Confirm = val => Key_Z_Ok(val),
                Verify = val =>
                {
                    var result = new ResultInfo<bool>();
                    // Accepts values in (0, 10]; 0 and negatives are rejected, and so is anything
                    // above 10.
                    if (val <= 0 || val > 10)
                    {
                        result.Msg = "请输入(0-10]之间的数字";
                        return result;
                    }
                    // sv_p_mindiscount is compared directly with the ten-point value, so a minimum
                    // of 7 rejects 6.5.
                    if (p.entity.orderProduct.sv_p_mindiscount != null && p.entity.orderProduct.sv_p_mindiscount > val)
                    {
                        result.Msg = "输入的折扣小于了商品最低折扣！";
                        return result;
                    }
                    // Example: price 20 and input 8 give a unit price of 16; a minimum unit price
                    // of 18 rejects it.
                    if (p.entity.orderProduct.sv_p_minunitprice != null && p.entity.orderProduct.sv_p_minunitprice > val / 10 * p.entity.orderProduct.product_price)
                    {
                        result.Msg = "折完之后商品单价低于了商品最低价格！";
                        return result;
                    }
                    result.IsSucc = true;
                    return result;
                }
            }.Show();
        }

        /// <summary>
        /// Computes the new unit price and total, writes them, then rebuilds
        /// PublicResources.orderList from every PItem in the cart.
        /// </summary>
        private void Key_Z_Ok(decimal val)
        {
            var o = p.entity.orderProduct;
            // Unsaved lines (id 0) are left unchanged, and no prompt is shown.
            if (o.sv_without_product_id == 0) return;
            // Example: input 8 gives a discount of 0.8; price 20 gives 16, plus one taste priced 2
            // gives a unit price of 18; with a quantity of 3 the total is 54.
            var productDiscount = val / 10;
            var newProductUnitprice = p.entity.orderProduct.product_price * productDiscount;
            foreach (var taste in p.entity.orderProduct.ProductTasteList)
            {
                newProductUnitprice += Convert.ToDecimal(taste.sv_taste_price);
            }
            decimal newTotal = newProductUnitprice * Convert.ToDecimal(p.entity.orderProduct.product_num);
            ThreadHelper.CreateThread(() =>
            {
                // The write is always attempted here, so cr is never null in the dispatcher step.
                var cr = _orderBll.UpdateTableRowByRowName("without_product", "product_discount=" + val + ",product_unitprice=" + newProductUnitprice + ",product_total=" + newTotal, "sv_without_product_id='" + o.sv_without_product_id + "'");
                                                         
                DispatcherHelper.Invoke(() =>
                {
                    if (!cr.succeed)
                    {
                        PublicResources.MainGrid.Children.Add(new TextPrompt("设置折扣,操作失败！", 1000));
                        return;
                    }
                    // Sets the current and original discount to the same value, and likewise the
                    // unit price and old unit price, so later reads see the discounted price as
                    // the base.
                    p.entity.orderProduct.product_orig_discount = p.entity.orderProduct.product_discount = productDiscount;
                    p.entity.orderProduct.old_product_unitprice = p.entity.orderProduct.product_unitprice = newProductUnitprice;
                    p.entity.orderProduct.product_total = newTotal;

                    #region 重新保存餐饮的信息
                    // Rebuilds the order snapshot from all PItem children of carlist; any other
                    // children are skipped.
                    var order = new List<order_product>();
                    decimal count = 0;
                    foreach (var item in PublicResources.CounterMain.carlist.GetChildren())
                    {
                        if (item is PItem)
                        {
                            var oi = item as PItem;
                            count = count + oi.entity.orderProduct.product_total; //产品总数


                            var entity = oi.entity.orderProduct;

                            // sv_spec_price is reset and summed only when the spec list has
                            // entries; otherwise the line keeps its previous value.
                            if (oi.entity.cashierTasteInfoQueryModel.SpecList.Count > 0)
                            {
                                entity.sv_spec_price = 0;
                                foreach (
                                    CashierTasteInfoModel cashierTasteInfo in
                                        oi.entity.cashierTasteInfoQueryModel.SpecList)
                                {
                                    entity.sv_spec_price += cashierTasteInfo.Price;
                                }
                            }

                            // A null label6 text gives an empty grade; the same value is written
                            // to every line and to the order itself.
                            entity.sv_catering_grade = ((PublicResources.CounterMain.label6.Text == null)
                                ? ""
                                : PublicResources.CounterMain.label6.Text.ToString());
                            entity.new_add = oi.NewAdd;
                            // Aligns old_product_unitprice with the current unit price for every
                            // line, not only the discounted one.
                            entity.old_product_unitprice = entity.product_unitprice;
                            order.Add(entity);

                        }
                    }
                    var orderList = new order_list();
                    orderList.prlist = order;
                    orderList.sv_person_num = PublicResources.CounterMain.Number;
                    orderList.sv_table_id = PublicResources.CounterMain.CateringTableModel.sv_table_id;
                    // When withOutList is null, the list id, running id, creation date,
                    // anti-settlement flag and order time are left at their defaults.
                    if (PublicResources.CounterMain.withOutList != null)
                    {
                        orderList.sv_without_list_id = PublicResources.CounterMain.withOutList.sv_without_list_id;
                        orderList.order_running_id = PublicResources.CounterMain.withOutList.wt_nober;
                        orderList.sv_creation_date =
                            Convert.ToDateTime(PublicResources.CounterMain.withOutList.wt_datetime);
                        // State 3 marks the order as anti-settlement; its order time is the table
                        // open date if one exists, otherwise now.
                        orderList.IsAntiSettlement = PublicResources.CounterMain.withOutList.wt_state == 3;
                        orderList.order_datetime = PublicResources.CounterMain.withOutList.wt_state == 3
                            ? !PublicResources.CounterMain.withOutList.sv_table_opendate.HasValue
                                ? DateTime.Now
                                : Convert.ToDateTime(PublicResources.CounterMain.withOutList.sv_table_opendate)
                            : DateTime.Now;
                    }
                    orderList.sv_catering_grade = ((PublicResources.CounterMain.label6.Text == null)
                        ? ""
                        : PublicResources.CounterMain.label6.Text.ToString());
                    // Replaces the shared order snapshot only after the database write succeeded.
                    PublicResources.orderList = orderList;
                    p.Redraw();
                    this.Redraw(p);
                    #endregion

                    PublicResources.MainGrid.Children.Add(new TextPrompt("设置折扣,操作成功！ ", 1000));
                }, System.Windows.Threading.DispatcherPriority.Normal);
            }, System.Threading.ThreadPriority.Normal);
        }

        #endregion

        #region 退菜

        /// <summary>
        /// Opens MyConfirm seeded with the line's quantity; its continueFun passes back the
        /// quantity chosen, which becomes sum in Confirm_continueFun.
        /// </summary>
        private void ReturnDishes_MouseDown(object sender, MouseButtonEventArgs e)
        {
            if (!down) return;
            (sender as Grid).Background = new SolidColorBrush(Color.FromRgb(255, 102, 102)); //点击变色
            var confirm = new MyConfirm(pitem.entity.orderProduct.product_num);
            confirm.continueFun += Confirm_continueFun;
            PublicResources.MainGrid.Children.Add(confirm);

        }

        /// <summary>
        /// Returns sum units or cancels their return, prints the return slips on a separate thread,
        /// then adjusts the cart lines in place.
        /// </summary>
        private void Confirm_continueFun(double sum)
        {
            var orderPro = p.entity.orderProduct;
            // The return status is captured before any change, so the prompt, the slip titles and
            // SetMinqing all describe the action taken, with 2 meaning a cancel.
            int status = orderPro.sv_return_status;
            ThreadHelper.CreateThread(() =>
            {
                CheckResult cr = null;
                // Catering lines call the cancel method when the status is 2 and the return method
                // otherwise; non-catering lines always call the plain subtract method.
                if (Setting.IsCatering)
                {
                    if(orderPro.sv_return_status == 2)
                    {
                        cr = _orderBll.CancelSubtractWithOrderFoodNumberWithCatering(orderPro.sv_without_product_id, sum);
                    }
                    else
                    {
                        cr = _orderBll.SubtractWithOrderFoodNumberWithCatering(orderPro.sv_without_product_id, sum);
                    }
                }
                else
                    cr = _orderBll.SubtractWithOrderFoodNumber(orderPro.sv_without_product_id, sum);
                DispatcherHelper.Invoke(() =>
                {
                    // Every branch above assigns cr, so it is not null here; the error text from
                    // the server is appended to the prompt.
                    if (!cr.succeed)
                    {
                        PublicResources.MainGrid.Children.Add(new TextPrompt("退" + (Setting.IsCatering ? "菜" : "货") +
                                                                             "操作失败:" + cr.errmsg));
                        return;
                    }
                    //退货成功后打印退单 #退货状态打印区分
                    PublicResources.MainGrid.Children.Add(new TextPrompt((status == 2 ? "取消退" : "退") + (Setting.IsCatering ? "菜" : "货") +
                                                                         "操作成功:"));
                    // This print thread runs at the same time as the cart updates below and reads
                    // the same orderPro object.
                    ThreadHelper.CreateThread(() =>
                    {
                        var pPrintEn = new PrintEn();
                        //组织信息

                        //开启一个线程去打印

                        var info = new List<string>();
                        var infoSum = new List<string>();
                        var t = string.Empty;
                        // A prefix of 取消 marks slips for a cancelled return.
                        t = status == 2 ? "取消" : "";
                      
                        pPrintEn.title = t + "退菜单";
                        pPrintEn.salesclerk = Setting.Salesclerk.SalesclerkName ?? Setting.UserInfo.sv_code_Name;
                        pPrintEn.orderTime = orderPro.order_datetime.ToString("yyyy-MM-dd HH:mm:ss");
                        pPrintEn.oddNmbers = orderPro.wt_nober;
                        pPrintEn.tableNumber = orderPro.sv_catering_grade;
                        double allSum = 0;
                        // A line counts as a set only when its type is 2 and combination_new holds
                        // a non-empty JSON array; anything else prints as a single item.
                        if (orderPro.sv_product_type == 2 && !string.IsNullOrEmpty(orderPro.combination_new) && orderPro.combination_new != "[]")
                        {
                            #region 退套餐
                            infoSum.Clear();
                            // The summary list starts with one header row for the set and then
                            // collects one row per component.
                            infoSum.Add(sum + ",#" + orderPro.product_name + ",,,,");
                            // A null or empty result prints no component slips, but the summary
                            // slip below is still printed.
                            List<sv_combination_barcode> itemx = JsonConvert.DeserializeObject<List<sv_combination_barcode>>(orderPro.combination_new);
                            if (itemx != null && itemx.Count > 0)
                            {
                                foreach (var jjm in itemx)
                                {
                                    // Clearing info for each component makes every FoodBack slip
                                    // hold only that component's two rows.
                                    info.Clear();
                                    //套餐条品部分
                                    var ty = sum + ",#" + orderPro.product_name + ",,";
                                    ty = ty + jjm.product_id + "|" + jjm.sv_printer_ip + "|" + jjm.sv_printer_port + ",,";
                                    info.Add(ty);
                                    // A component's quantity is the returned count times its count
                                    // in the set; e.g. returning 2 sets with 3 of a component
                                    // gives 6.
                                    ty = (sum * jjm.product_number) + ",";
                                    allSum += sum * jjm.product_number;
                                    var strde = string.Empty;
                                    strde += "(套)" + jjm.sv_p_name;
                                    if (orderPro.sv_is_rouse == 1)
                                        strde += "[等叫]";
                                    if (jjm.listTaste != null && jjm.listTaste.Count > 0)
                                    {
                                        foreach (CashierTasteInfoModel a in jjm.listTaste)
                                        {
                                            strde += "[" + a.Name + "]";
                                        }

                                    }

                                    ty = ty + strde + ",,";
                                    ty = ty + jjm.product_id + "|" + jjm.sv_printer_ip + "|" + jjm.sv_printer_port + ",,";
                                    info.Add(ty);
                                    // Only the detail row goes to the summary list; the set header
                                    // row is added once, at the top.
                                    infoSum.Add(ty);
                                 
                                    pPrintEn.amount = (sum * jjm.product_number).ToString();
                                    pPrintEn.TabList = info;
                                    pPrintEn.PrintInfo("FoodBack");
                                }
                            }
                            // The summary amount adds up all component quantities; with 2 sets of
                            // components 3 and 1 it is 8.
                            pPrintEn.amount = allSum.ToString();
                            pPrintEn.TabList = infoSum;
                            pPrintEn.title = t + "退菜总单";
                            pPrintEn.PrintInfo("FoodBackALL");
                            #endregion
                        }
                        else
                        {
                            // A single item gives one row made of the returned quantity, the name
                            // with its tags, and the printer routing.
                            info.Clear();
                            var t1 = string.Empty;
                            t1 = t1 + (sum) + ",";

                            var strd = string.Empty;
                            strd += orderPro.product_name;
                            if (orderPro.sv_is_rouse == 1)
                                strd += "[等叫]";
                            foreach (OrderProductTasteModel a in orderPro.ProductTasteList)
                            {
                                strd += "[" + a.sv_taste_data_name + "]";
                            }
                            //加上后面缀打印机编号
                            t1 = t1 + strd + ",,";
                            t1 = t1 + orderPro.product_id + "|" + orderPro.sv_printer_ip + "|" + orderPro.sv_printer_port + ",,";
                            info.Add(t1);
                            pPrintEn.TabList = info;
                            pPrintEn.amount = (sum).ToString();
                            pPrintEn.PrintInfo("FoodBack");

                            // The summary slip reuses the single row and amount, changing only the
                            // title.
                            pPrintEn.title = t + "退菜总单";
                            pPrintEn.PrintInfo("FoodBackALL");

                        }
                    }, System.Threading.ThreadPriority.Normal);

                    #region 打印后退菜成功后处理显示餐台数据

                    // item is the same object as orderPro, so the changes below are visible to the
                    // print thread too.
                    var item = p.entity.orderProduct;
                    // The flag is true for a return and false for cancelling one, based on the
                    // status captured before the call.
                    DataHelper.SetMinqing(item, !(status == 2), num: sum);
                    // SetCount is taken as a delegate so both branches can update the row's shown
                    // quantity.
                    operate setCount = p.SetCount;

                    // Catering lines are split or flagged here; non-catering lines only get their
                    // shown quantity lowered by sum, with a '-' marker.
                    if (Setting.IsCatering)
                    {

                        // Return path: returning the whole quantity only flags the line as
                        // returned (2).
                        if (p.entity.orderProduct.sv_return_status == 0)
                        {
                            //退单
                            if (item.product_num == sum)
                            {
                                item.sv_return_status = 2;
                            }
                            else
                            {
                                // A partial return takes the returned share off the line's totals
                                // and quantity. Example: 5 at unit 12 with 2 returned leaves 3 and
                                // a total lowered by 24.
                                item.product_total -= item.product_unitprice * Convert.ToDecimal(sum);
                                item.product_num -= sum;
                                item.sv_taste_total_money -= item.sv_taste_single_money * Convert.ToDecimal(sum);

                                item.ProductPackTotalMoney -= item.sv_packing_unitprice * Convert.ToDecimal(sum);
                                item.sv_packing_charges -= item.sv_packing_unitprice * Convert.ToDecimal(sum);
                                setCount(item.product_num, "");
                                var entity = new DishesItemEntity();

                                var newop = new order_product();
                                newop.sv_p_mindiscount = item.sv_p_mindiscount;
                                newop.sv_p_minunitprice = item.sv_p_minunitprice;
                                newop.sv_p_memberprice = item.sv_p_memberprice;
                                newop.sv_is_packing = item.sv_is_packing;
                                newop.product_name = item.product_name;
                                newop.product_id = item.product_id;
                                newop.combination_new = item.combination_new;
                                newop.CateringChargingJson = item.CateringChargingJson;
                                newop.old_product_unitprice = item.old_product_unitprice;
                                newop.sv_product_unitprice = item.sv_product_unitprice;
                                newop.ProductTasteList = item.ProductTasteList;
                                newop.KitchenPrinter = item.KitchenPrinter;
                                newop.ProductTasteJson = item.ProductTasteJson;
                                newop.sv_packing_unitprice = item.sv_packing_unitprice;
                                newop.ProductPackTotalMoney = item.sv_packing_unitprice * Convert.ToDecimal(sum);

                                // The split-off part becomes a new line flagged as returned,
                                // holding the returned quantity.
                                newop.sv_return_status = 2;
                                newop.product_num = sum;
                                newop.product_price = item.product_price;
                                newop.sv_pricing_method = item.sv_pricing_method;
                                newop.sv_packing_charges = item.sv_packing_unitprice * Convert.ToDecimal(sum);
                                newop.sv_taste_total_money = item.sv_taste_single_money * Convert.ToDecimal(sum);
                                newop.sv_taste_single_money = item.sv_taste_single_money;
                                newop.sv_product_tasteprice = item.sv_product_tasteprice;

                                // The server's result is read as the id of the new database row
                                // for the split-off part.
                                newop.sv_without_product_id = Convert.ToInt64(cr.Result);
                                entity.orderProduct = newop;

                                // The new row goes to the top of the cart and is wired to the same
                                // count-change handler as other cart rows.
                                var args = PItem.GetPItem(entity);
                                args.panel = PublicResources.CounterMain.carlist.contentList;
                                args.CountChange += PublicResources.CounterMain.carlist_ChildrenCountChange_1;
                                PublicResources.CounterMain.carlist.Insert(0, args);
                            }
                        }
                        else
                        {
                            // Cancel path: cancelling the whole quantity just clears the flag back
                            // to 0.
                            if (item.product_num == sum)
                            {
                                item.sv_return_status = 0;
                            }
                            else
                            {
                                item.product_num -= sum;
                                item.sv_taste_total_money -= item.sv_taste_single_money * Convert.ToDecimal(sum);

                                item.ProductPackTotalMoney -= item.sv_packing_unitprice * Convert.ToDecimal(sum);
                                item.sv_packing_charges -= item.sv_packing_unitprice * Convert.ToDecimal(sum);
                                setCount(item.product_num, "");
                                var entity = new DishesItemEntity();

                                var newop = new order_product();
                                newop.sv_p_mindiscount = item.sv_p_mindiscount;
                                newop.sv_p_minunitprice = item.sv_p_minunitprice;
                                newop.sv_p_memberprice = item.sv_p_memberprice;
                                newop.sv_is_packing = item.sv_is_packing;
                                newop.product_name = item.product_name;
                                newop.product_id = item.product_id;
                                newop.combination_new = item.combination_new;
                                newop.CateringChargingJson = item.CateringChargingJson;
                                newop.sv_product_unitprice = item.sv_product_unitprice;
                                newop.ProductTasteList = item.ProductTasteList;
                                newop.KitchenPrinter = item.KitchenPrinter;
                                newop.ProductTasteJson = item.ProductTasteJson;
                                newop.sv_packing_unitprice = item.sv_packing_unitprice;
                                newop.ProductPackTotalMoney = item.sv_packing_unitprice * Convert.ToDecimal(sum);

                                newop.sv_packing_charges = item.sv_packing_unitprice * Convert.ToDecimal(sum);
                                newop.sv_return_status = 0;
                                newop.product_num = sum;
                                newop.product_price = item.product_price;
                                // The restored part is priced afresh as price plus the single
                                // taste price. Example: price 10, taste 2, sum 2 gives a unit
                                // price of 12 and a total of 24.
                                newop.old_product_unitprice = newop.product_unitprice = item.product_price+item.sv_taste_single_money;
                                newop.product_total = newop.product_unitprice * Convert.ToDecimal(sum);
                                newop.sv_pricing_method = item.sv_pricing_method;
                                newop.sv_taste_total_money = item.sv_taste_single_money * Convert.ToDecimal(sum);
                                newop.sv_taste_single_money = item.sv_taste_single_money;
                                newop.sv_product_tasteprice = item.sv_product_tasteprice;
                                newop.sv_without_product_id = Convert.ToInt64(cr.Result);
                                entity.orderProduct = newop;

                                var args = PItem.GetPItem(entity);
                                args.panel = PublicResources.CounterMain.carlist.contentList;
                                args.CountChange += PublicResources.CounterMain.carlist_ChildrenCountChange_1;
                                PublicResources.CounterMain.carlist.Insert(0, args);
                            }

                        }

                        // Redraws the original row and this menu after the split or flag change.
                        p.Redraw();
                        this.Redraw(p);

                    }
                    else
                        setCount(item.product_num - sum, "-");
                    #endregion
                    // Called after every successful return, for all shop types.
                    showHome();
                }, System.Windows.Threading.DispatcherPriority.Normal);
            }, System.Threading.ThreadPriority.Normal);
        }




        #endregion

        #region 催菜

        /// <summary>
        /// Prints hurry slips only; no database write is made and the line's state does not change.
        /// </summary>
        private void ExpediteDishes_MouseDown(object sender, MouseButtonEventArgs e)
        {
            if (!down) return;
            (sender as Grid).Background = new SolidColorBrush(Color.FromRgb(255, 102, 102)); //点击变色
            // The local p shadows the field and holds the same line for the rest of the method.
            var p = this.p;
            var orderPro = p.entity.orderProduct;
            var info = new List<string>();
            var pPrintEn = new PrintEn();

            pPrintEn.title = "催菜单";
            pPrintEn.salesclerk = Setting.Salesclerk.SalesclerkName ?? Setting.UserInfo.sv_code_Name;
            pPrintEn.orderTime = orderPro.order_datetime.ToString("yyyy-MM-dd HH:mm:ss");
            pPrintEn.oddNmbers = orderPro.wt_nober;
            pPrintEn.tableNumber = orderPro.sv_catering_grade;
            // The default amount is 1; set components overwrite it one by one.
            pPrintEn.amount = "1";

            // Uses the same test for a set as the return path.
            if (orderPro.sv_product_type == 2 && !string.IsNullOrEmpty(orderPro.combination_new) && orderPro.combination_new != "[]")
            {
                #region 催 催菜
                List<sv_combination_barcode> itemx = JsonConvert.DeserializeObject<List<sv_combination_barcode>>(orderPro.combination_new);
                if (itemx != null && itemx.Count > 0)
                {
                    foreach (var jjm in itemx)
                    {
                        info.Clear();
                        //套餐条品部分
                        var ty = orderPro.product_num + ",#" + orderPro.product_name + ",,";
                        ty = ty + jjm.product_id + "|" + jjm.sv_printer_ip + "|" + jjm.sv_printer_port + ",,";
                        info.Add(ty);
                        // Component quantity is the line quantity times its count in the set; e.g.
                        // 2 sets with 3 each gives 6.
                        ty = (orderPro.product_num * jjm.product_number) + ",";
                        var strde = string.Empty;
                        strde += "(套)" + jjm.sv_p_name;
                        if (orderPro.sv_is_rouse == 1)
                            strde += "[等叫]";
                        if (jjm.listTaste != null && jjm.listTaste.Count > 0)
                        {
                            foreach (CashierTasteInfoModel a in jjm.listTaste)
                            {
                                strde += "[" + a.Name + "]";
                            }

                        }

                        ty = ty + strde + ",,";
                        ty = ty + jjm.product_id + "|" + jjm.sv_printer_ip + "|" + jjm.sv_printer_port + ",,";
                        info.Add(ty);


                        pPrintEn.amount = (orderPro.product_num * jjm.product_number).ToString();
                        pPrintEn.TabList = info;
                        // Set slips print on the UI thread, one call per component, unlike the
                        // single-item slip below.
                        pPrintEn.PrintInfo("PushFood");
                    }
                }
                PublicResources.MainGrid.Children.Add(new TextPrompt("催菜打印操作已经发送"));

                #endregion
            }
            else
            {
                // Uses the same row layout as the hold slip, with the total and printer routing at
                // the end.
                var t = string.Empty;
                t = t + orderPro.product_num + ",";

                var str = string.Empty;
                str += orderPro.product_name;
                if (orderPro.sv_is_rouse == 1)
                    str += "[等叫]";
                foreach (var a in orderPro.ProductTasteList)
                {
                    str += "[" + a.sv_taste_data_name + "]";
                }
                t = t + str + ",";
                t = t + "¥" + orderPro.product_total + ",";
                t = t + orderPro.product_id + "|" + orderPro.sv_printer_ip + "|" +
                    orderPro.sv_printer_port;
                info.Add(t);


                pPrintEn.TabList = info;

                // The single-item slip prints on a worker thread, and the prompt shows without
                // waiting for it.
                ThreadHelper.CreateThread(() =>
                {
                    pPrintEn.PrintInfo("PushFood");
                }, System.Threading.ThreadPriority.Normal);
                PublicResources.MainGrid.Children.Add(new TextPrompt("催菜打印操作已经发送"));
            }
        }

        #endregion

        #region 赠菜

        /// <summary>
        /// Toggles the gift flag; giving stores a total of 0, and cancelling stores the restored
        /// total.
        /// </summary>
        private void GiveDishes_MouseDown(object sender, MouseButtonEventArgs e)
        {
            if (!down) return;
            (sender as Grid).Background = new SolidColorBrush(Color.FromRgb(255, 102, 102)); //点击变色
            var orderPro = p.entity.orderProduct;
            decimal totle = 0;
            // Cancelling a gift restores the total. Giving leaves totle at 0, so a given line
            // totals 0. Example: unit price 12 × 2 gives 24.
            if (orderPro.sv_product_is_give)
            {
                totle = orderPro.product_unitprice * (decimal)orderPro.product_num;
            }

            ThreadHelper.CreateThread(() =>
            {
                CheckResult cr = null;
                // Two SET clauses are passed: the first writes the new flag as True or False, the
                // second as 0 or 1. Only saved lines are written.
                if(orderPro.sv_without_product_id>0)
                cr = _orderBll.UpdateTableRowByRowName("without_product", "sv_product_is_give=" + (!orderPro.sv_product_is_give).ToString()+" ,product_total="+totle, "sv_without_product_id='" + orderPro.sv_without_product_id + "'", "sv_product_is_give=" + (orderPro.sv_product_is_give ? 0 : 1) + " ,product_total=" + totle);
                DispatcherHelper.Invoke(() =>
                                        {
                                            // Unsaved lines skip the result check and prompts and
                                            // are changed locally only.
                                            if (orderPro.sv_without_product_id > 0)
                                            {
                                                if (!cr.succeed)
                                                {
                                                    PublicResources.MainGrid.Children.Add(new TextPrompt(sv_product_is_give.Text +
                                                                                                         ",操作失败！", 1000));
                                                    return;
                                                }
                                                 PublicResources.MainGrid.Children.Add(new TextPrompt(sv_product_is_give.Text +
                                                                                                     ",操作成功！ ", 1000));

                                            }

                                            // The local total and flag change only after a saved
                                            // line's write succeeded.
                                            orderPro.product_total = totle;
                                            orderPro.sv_product_is_give = !orderPro.sv_product_is_give;
                                            if (orderPro.sv_product_is_give)
                                            {
                                                // The label always uses 菜 here, whatever the shop
                                                // type; Redraw below resets it.
                                                sv_product_is_give.Text = "取消赠菜";
                                            }
                                            else
                                            {
                                                sv_product_is_give.Text = "赠菜";
                                               
                                            }
                                            p.Redraw();
                                            this.Redraw(p);
                                            // Passes this line to the cart's count-change handler,
                                            // the same one wired to new rows in
                                            // Confirm_continueFun.
                                            PublicResources.CounterMain.carlist_ChildrenCountChange_1(p, null);
                                        
                                        }, System.Windows.Threading.DispatcherPriority.Normal);
            }, System.Threading.ThreadPriority.Normal);
        }
        #endregion

        #region 划菜
        //划菜
        private void Grid_MouseDown_2(object sender, MouseButtonEventArgs e)
        {
            if (!down) return;
            (sender as Grid).Background = new SolidColorBrush(Color.FromRgb(255, 102, 102)); //点击变色
            var o = p.entity.orderProduct;
            // The confirm text differs between crossing off and undoing it; Confirm_continueFun1
            // runs only when the user confirms.
            new Confirm
            {
                Titel = sv_is_cross_food.Text,
                Msg = o.sv_is_cross_food ? "取消【" + o.product_name + "】划菜？" : @"你确认【" + o.product_name + "】已经上菜？ 划菜后不能操作退菜、催菜、叫起功能",
                Confirmed = Confirm_continueFun1
            }.Show();
        }

        /// <summary>
        /// Toggles the crossed-off flag in the same way as the gift toggle: saved lines are written
        /// first, unsaved lines change only locally.
        /// </summary>
        private void Confirm_continueFun1()
        {
            var orderProduct = p.entity.orderProduct;
            ThreadHelper.CreateThread(() =>
                                      {
                                          CheckResult cr=null;
                                          // Again passes the flag twice, as True or False and as 0
                                          // or 1.
                                          if (orderProduct.sv_without_product_id > 0)
                                          cr = _orderBll.UpdateTableRowByRowName("without_product", "sv_is_cross_food=" + (!orderProduct.sv_is_cross_food), "sv_without_product_id='" + orderProduct.sv_without_product_id + "'", "sv_is_cross_food=" + (orderProduct.sv_is_cross_food ? 0 : 1));
                                          DispatcherHelper.Invoke(() =>
                                          {
                                              if (orderProduct.sv_without_product_id > 0)
                                              {
                                                  if (!cr.succeed)
                                                  {
                                                      PublicResources.MainGrid.Children.Add(new TextPrompt(sv_is_cross_food.Text + ",操作失败！", 1000));
                                                      return;
                                                  }
                                                  PublicResources.MainGrid.Children.Add(new TextPrompt(sv_is_cross_food.Text + ",操作成功！", 1000));
                                              }
                                              // Flipping the flag before the redraw lets Redraw
                                              // show or hide the DisEn elements for the new state.
                                              orderProduct.sv_is_cross_food = !orderProduct.sv_is_cross_food;
                                              p.Redraw();
                                              this.Redraw(p);
                                              // Sets the label again to match the new flag, as
                                              // Redraw does.
                                              if (orderProduct.sv_is_cross_food)
                                              {
                                                  sv_is_cross_food.Text = "取消划菜";
                                              }
                                              else
                                                  sv_is_cross_food.Text = "划菜";
                                              PublicResources.MainGrid.Children.Add(new TextPrompt("划菜操作已经已经执行"));
                                       
                                      }, System.Windows.Threading.DispatcherPriority.Normal);
                                      },System.Threading.ThreadPriority.Normal);
        }

        #endregion

        

        /// <summary>
        /// Arms down and darkens the pressed grid's current colour by 30. It casts the background
        /// to SolidColorBrush, which the MouseDown handlers assign.
        /// </summary>
        private void ExpediteDishes_MouseUp(object sender, MouseButtonEventArgs e)
        {
            down = true;
            (sender as Grid).Background =
                new SolidColorBrush(
                    PublicResources.GetDark((((sender as Grid).Background as SolidColorBrush).Color), 30));
        }
    }
}
