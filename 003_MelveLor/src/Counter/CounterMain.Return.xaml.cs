/*
 * Handles returning a whole order's dishes at the counter, along with list paging and two numeric
 * keypad inputs. Confirm_continueFun first collects the returnable cart rows into ctrList. It then
 * calls the order service on a worker thread. Back on the UI thread, it prints return slips on a
 * second thread while it zeroes or clears the collected rows, and it finishes with ShowHome, which
 * leaves the screen only when the cart is empty. The paging handlers keep pageIndex within
 * 1..totalPage and reload through AsynLoadPage, and both keypads accept only positive whole
 * numbers.
 */
using MelveLor.Print;
using MelveLor.View.Controls;
using Selvania.Common;
using Selvania.Model;
using Selvania.Model.Map;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using System.Runtime.CompilerServices;
using System.Text.RegularExpressions;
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
        /// <summary>
        /// 确认继续操作
        /// </summary>
        void Confirm_continueFun()
        {
            // ctrList is reused between calls, so it is emptied first; it ends up holding exactly
            // the rows that the screen update below will change.
            ctrList.Clear();
            foreach (var c in carlist.contentList.Children)
            {
                if (c is PItem)
                {
                    // p is a field rather than a local, so the last PItem examined stays in it
                    // after this method returns.
                    p = c as PItem;
                    // A row with sv_is_cross_food set blocks the whole return. The check happens
                    // before any server call, so nothing is cancelled or printed in that case.
                    if (!p.entity.orderProduct.sv_is_cross_food)
                    {
                        // Only rows whose sv_return_status is 0 are collected; other statuses are
                        // skipped. Rows processed below are set to 2, so they are not picked up by
                        // a later call.
                        if (p.entity.orderProduct.sv_return_status == 0)
                        {
                            ctrList.Add(p);
                        }
                    }
                    else
                    {
                        // The early return leaves ctrList holding whatever rows were gathered
                        // before the blocking one, but nothing else uses them on this path.
                        PublicResources.MainGrid.Children.Add(new TextPrompt("部分菜品已经划菜，不可以整单退菜", 1000));
                        return;
                    }
                }
            }
            Loading loading = new Loading();
            loading.Show();
            // The cancel call runs on a worker thread so the loading window stays responsive;
            // everything that touches controls is marshalled back through DispatcherHelper.Invoke.
            ThreadHelper.CreateThread(() =>
            {
                // 整单退菜
                var cr = _orderBll.CancelWithOrderWithTable(Global.Setting.UserInfo.user_id, Convert.ToInt32(withOutList.sv_without_list_id));
                DispatcherHelper.Invoke(() =>
                {
                    // The server call has already run by now. A cancelled loading window only
                    // skips the slips and the screen update below when the call failed.
                    if (loading.IsCancel && !cr.succeed)
                    {
                        return;
                    }
                    // Close is skipped when the user already cancelled the loading window, but a
                    // successful return still prints and updates the screen.
                    if (!loading.IsCancel) loading.Close();
                    if (!cr.succeed)
                    {
                        TextPrompt.Show("退菜操作失败!" + cr.values);
                        return;
                    }

                    // 退菜单打印
                    var backProducts = ctrList.Select(x => JsonConvert.DeserializeObject<order_product>(JsonConvert.SerializeObject(x.entity.orderProduct))).ToList();
                    ThreadHelper.CreateThread(() =>
                    {
                        // printlist holds the lines for one per-dish slip and is cleared before
                        // each dish; reallyFoodList gathers every line for the final summary slip.
                        List<string> printlist = new List<string>();
                        List<string> reallyFoodList = new List<string>();
                        PrintEn printtime = new PrintEn();
                        printtime.title = "退菜单";
                        printtime.salesclerk = Global.Setting.Salesclerk.SalesclerkName ?? Global.Setting.UserInfo.sv_code_Name;
                        printtime.orderTime = withOutList.wt_datetime.ToString("yyyy-MM-dd HH:mm:ss");
                        printtime.oddNmbers = withOutList.wt_nober;
                        printtime.tableNumber = withOutList.sv_catering_grade;
                        var foodNum = 0.0;
                        foreach (var oep in backProducts)
                        {
                            // Type 2 products that carry a non-empty combination_new (not null,
                            // not blank, not "[]") are printed per component; all other products
                            // take the single-line branch.
                            if (oep.sv_product_type == 2 && oep.combination_new != null && !string.IsNullOrEmpty(oep.combination_new.ToString()) && oep.combination_new.ToString() != "[]")
                            {
                                List<Model.Product.sv_combination_barcode> items = JsonConvert.DeserializeObject<List<Model.Product.sv_combination_barcode>>(oep.combination_new.ToString());
                                // The combo's own header line goes only into the summary, with no
                                // product id or printer part.
                                reallyFoodList.Add(oep.product_num + ",#" + oep.product_name + ",," + ",,");
                                if (items != null && items.Count > 0)
                                {
                                    foreach (var item in items)
                                    {
                                        printlist.Clear();
                                        string s = oep.product_num + ",#" + oep.product_name + ",,";
                                        s = s + item.product_id + "|" + item.sv_printer_ip + "|" + item.sv_printer_port+ ",,";
                                        printlist.Add(s);
                                        // The component quantity is the combo count times the
                                        // component count. For example, product_num 2 and
                                        // product_number 3 give an amount of 6, and 6 is added to
                                        // foodNum.
                                        s = (oep.product_num * item.product_number) + ",";
                                        foodNum += (oep.product_num * item.product_number);
                                        string qs = String.Empty;
                                        qs = qs + "." + item.sv_p_name;
                                        if (oep.sv_is_rouse == 1) qs += "[等叫]";
                                        if (item.listTaste != null && item.listTaste.Count > 0)
                                        {
                                            foreach (var pi in item.listTaste)
                                            {
                                                qs = qs + "[" + pi.Name + "]";
                                            }
                                        }
                                        // Each component line has the form
                                        // "qty,.name[tags],,product_id|printer_ip|printer_port,,",
                                        // so the printer address travels inside the text line.
                                        s = s + qs + ",," + item.product_id + "|" + item.sv_printer_ip + "|" + item.sv_printer_port + ",,";
                                        printlist.Add(s);
                                        reallyFoodList.Add(s);
                                        printtime.amount = (oep.product_num * item.product_number).ToString();
                                        printtime.TabList = printlist;
                                        // One FoodBack slip is printed per component, and its
                                        // first line repeats the combo header with the component's
                                        // printer address.
                                        printtime.PrintInfo("FoodBack");
                                    }
                                }
                            }
                            else
                            {
                                printlist.Clear();
                                string s = String.Empty;
                                s = s + oep.product_num + ",";
                                foodNum += oep.product_num;
                                string qs = String.Empty;
                                qs += oep.product_name;
                                if (oep.sv_is_rouse == 1) qs += "[等叫]";
                                // ProductTasteList is enumerated without a null check, unlike the
                                // combo components' listTaste.
                                foreach (var pi in oep.ProductTasteList)
                                {
                                    qs = qs + "[" + pi.sv_taste_data_name + "]";
                                }
                                s = s + qs + ",," + oep.product_id + "|" + oep.sv_printer_ip + "|" + oep.sv_printer_port + ",,";
                                printlist.Add(s);
                                reallyFoodList.Add(s);
                                printtime.amount = oep.product_num.ToString();
                                printtime.TabList = printlist;
                                printtime.PrintInfo("FoodBack");
                            }
                        }
                        // foodNum adds up the combo-expanded quantities of all dishes, so the
                        // FoodBackALL summary shows the total returned count.
                        printtime.amount = foodNum.ToString();
                        printtime.TabList = reallyFoodList;
                        printtime.PrintInfo("FoodBackALL");
                    });
                    // This loop runs on the UI thread while the printing thread may still be
                    // working, which is why the print data was copied first.
                    foreach (var pi in ctrList)//退的菜在界面上从新计算
                    {
                        if (Global.Setting.IsCatering)
                        {
                            var product = pi.entity.orderProduct;
                            // In catering mode the row stays in the cart with zeroed discount,
                            // total and unit price and return status 2. In other modes the count
                            // is set to 0 instead.
                            DataHelper.SetMinqing(product, true);
                            product.product_discount = 0;
                            product.product_total = 0;
                            product.product_unitprice = 0;
                            product.sv_return_status = 2;
                            pi.Redraw();
                        }
                        else
                        {
                            pi.SetCount(0, "-");
                        }
                    }
                    ShowHome();
                });
            });
        }
        /// <summary>
        /// 退出界面
        /// </summary>
        void ShowHome()
        {
            // ShowHome does nothing while any row remains in the cart.
            if (carlist.contentList.Children.Count == 0)
            {
                // The refresh message is sent before switching views so that other clients update
                // their table status.
                PublicResources.SendSocket("common_by_shop_refresh_desk_server");
                if (Global.Setting.IsDinner)
                {
                    // In dinner mode the table page is reloaded and the "餐台" tab is selected. The
                    // order operation panel margin and the orderDishes flag are also reset.
                    PublicResources.homePageTable.Load();
                    (PublicResources.ParentWindow as MainWindow).select("餐台");
                    orderOperation.Margin = new Thickness(0);
                    orderDishes = false;
                }
                else
                {
                    (PublicResources.ParentWindow as MainWindow).select("点餐");
                }
            }
        }

        /// <summary>
        /// 上一页
        /// </summary>
        private void Label_MouseDown(object sender, MouseButtonEventArgs e)
        {
            carlist.UpPage();
        }

        /// <summary>
        /// 下一页
        /// </summary>
        private void Label_MouseDown_1(object sender, MouseButtonEventArgs e)
        {
            carlist.NextPage();
        }

        /// <summary>
        /// Previous page: the pressed panel's background is set back to white. At page 0 or 1 the
        /// index is clamped to 1 and nothing is reloaded.
        /// </summary>
        private void Grid_MouseUp(object sender, MouseButtonEventArgs e)
        {
            ((Panel)sender).Background = new SolidColorBrush(Color.FromRgb(255, 255, 255));
            if (pageIndex == 0 || pageIndex == 1)
            {
                pageIndex = 1;
            }
            else
            {
                pageIndex--;
                AsynLoadPage();
                // DoEvents pumps pending window messages so the reload can show before the handler
                // returns.
                System.Windows.Forms.Application.DoEvents();
            }
        }

        private void Grid_MouseUp_1(object sender, MouseButtonEventArgs e)
        {
            ((Panel)sender).Background = new SolidColorBrush(Color.FromRgb(255, 255, 255));
            // Next page: the index is increased first and then clamped. For example, with
            // totalPage 3 and pageIndex 3, it goes to 4, is set back to 3, and no reload happens.
            pageIndex++;
            if (pageIndex > totalPage)
            {
                pageIndex = totalPage;
            }
            else
            {
                AsynLoadPage();
                System.Windows.Forms.Application.DoEvents();
            }
        }

        private void jianpan_MouseDown(object sender, MouseButtonEventArgs e)
        {
            // button_Click runs first with null arguments before the keypad opens.
            button_Click(null, null);
            new View.Keyboard.KeypadOfNumber()
            {
                // The check runs on the decimal's string form. "12" passes, while "012" and "1.5"
                // fail the pattern, which requires digits only with a non-zero first digit.
                Confirm = va => this.K_Z_Ok(va),
                Verify = (va) => new ResultInfo<bool>()
                {
                    Msg = "请输入正整数",
                    IsSucc = Regex.IsMatch(va.ToString(), "^[1-9]\\d*$")
                },
            }.Show();
        }

        /// <summary>
        /// 数量选择
        /// </summary>
        private void K_Z_Ok(decimal val)
        {
            // The chosen quantity goes into the text box, which then receives focus with the caret
            // placed after the last character.
            button.Text = val.ToString();
            button.Focus();
            button.SelectionStart = button.Text.Length;
        }

        private void label7_MouseDown(object sender, MouseButtonEventArgs e)//餐位押金
        {
            // The keypad starts from the deposit currently shown in label8, parsed to a decimal.
            new View.Keyboard.KeypadOfNumber(label8.Text.ToObject<decimal>())
            {
                // The check accepts only whole numbers above zero. For example, 3 passes, while
                // 2.5 fails because (int)2.5 is 2, so the cast to int in Confirm loses nothing.
                Confirm = val => this.Rev_Z_Ok((int)val),
                Verify = val => new ResultInfo<bool>()
                {
                    IsSucc = val > 0 && (int)val == val,
                    Msg = "请输入正整数"
                }
            }.Show();
        }
    }
}
