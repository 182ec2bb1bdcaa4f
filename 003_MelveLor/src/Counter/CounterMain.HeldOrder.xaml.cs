/*
 * Loads a held or in-progress catering order into the counter screen, and empties the shopping
 * cart. Single_GetOrderFun and the 就餐中 branch of LoadWithOutListS fetch the order through
 * _cateringBll on a background thread. They then return to the UI thread through DispatcherHelper
 * to close the Loading dialog, give the order to cashierHome and call LoadWithOutList.
 * LoadWithOutListS first clears the cart and resets withOutList, and for a 直接下单 table it builds
 * cart rows from the table's service-fee JSON instead of fetching. The methods share withOutList,
 * _cateringTableModel, carlist and ReceivingSilver.
 */
using Selvania.Common;
using Selvania.Model;

using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using Newtonsoft.Json;
using MelveLor.Classes;
using MelveLor.View.Controls;

namespace MelveLor.Counter
{
    /// <summary>
    /// CounterMain.xaml 的交互逻辑
    /// </summary>
    public partial class CounterMain : UserControl
    {
        void Confirm_continueFun1() { withoutList(); } 
        /// <summary>
        /// Queries by sv_without_list_id_offied when it is non-zero, otherwise by
        /// sv_without_list_id; for example offied 0 and id 57 fetches order 57.
        /// </summary>
        public void Single_GetOrderFun(without_list withoutt)
        {
            Loading loading = new Loading();
            loading.Show();
            ThreadHelper.CreateThread(() =>
            {
                // IsSucc starts false, so an exception leaves it false and the error message is
                // shown later.
                ResultInfo<without_list> result = new ResultInfo<without_list>();
                try
                {
                    result.Data = _cateringBll.GetGuandanmModelByTableId(0,withoutt.sv_without_list_id_offied!=0? withoutt.sv_without_list_id_offied: withoutt.sv_without_list_id, 0);
                    result.IsSucc = true;
                }
                catch (Exception ex)
                {
                    AppLogger.Error(ex.Message, ex);
                    result.Msg = "取单时，程序发生错误";
                }
                finally
                {
                    // Runs in finally so the dialog is handled on success and failure alike, and
                    // the UI work happens on the dispatcher thread.
                    DispatcherHelper.Invoke(() =>
                    {
                        // A cancelled loading dialog discards the result completely: nothing is
                        // closed, shown or loaded.
                        if (loading.IsCancel) return;

                        loading.Close();

                        // A successful call that returns null Data shows no message and changes
                        // nothing.
                        if (!result.IsSucc)
                        {
                            TextPrompt.Show(result.Msg, 1000);
                        }
                        else if (result.Data != null)
                        {
                            withOutList = result.Data;
                            Taiwan = withOutList.sv_catering_grade;
                            // In dinner mode the guest count, table id, open time and order number
                            // are copied; a missing open time falls back to the current time in
                            // yyyy-MM-dd HH:mm:ss form.
                            if (Selvania.Common.Global.Setting.IsDinner)
                            {
                                Number = withOutList.sv_person_num;
                                TotalNumber = withOutList.sv_person_num;
                                _cateringTableModel.sv_table_id= withOutList.sv_table_id;
                                OpenDateTime = withOutList.sv_table_opendate == null ? DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") : Convert.ToDateTime(withOutList.sv_table_opendate).ToString("yyyy-MM-dd HH:mm:ss");
                                OrderNum = withOutList.wt_nober;
                            }
                            remarks.Text = withOutList.sv_remark;
                            cashierHome.list = withOutList;
                            ReceivingSilver.Content = cashierHome;
                            if (withOutList != null)
                            {
                                LoadWithOutList();

                            }
                        }
                    });
                }
            });
        }

        /// <summary>
        /// Reloads the cart for the current _cateringTableModel, and does nothing when neither a
        /// table id nor an operate order id is set.
        /// </summary>
        public void LoadWithOutListS()
        {
            if (_cateringTableModel.sv_table_id == 0 && _cateringTableModel.OperateWithoutListId==0) return;
            ReceivingSilver.Content = null;
            orderOperation.Margin = new Thickness(-350, 0, 350, 0);
            clearShoppingCart();
            // Resetting to an empty order keeps the previous table's data from surviving when this
            // table has no order to load.
            withOutList = new without_list();
            if (_cateringTableModel.sv_table_using_state == EnumTableUsingState.直接下单)
            {
                if (!string.IsNullOrEmpty(_cateringTableModel.sv_service_fee_json))
                {
                    // The table's sv_service_fee_json is a list of fee entries, and each chosen
                    // entry becomes one cart row.
                    var serverlist = JsonConvert.DeserializeObject<List<CateringTableServerModel>>(_cateringTableModel.sv_service_fee_json);
                    if (serverlist != null && serverlist.Count>0)
                    {
                        foreach (var item in serverlist)
                        {
                            // Only fee types 1 and 3 become rows, and other types are ignored. The
                            // stored sv_service_fee_type is type plus one, so 1 becomes 2 and 3
                            // becomes 4.
                            if (item.type == 3||item.type==1)
                            {
                                DishesItemEntity dis = new DishesItemEntity();
                                CashierTasteInfoQueryModel model = new CashierTasteInfoQueryModel();
                                model.ChargingList = new List<CashierTasteInfoModel>();
                                model.SpecList = new List<CashierTasteInfoModel>();
                                model.TasteList = new List<CashierTasteInfoModel>();
                                dis.cashierTasteInfoQueryModel = model;
                                order_product or = new order_product();
                                string ss = item.name;
                                or.product_name = ss;
                                or.product_price = item.price;
                                or.product_unitprice = item.price;
                                or.product_num = 1;
                                or.product_total = item.price;//总数
                                or.sv_service_fee_type = (item.type +1);
                                // Type 3 is charged per person: price 5 with sv_table_use_number 4
                                // gives quantity 4 and total 20, while type 1 stays at quantity 1
                                // and total 5.
                                if (item.type == 3)
                                {
                                    or.product_num = _cateringTableModel.sv_table_use_number;
                                    or.product_total = item.price * _cateringTableModel.sv_table_use_number;
                                }
                              
                                dis.orderProduct = or;
                                PItem p = PItem.GetPItem(dis, false);
                                p.panel = carlist.contentList;
                                // The count-change handler is attached before the row is added, so
                                // edits to the fee rows reach carlist_ChildrenCountChange_1.
                                p.CountChange += carlist_ChildrenCountChange_1;
                                carlist.Add(p);
                            }
                        }
                    }
                }
            }
            if (_cateringTableModel.sv_table_using_state == EnumTableUsingState.就餐中)
            {
                Loading loading = new Loading();
                loading.Show();
                ThreadHelper.CreateThread(() => {
                  
                    try
                    {
                        // A positive OperateWithoutListId picks that specific order; otherwise the
                        // order currently on the table is fetched.
                        if (_cateringTableModel.OperateWithoutListId>0)
                        {
                            withOutList = _cateringBll.GetGuandanmModelByTableId(0, _cateringTableModel.OperateWithoutListId, 0);
                        }
                        else withOutList = _cateringBll.GetGuandanmModelByTableId(_cateringTableModel.sv_table_id, 0, 0);
                    }
                    catch (Exception ex)
                    {
                        AppLogger.Error(ex.Message, ex);
                        // After a failure the dialog is closed and the method returns, leaving
                        // withOutList as the empty order set earlier.
                        DispatcherHelper.Invoke(() =>
                        {
                            if (loading.IsCancel) return;
                            loading.Close();
                            TextPrompt.Show("取单时，程序发生错误", 1000);
                        });
                        return;
                    }
                 

                    DispatcherHelper.Invoke(() =>
                    {
                        if (loading.IsCancel) return;
                        loading.Close();
                        // Copies the order number onto every product line so each line carries its
                        // order's wt_nober.
                        if (withOutList != null && withOutList.prlist != null && withOutList.prlist.Count > 0)
                        {
                            foreach (var item in withOutList.prlist)
                            {
                                item.wt_nober = withOutList.wt_nober;
                            }
                        }
                        cashierHome.list = withOutList;
                        ReceivingSilver.Content = cashierHome;
                        // A null result still reaches cashierHome, but LoadWithOutList is skipped.
                        if (withOutList != null) LoadWithOutList();
                    });
                });
            }
            else if (Selvania.Common.Global.Setting.IsDinner)
            {
                // A dinner-mode table that is neither in direct-order nor dining state shows 清桌 on
                // label3.
                label3.Text = "清桌";
            }
        }

        /// <summary>
        /// Empties the cart panel. The loop ends only once SetCount(0, "") takes each PItem out of
        /// contentList, because PItems are not removed here directly; other children are removed
        /// directly.
        /// </summary>
        public void clearShoppingCart()
        {
            while (carlist.contentList.Children.Count > 0)
            {
                if (carlist.contentList.Children[0] is PItem)
                {
                    PItem p = carlist.contentList.Children[0] as PItem;
                    p.SetCount(0, "");
                }
                else
                {
                    carlist.contentList.Children.RemoveAt(0);
                }
            }

            // Clears the shared order list and, if Windows2 exists, calls its shuaxing with this
            // control so it picks up the empty cart.
            PublicResources.orderList = null;
            if (PublicResources.Windows2 != null)
            {
                PublicResources.Windows2.shuaxing(this);
            }
        }
    }
}
