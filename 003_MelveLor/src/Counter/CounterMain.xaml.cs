/*
 * Saves the current cart as a held order (without_list) and then prints its receipts and kitchen
 * tickets, in three nested stages that each pair a worker delegate with a DispatcherHelper.Invoke
 * callback. The first stage reads the serial-number settings to get a fallback order number; its
 * callback builds the held order from the table model, UI fields and every PItem in the cart. The
 * second stage posts the order through AntiSettlement or Post_guadan. Its success callback queues
 * guest, chef-summary and label printing, then builds per-dish kitchen ticket text grouped in a
 * dictionary and sends each group as a separate ticket. The fields OrderNum, without, withOutList
 * and pitem are shared across these closures, and a ResultInfo object carries each stage's outcome
 * from worker to callback.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Markup;
using Selvania.Common;
using Selvania.Model;
using MelveLor.Print;
using Newtonsoft.Json;

namespace MelveLor.Counter
{
    /// <summary>
    /// CounterMain.xaml 的交互逻辑
    /// </summary>
    public partial class CounterMain : UserControl, IComponentConnector
    {

        /// <summary>
        /// 没有暂存单
        /// </summary>
        private void withoutList()
        {
            // Stage one. IsSucc is only set to true after deserialization succeeds, so any
            // exception here, including a null table or a null settings field, ends in the error
            // prompt instead of building the order.
            ThreadHelper.CreateThread(() =>
            {
                var result = new ResultInfo<PointtoCashSetModel>();

                try
                {
                    //获取数据列表！包括流水号规则
                    var table = _productbll.GetUserPage();
                    // sv_uc_serialnumberset holds JSON; its nomber property is later used as
                    // wt_nober when no existing held order number is available.
                    result.Data = JsonConvert.DeserializeObject<PointtoCashSetModel>(table.sv_uc_serialnumberset.ToString());
                    result.IsSucc = true;
                }
                catch (Exception ex)
                {
                    AppLogger.Error(ex.Message, ex);
                    // This message replaces the exception text; the exception itself is only
                    // written to the log.
                    result.Msg = "获取流水号期间程序发生错误";
                }
                finally
                {
                    // Every UI read that builds the order (remarks, label6, carlist) happens
                    // inside this callback, after the settings request has finished.
                    DispatcherHelper.Invoke(() =>
                    {
                        if (!result.IsSucc)
                        {
                            View.Controls.TextPrompt.Show(result.Msg);
                        }
                        else
                        {
                            OrderNum = result.Data.nomber;

                            // without is a field rather than a local, so the nested worker and
                            // callback closures below all read and change this same object.
                            without = new without_list();
                            without.member_id = "";
                            without.sv_remark = remarks.Text;//备注

                            // _cateringTableModel must be non-null here, otherwise the callback
                            // throws before anything is posted.
                            without.sv_table_id = _cateringTableModel.sv_table_id;
                            without.sv_catering_grade = label6.Text ?? string.Empty;
                            without.sv_person_num = number;
                            without.sv_table_is_together = false;//是否并台

                            without.wt_datetime = DateTime.Now;//开始时间
                            without.ThisShopName = (Global.Setting.UserInfo as sv_usershop).sv_us_name;//门店名
                            without.wt_operator = Global.Setting.Salesclerk.SalesclerkName ?? Global.Setting.UserInfo.sv_code_Name;//营业员
                            // In both modes, an existing withOutList that has a wt_nober means
                            // items are being added to an existing held order, so its id and
                            // number are reused; only dinner mode also sets ContinueToAddFood.
                            // Without an existing number, the serial number from stage one is
                            // used.
                            if (Global.Setting.IsDinner)
                            {
                                if (withOutList != null && withOutList.wt_nober != null)
                                {
                                    without.sv_without_list_id = withOutList.sv_without_list_id;
                                    without.ContinueToAddFood = true;
                                    without.wt_nober = withOutList.wt_nober;
                                }
                                else
                                {
                                    without.wt_nober = OrderNum;
                                }
                            }
                            else
                            {
                                if (withOutList != null && withOutList.wt_nober != null)
                                {
                                    without.sv_without_list_id = withOutList.sv_without_list_id;
                                    without.wt_nober = withOutList.wt_nober;
                                }
                                else
                                {
                                    without.wt_nober = OrderNum;
                                }
                            }

                            // Only PItem children of the cart panel are collected; any other child
                            // control is skipped.
                            List<order_product> orderProductList = new List<order_product>();
                            foreach (var item in carlist.contentList.Children)
                            {
                                if (item is PItem)
                                {
                                    // pitem is a field, so after the loop it still refers to the
                                    // last PItem in the cart.
                                    pitem = (PItem)item;
                                    order_product orderproduct = pitem.entity.orderProduct;
                                    orderproduct.wt_nober = without.wt_nober;
                                    orderproduct.product_discount = orderproduct.product_discount * 10;
                                    orderproduct.sv_without_list_id = without.sv_without_list_id;
                                    orderproduct.product_num = pitem.entity.orderProduct.product_num;
                                    orderproduct.sv_catering_grade = label6.Text == null ? "" : label6.Text.ToString();
                                    orderProductList.Add(orderproduct);
                                }
                            }
                            without.prlist = orderProductList;

                            // The loading dialog stays open until the post callback runs; its
                            // IsCancel flag decides whether that callback does anything.
                            Loading loading = new Loading();
                            loading.Show();

                            // Stage two posts the order and records the outcome in resultB for the
                            // callback.
                            ThreadHelper.CreateThread(() =>
                            {
                                var resultB = new ResultInfo<bool>();

                                try
                                {

                                    CheckResult dr = null;

                                    // An existing held order with wt_state 3 goes through
                                    // AntiSettlement; every other case goes through Post_guadan.
                                    // Only Post_guadan's returned values are parsed for a
                                    // server-assigned number.
                                    if (withOutList != null && withOutList.wt_state == 3)
                                        dr = _productbll.AntiSettlement(without);
                                    else
                                    {
                                        dr = _productbll.Post_guadan(without);

                                        if (dr.succeed && dr.values != null)
                                        {
                                            // The server's wt_nober replaces the locally chosen
                                            // number, so later receipts and tickets print the
                                            // number the server stored.
                                            without_list obj = JsonConvert.DeserializeObject<without_list>(dr.values.ToString());
                                            without.wt_nober = obj.wt_nober;
                                        }
                                    }

                                    // The server's errmsg is appended to a fixed prefix to make
                                    // the message shown to the user.
                                    if (!dr.succeed)
                                    {
                                        resultB.Msg = "操作失败！" + dr.errmsg;
                                    }
                                    else
                                        resultB.IsSucc = true;

                                }
                                catch (Exception ex)
                                {
                                    AppLogger.Error(ex.Message, ex);
                                    // Exceptions thrown by either post call end up here. They
                                    // leave IsSucc false, so the failure branch of the callback
                                    // runs.
                                    resultB.Msg = "反结账期间程序程序发生错误";
                                }
                                finally
                                {
                                    DispatcherHelper.Invoke(() =>
                                    {
                                        //取消时返回
                                        if (loading.IsCancel) return;

                                        loading.Close();
                                        if (!resultB.IsSucc)
                                        {
                                            View.Controls.TextPrompt.Show(resultB.Msg);
                                            orderProductList.ForEach(q => q.product_discount = q.product_discount / 10);
                                        }
                                        else
                                        {
                                            // Success path: the remark box is cleared, and the
                                            // posted order is printed and announced.
                                            remarks.Text = "";
                                            OrderNum = without.wt_nober;
                                            PrinterTemplateData printdata = without_list_ex.ToPrinterTemplateData(without, Global.Setting.UserInfo);
                                            printdata.Title = "宾客单";
                                            List<KeyValuePair<LabelTemplateData, int>> ltds = null;
                                            if (Global.Setting.IsCatering)
                                                ltds = without_list_ex.ToLabelTemplateData(without, Global.Setting.UserInfo);

                                            // Templates are built inside this worker. The finished
                                            // lists are then passed as arguments to the
                                            // DispatcherHelper.Invoke callback, which calls
                                            // PrintEn.Print.
                                            ThreadHelper.CreateThread(() =>
                                            {
                                                var listOfPat = new List<KeyValuePair<PageInfo, PrinterTemplateType>>();
                                                var listOfLabel = new List<Tuple<PageInfoOfLabel, PrinterTemplateType, int>>();

                                                // The "(加菜)" suffix marks a ticket for an order that
                                                // already had a number before this save.
                                                if (withOutList != null && string.IsNullOrEmpty(withOutList.wt_nober) == false)//==加菜==
                                                    printdata.Title += "(加菜)";

                                                var pageInfo = printdata.ToTemplate(PrinterTemplateType.Guest_Receipt, false);
                                                listOfPat.Add(new KeyValuePair<PageInfo, PrinterTemplateType>(pageInfo, PrinterTemplateType.Guest_Receipt));

                                                if (Global.Setting.IsCatering)
                                                {
                                                    // The same printdata is reused for the chef summary;
                                                    // only its title changes, and the suffix is added
                                                    // again.
                                                    printdata.Title = "厨打总单";
                                                    if (withOutList != null && string.IsNullOrEmpty(withOutList.wt_nober) == false)//==加菜==
                                                        printdata.Title += "(加菜)";

                                                    pageInfo = printdata.ToTemplate(PrinterTemplateType.Chefs_Summary, false);
                                                    listOfPat.Add(new KeyValuePair<PageInfo, PrinterTemplateType>(pageInfo, PrinterTemplateType.Chefs_Summary));

                                                    // Each label entry produces two label pages,
                                                    // CateringLabel and CateringLabelFin. Both pass on
                                                    // the same int from the pair to PrintEn.Print.
                                                    foreach (var item in ltds)
                                                    {
                                                        var label = item.Key.ToTemplate(PrinterTemplateType.CateringLabel, false);
                                                        listOfLabel.Add(new Tuple<PageInfoOfLabel, PrinterTemplateType, int>(label, PrinterTemplateType.CateringLabel, item.Value));
                                                        label = item.Key.ToTemplate(PrinterTemplateType.CateringLabelFin, false);
                                                        listOfLabel.Add(new Tuple<PageInfoOfLabel, PrinterTemplateType, int>(label, PrinterTemplateType.CateringLabelFin, item.Value));
                                                    }
                                                }

                                                // Both lists are printed in order: receipts first,
                                                // then labels.
                                                DispatcherHelper.Invoke(new Action<List<KeyValuePair<PageInfo, PrinterTemplateType>>, List<Tuple<PageInfoOfLabel, PrinterTemplateType, int>>>(
                                                    (list, labels) =>
                                                    {
                                                        list.ForEach(item => PrintEn.Print(item.Key, item.Value));
                                                        labels.ForEach(item => PrintEn.Print(item.Item1, item.Item2, item.Item3));
                                                    }), listOfPat, listOfLabel);
                                            }, ThreadPriority.Normal);
                                            
                                            // A refresh notice goes out over the socket right
                                            // after printing is queued, without waiting for the
                                            // prints to finish.
                                            PublicResources.SendSocket("common_by_shop_refresh_desk_server");

                                            // hh collects one summary line per product, taste and
                                            // set part; its count becomes qc.amount and qc.sum.
                                            // proPro maps a key (a printer IP, or a running number
                                            // when DishIsPrintedOnce is on) to ticket text, with
                                            // lines joined by '△'.
                                            List<string> hh = new List<string>();
                                            Dictionary<string, string> proPro = new Dictionary<string, string>();


                                            PrintEn qc = new PrintEn();
                                            qc.salesclerk = Global.Setting.Salesclerk.SalesclerkName ?? Global.Setting.UserInfo.sv_code_Name;
                                            qc.orderTime = without.wt_datetime.ToString("yyyy-MM-dd HH:mm:ss");//下单时间
                                            qc.oddNmbers = without.wt_nober;
                                            qc.tableNumber = without.sv_catering_grade;//桌台号
                                            qc.amount = "1";//品项数

                                            //--餐饮管理，显示就餐人数--
                                            if (without.sv_person_num > 0)
                                            {
                                                qc.personNum = without.sv_person_num.ToString();
                                            }

                                            // total adds price × quantity, plus taste and set-part
                                            // surcharges; total2 adds product_total. Their
                                            // difference is printed as the coupon amount.
                                            decimal total = 0, total2 = 0;
                                            // printBest increases once for each dish and once for
                                            // each set part, so the keys stay unique when
                                            // DishIsPrintedOnce is on. For example, dish 1 gets
                                            // key 1, and a following set gets 2 while its two
                                            // parts get keys 3 and 4.
                                            int printBest = 0;
                                            List<string> lserilist = new List<string>();
                                            string remarkall = string.Empty;

                                            without.prlist = without.prlist.Where(q => q.sv_without_product_id == 0).ToList();
                                            double countNumber = 0;
                                            foreach (order_product item2 in without.prlist)
                                            {
                                                if (!(item2.sv_without_product_id > 0))
                                                {
                                                    printBest++;
                                                    // myaa holds the set's parts parsed from
                                                    // combination_new; it stays null when that value is
                                                    // null, empty or "[]".
                                                    List<Model.Product.sv_combination_barcode> myaa = null;
                                                    if (item2.combination_new != null && !string.IsNullOrEmpty(item2.combination_new.ToString()) && item2.combination_new.ToString() != "[]")
                                                        myaa = JsonConvert.DeserializeObject<List<Model.Product.sv_combination_barcode>>(item2.combination_new.ToString());

                                                    // This number string is local to this loop and holds
                                                    // the quantity text printed for this line.
                                                    string number = string.Empty;//打印数量
                                                    number += item2.product_num;
                                                    countNumber += item2.product_num;
                                                    string netPrintProName_of_SinglePrint = string.Empty;//单个打印
                                                    // For sets (sv_product_type 2) the single-print
                                                    // string starts with an empty quantity field, so the
                                                    // set's own quantity is not printed on the kitchen
                                                    // ticket.
                                                    if (item2.sv_product_type != 2) netPrintProName_of_SinglePrint += item2.product_num;//厨打时,套餐不加入总数中
                                                    string productText = string.Empty;
                                                    // A leading "#" marks a set. Sets also skip the unit
                                                    // suffix below.
                                                    productText += (item2.sv_product_type == 2 ? "#" : "") + item2.product_name;

                                                    if (item2.sv_product_type != 2 && string.IsNullOrWhiteSpace(item2.sv_p_unit) == false)
                                                    {
                                                        productText += "(" + item2.sv_p_unit + ")";
                                                    }

                                                    if (item2.sv_is_rouse == 1)
                                                        productText += "[" + "等叫" + "]";

                                                    // 显示买赠
                                                    if (item2.sv_product_is_give)
                                                    {
                                                        productText = productText + "[赠]";
                                                    }


                                                    decimal rate = item2.product_discount / 10;
                                                    if (rate > 0 && rate < 1)
                                                    {
                                                        productText += "(" + rate * 100 + "%)";
                                                    }

                                                    //网络打印用
                                                    string netPrintProName = string.Empty;
                                                    // The summary line's comma-separated fields are
                                                    // quantity, text, price, product_id|ip|port and
                                                    // total.
                                                    netPrintProName += number + "," + productText;

                                                    // The kitchen single-print line carries the name
                                                    // with the set, wait and gift markers, followed by
                                                    // one bracket for each taste.
                                                    netPrintProName_of_SinglePrint += "," + ((item2.sv_product_type == 2 ? "#" : "") + item2.product_name) + (item2.sv_is_rouse == 1 ? "[等叫]" : "") + (item2.sv_product_is_give ? "[赠]" : "");

                                                    foreach (var taste in item2.ProductTasteList)
                                                    {
                                                        netPrintProName_of_SinglePrint += "[" + taste.sv_taste_data_name + "]";
                                                    }


                                                    netPrintProName += "," + Math.Round(item2.product_price, 2);
                                                    netPrintProName_of_SinglePrint = netPrintProName_of_SinglePrint + "," + Math.Round(item2.product_price, 2);

                                                    //网络打印用end

                                                    netPrintProName += "," + item2.product_id + "|" + item2.sv_printer_ip + "|" + item2.sv_printer_port;
                                                    netPrintProName_of_SinglePrint = netPrintProName_of_SinglePrint + "," + ((item2.sv_product_type != 2) ? item2.product_id + "|" + item2.sv_printer_ip + "|" + item2.sv_printer_port : "^");//因为这个菜名还要加一个产品列表的ID另一个单独打印不需要


                                                    netPrintProName_of_SinglePrint = netPrintProName_of_SinglePrint + "," + item2.product_total;
                                                    netPrintProName = netPrintProName + "," + item2.product_total;

                                                    total += Math.Round(item2.product_price * Convert.ToDecimal(item2.product_num), 2);
                                                    total2 += item2.product_total;
                                                    hh.Add(netPrintProName);

                                                    netPrintProName_of_SinglePrint = netPrintProName_of_SinglePrint + "ю" + item2.sv_remark;//单个打印加上备注


                                                    if (!string.IsNullOrEmpty(item2.sv_remark))
                                                    {
                                                        remarkall += item2.sv_remark + ";";
                                                    }


                                                    // A null IP becomes an empty string because it is
                                                    // used as a Dictionary key below, and Dictionary
                                                    // rejects null keys.
                                                    if (item2.sv_printer_ip == null)
                                                        item2.sv_printer_ip = "";

                                                    // Lines with both productcategory_id and product_id
                                                    // equal to 0 are left out of the kitchen tickets,
                                                    // but they still count in the summary and totals.
                                                    if (item2.productcategory_id != 0 || item2.product_id != 0)
                                                    {
                                                        lserilist.Add(netPrintProName_of_SinglePrint);//用来区分出单打印和总打印打印的菜名内容，没什么特殊用处
                                                        // A set is sent to the kitchen as its parts, each
                                                        // routed to that part's own printer. The set line
                                                        // itself is not added on its own.
                                                        if (item2.sv_product_type == 2)//套餐需要特殊处理
                                                        {

                                                            // A set with no parsed parts adds nothing to proPro.
                                                            if (myaa != null && myaa.Count > 0)
                                                            {
                                                                int printConfigN = 0;
                                                                foreach (var mywww in myaa)
                                                                {
                                                                    printBest++;
                                                                    if (mywww.sv_printer_ip == null)
                                                                        mywww.sv_printer_ip = "";

                                                                    string proConten = mywww.sv_p_name;
                                                                    //==套餐增加规格菜名并入==
                                                                    if (mywww.listTaste != null && mywww.listTaste.Count > 0)
                                                                    {
                                                                        foreach (var t in mywww.listTaste)
                                                                        {
                                                                            proConten += "[" + t.Name + "]";
                                                                        }
                                                                    }
                                                                    //==end==
                                                                    string zze = (mywww.product_number * item2.product_num) + ",(套)" + proConten + "," + Math.Round(mywww.add_price, 2) + "," + mywww.product_list_id + "|" + mywww.sv_printer_ip + "|" + mywww.sv_printer_port
                                                                        + ",";

                                                                    // The part's quantity is product_number × the set
                                                                    // quantity; for example, 2 per set × 3 sets prints
                                                                    // 6. Its printer field is product_list_id|ip|port.
                                                                    lserilist.Add(zze);

                                                                    // i is the set's single-print line with the
                                                                    // placeholder filled in for this part, so it carries
                                                                    // this part's printer details.
                                                                    string i = netPrintProName_of_SinglePrint.Replace("^", mywww.product_list_id + "|" + mywww.sv_printer_ip + "|" + mywww.sv_printer_port);

                                                                    // With DishIsPrintedOnce on, every part becomes its
                                                                    // own ticket: the set line followed by the part
                                                                    // line, keyed by printBest.
                                                                    if (DataHelper.GetUserConfigIsEnable("DishIsPrintedOnce", "DishIsPrintedOnce"))//菜品标记只能打印一次
                                                                    {
                                                                        proPro.Add(printBest.ToString(), (i + "△" + zze));
                                                                    }
                                                                    else
                                                                    {
                                                                        if (mywww.sv_printer_ip == null)
                                                                            mywww.sv_printer_ip = "";
                                                                        // Otherwise parts are grouped by printer IP. The set
                                                                        // line i is written once for each IP: through Add
                                                                        // when the IP is new, or appended before the first
                                                                        // part when the IP already exists. After that, only
                                                                        // the part lines are appended.
                                                                        if (proPro.ContainsKey(mywww.sv_printer_ip))//套餐下所有菜品按照顺序打印到一起
                                                                        {
                                                                            if (printConfigN == 0)
                                                                                proPro[mywww.sv_printer_ip] += "△" + i;
                                                                            proPro[mywww.sv_printer_ip] += "△" + zze;
                                                                        }
                                                                        else
                                                                        {
                                                                            proPro.Add(mywww.sv_printer_ip, i);
                                                                            proPro[mywww.sv_printer_ip] += "△" + zze;//套餐下的所有菜品合并
                                                                        }
                                                                    }
                                                                    printConfigN++;
                                                                }
                                                            }
                                                        }
                                                        else
                                                        {
                                                            //==菜品标记只能打印一次==
                                                            if (DataHelper.GetUserConfigIsEnable("DishIsPrintedOnce", "DishIsPrintedOnce"))//菜品标记只能打印一次
                                                            {
                                                                // With the setting on, each ordinary dish becomes
                                                                // its own ticket under its printBest key.
                                                                proPro.Add(printBest.ToString(), netPrintProName_of_SinglePrint);
                                                            }
                                                            else
                                                            {
                                                                // Otherwise dishes sharing a printer IP are joined
                                                                // into one ticket, in cart order, separated by '△'.
                                                                if (proPro.ContainsKey(item2.sv_printer_ip))
                                                                {
                                                                    proPro[item2.sv_printer_ip] = proPro[item2.sv_printer_ip] + "△" + netPrintProName_of_SinglePrint;
                                                                }
                                                                else
                                                                    proPro.Add(item2.sv_printer_ip, netPrintProName_of_SinglePrint);
                                                            }
                                                        }
                                                    }

                                                    // Each taste adds a summary line, and its price ×
                                                    // the product quantity is added to total.
                                                    if (item2.ProductTasteList != null)
                                                        foreach (var item3 in item2.ProductTasteList)
                                                        {
                                                            hh.Add(",[" + item3.sv_taste_data_name + "]," + Math.Round(item3.sv_taste_price, 2) + ",,");
                                                            total += Convert.ToDecimal(item3.sv_taste_price) * Convert.ToDecimal(item2.product_num);
                                                        }

                                                    // Set parts and their tastes add summary lines. Part
                                                    // surcharges are multiplied by the set quantity, and
                                                    // part tastes are also multiplied by product_number.
                                                    if (myaa != null && myaa.Count > 0)
                                                    {
                                                        foreach (var item5 in myaa)
                                                        {
                                                            hh.Add(",(套)" + item5.sv_p_name + "×" + (item5.product_number * item2.product_num) + "," + Math.Round(item5.add_price, 2) + ",,");
                                                            total += Convert.ToDecimal(item5.add_price) * Convert.ToDecimal(item2.product_num);
                                                            if (item5.listTaste != null)
                                                                if (item5.listTaste.Count > 0)
                                                                    foreach (var item3 in item5.listTaste)
                                                                    {
                                                                        hh.Add(",[" + item3.Name + "]," + Math.Round(item3.Price, 2) + ",,");
                                                                        total += Convert.ToDecimal(item3.Price) * Convert.ToDecimal(item2.product_num) * item5.product_number;
                                                                    }
                                                        }
                                                    }


                                                }
                                            }

                                            // The item count on the ticket is the number of
                                            // summary lines, so tastes and set parts each count as
                                            // one.
                                            qc.amount = hh.Count.ToString();
                                            qc.timeForSelling = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");//实际下单时间可能和送打时间不同
                                            qc.total = Math.Round(total, 2).ToString();
                                            // The coupon is only shown when total exceeds total2;
                                            // otherwise it is printed empty.
                                            qc.coupon = total - total2 > 0 ? Math.Round((total - total2), 2).ToString() : "";//优惠
                                            qc.paidIn = Math.Round(total2, 2).ToString();
                                            qc.sum = hh.Count.ToString();
                                            qc.phone = (Global.Setting.UserInfo as sv_usershop).sv_us_phone;


                                            // isAdd is appended to every kitchen ticket title
                                            // below.
                                            string isAdd = "";
                                            if (withOutList != null && withOutList.wt_nober != null)//==加菜==
                                            {
                                                isAdd = "(加菜)";
                                            }


                                            // This worker sends the kitchen tickets. It only
                                            // prints anything in catering mode; otherwise proPro
                                            // is built but not sent.
                                            ThreadHelper.CreateThread(() =>
                                            {

                                                int ticketIndex = 0;
                                                if (Global.Setting.IsCatering)
                                                {
                                                    // Each proPro entry becomes one ticket. Its
                                                    // '△'-separated lines go into TabList, and any 'ю'
                                                    // remarks are joined into the note.
                                                    foreach (var item6 in proPro)
                                                    {
                                                        ticketIndex++;
                                                        string remsk = string.Empty;
                                                        // qc is shared, so the note is cleared at the start
                                                        // of each ticket to keep one ticket's remarks off
                                                        // the next.
                                                        qc.note = remsk;

                                                        string[] yxb = item6.Value.Split('△');

                                                        List<string> li = new List<string>();
                                                        foreach (string item7 in yxb)
                                                        {
                                                            string[] yx = item7.Split('ю');

                                                            if (yx.Length >= 2 && string.IsNullOrEmpty(yx[1]) == false)
                                                            {
                                                                remsk += yx[1] + ";";
                                                                qc.note = yx[1];
                                                            }

                                                            li.Add(yx[0]);


                                                            qc.TabList = new List<string> { yx[0] };
                                                            qc.amount = ("1");
                                                        }

                                                        if (string.IsNullOrEmpty(remsk) == false)
                                                        {
                                                            qc.note = remsk;
                                                        }


                                                        qc.TabList = li;
                                                        // The amount shows the line count together with the
                                                        // ticket's position. For example, 3 lines on the
                                                        // second of 4 tickets prints "3(2/4)".
                                                        qc.amount = li.Count.ToString() + "(" + ticketIndex + "/" + proPro.Count.ToString() + ")";//显示该单为几张厨打单中的几张厨打

                                                        qc.title = "厨打分单" + isAdd;
                                                        // PrintInfo is called with the "KitchenPlaySingle"
                                                        // key for each group.
                                                        qc.PrintInfo("KitchenPlaySingle");
                                                    }
                                                }


                                            }, ThreadPriority.Normal);


                                            without.prlist.ForEach(q => DataHelper.SetMinqing(q));



                                            //提示下单成功
                                            PublicResources.MainGrid.Children.Add(new View.Controls.TextPrompt("下单成功！可以从取单中取出"));

                                            // Dinner mode reloads the table page, switches to it
                                            // and resets the order panel's margin and the
                                            // orderDishes flag; other modes return to the ordering
                                            // view.
                                            if (Global.Setting.IsDinner)
                                            {
                                                PublicResources.homePageTable.Load();
                                                (PublicResources.ParentWindow as MainWindow).select("餐台");
                                                orderOperation.Margin = new Thickness(0, 0, 0, 0);
                                                orderDishes = false;

                                            }
                                            else
                                                (PublicResources.ParentWindow as MainWindow).select("点餐");

                                            // Windows2 is only refreshed when it is set.
                                            PublicResources.Windows2?.shuaxing(this);
                                        }
                                    });

                                }
                            }, System.Threading.ThreadPriority.Normal);

                        }
                    });
                }
            }, System.Threading.ThreadPriority.Normal);

        }
    }
}
