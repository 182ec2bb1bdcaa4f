/*
 * Holds the counter screen's order actions: setting the person count on a table and its open
 * order, opening the pending-order dialog or the SuchAsall view of the cart, marking wait-for-call
 * dishes as called and printing a kitchen slip for them, restarting product searches, changing a
 * line's quantity and checking a typed quantity. Most actions write through _orderBll on a
 * background thread behind a Loading dialog, then update the UI through DispatcherHelper.Invoke,
 * skipping that update when the dialog was cancelled. OperateCount and VerifyKey both work on the
 * selected cart item held in the field p.
 */
using MelveLor.Print;
using MelveLor.View.Controls;
using System.Windows;
using System;
using System.Collections.Generic;
using System.Dynamic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using Selvania.BLL;
using Selvania.Common;
using Selvania.Common.UserControl;
using Selvania.IBLL;
using Selvania.Model;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System.Data;
using MelveLor.Common;
using Selvania.Model.Input;
using MelveLor.cashier;
using MelveLor.Wechat;
using Model.Member;
using CateringType = Model.CateringType;
using Model.Product;

namespace MelveLor.Counter
{
    /// <summary>
    /// CounterMain.xaml 的交互逻辑
    /// </summary>
    public partial class CounterMain : UserControl
    {
        public delegate void ChangeTaBLE(object sender, EventArgs e);

        #region 收银和挂单

        /// <summary>
        /// 选择桌号
        /// </summary>
        /// <param name="num"></param>
        private void Rev_Z_Ok(int num)
        {
            // num is the new person count; it is written to the table row first, then to the open
            // order when there is one.
            string tableNumber = num.ToString();
            var loading = new Loading();
            loading.Show();

            ThreadHelper.CreateThread(() =>
            {
                // result starts unsuccessful, so a failed table update leaves IsSucc false; the
                // finally block still posts the UI step, so the Loading dialog is closed unless
                // the user cancelled it.
                var result = new ResultInfo<bool>();
                try
                {
                    CheckResult cr = _orderBll.UpdateTableRowByRowName("sv_catering_table",
                    "sv_table_use_number=" + tableNumber, "sv_table_id='" + _cateringTableModel.sv_table_id + "'", null);
                    if (!cr.succeed)
                    {
                        return;
                    }
                    // With no open order only the table needs updating, so the result is already a
                    // success.
                    if (withOutList == null || withOutList.sv_without_list_id == 0)
                    {

                        result.IsSucc = true;
                        return;
                    }

                    CheckResult kk = _orderBll.UpdateTableRowByRowName("without_list", "sv_person_num=" + tableNumber, "sv_without_list_id='" + withOutList.sv_without_list_id + "'", null);
                    result.IsSucc = kk.succeed;
                }
                finally
                {
                    DispatcherHelper.Invoke(() =>
                    {
                        if (loading.IsCancel) return;
                        loading.Close();

                        if (!result.IsSucc)
                        {

                            TextPrompt.Show("", 1000);
                            return;
                        }
                        // Number is set only after the stored rows were updated successfully.
                        Number = num;

                    });
                }
            });
        }
        #endregion

        #region 挂单按钮
        private void butgrid11_MouseDown(object sender, MouseButtonEventArgs e)
        {
            // label44.Tag is set true by carlist_ChildrenCountChange_1 when the cart becomes
            // empty; then the pending-order dialog opens, otherwise SuchAsall is shown for the
            // current cart.
            if (ObjectEx.ToObject<bool>(label44.Tag))//挂单
            {
                if (Global.Setting.Salesclerk.Permission != null)
                {
                    JObject p = Selvania.Common.Global.Setting.Salesclerk.Permission;
                    // The check blocks only when front-desk permissions are active and the
                    // anti-settlement permission is missing; with no permission object the dialog
                    // opens.
                    if (p.GetValue<bool>("FrontManage.isActivate") && !p.GetValue<bool>("FrontManage.antiSettlement_catering"))
                    {
                        TextPrompt.Show("", 1000);
                        return;
                    }
                }
                MelveLor.cashier.Single win = new MelveLor.cashier.Single(true);
                // Single_GetOrderFun receives the order picked in the dialog.
                win.GetOrderFun += new cashier.GetOrderFun(Single_GetOrderFun);
                PublicResources.MainGrid.Children.Add(win);

            }
            else
            {
                SuchAsall win = new SuchAsall(carlist);
                PublicResources.MainGrid.Children.Add(win);
            }
        }
        #endregion

        #region 厨打叫起
        private void Grid_MouseDown_6(object sender, MouseButtonEventArgs e)
        {
            // Collects cart items whose sv_is_rouse is 1 and builds a quoted, comma-separated id
            // list, e.g. ids 7 and 9 give '7','9', with the trailing comma trimmed where it is
            // used.
            List<PItem> listPitem = new List<PItem>();
            string ids = "";
            for (int j = 0; j < carlist.contentList.Children.Count; j++)
            {
                if (carlist.contentList.Children[j] is PItem)
                {
                    PItem pitem = carlist.contentList.Children[j] as PItem;
                    if (pitem.entity.orderProduct.sv_is_rouse == 1)
                    {
                        listPitem.Add(pitem);
                        ids += "'" + pitem.entity.orderProduct.sv_without_product_id + "',";
                    }
                }
            }
            // With no such items there is nothing to update or print.
            if (string.IsNullOrEmpty(ids))
            {
                TextPrompt.Show("", 1000);
                return;
            }
            Loading loading = new Loading();
            loading.Show();

            ThreadHelper.CreateThread(() =>
            {
                // sv_is_rouse 2 is written for all collected lines in a single update.
                var cr = _orderBll.UpdateTableRowByRowName("without_product", "sv_is_rouse=" + 2,
                    " sv_without_product_id  in  (" + ids.TrimEnd(',') + ")", null);

                DispatcherHelper.Invoke(() =>
                {
                    if (loading.IsCancel) return;
                    loading.Close();
                    if (cr.succeed)
                    {
                        var td = new List<string>();
                        PrintEn pe = new PrintEn();
                        //设置操作员

                        pe.salesclerk = Global.Setting.Salesclerk.SalesclerkName == null ? Global.Setting.UserInfo.sv_code_Name : Global.Setting.Salesclerk.SalesclerkName;

                        foreach (var item in listPitem)
                        {
                            // Local items are set to 2 and redrawn only after the update
                            // succeeded, so the markers match the stored state.
                            item.entity.orderProduct.sv_is_rouse = 2;
                            item.Redraw();
                            pe.title = "厨打分单";
                            pe.orderTime = item.entity.orderProduct.order_datetime.ToString("yyyy-MM-dd HH:mm:ss");
                            pe.oddNmbers = item.entity.orderProduct.wt_nober;
                            pe.tableNumber = item.entity.orderProduct.sv_catering_grade;
                            pe.amount = "1";
                            string vv = string.Empty;
                            // Each slip row reads count, name with bracketed tastes, ¥total and
                            // product id, e.g. 2,Soup[Mild],¥18,105.
                            vv = vv + item.entity.orderProduct.product_num + ",";
                            string tempProductName = string.Empty;
                            tempProductName = tempProductName + item.entity.orderProduct.product_name;
                            if (item.entity.orderProduct.sv_is_rouse == 1) tempProductName += "[等叫]";
                            //口味
                            foreach (OrderProductTasteModel otm in item.entity.orderProduct.ProductTasteList)
                            {
                                tempProductName += "[" + otm.sv_taste_data_name + "]";
                            }
                            vv = vv + tempProductName + ",";
                            vv = vv + "¥" + item.entity.orderProduct.product_total + ",";
                            vv = vv + item.entity.orderProduct.product_id;
                            td.Add(vv);
                        }
                        // The per-item title and amount are overwritten here: one total slip goes
                        // out with amount equal to the number of rows, printed on a further
                        // background thread.
                        pe.TabList = td;
                        pe.amount = td.Count.ToString();
                        pe.title = "叫起总单";
                        ThreadHelper.CreateThread(() =>
                        {
                            pe.PrintInfo("KitchenPlaySingle2");
                        });
                        return;
                    }
                    TextPrompt.Show("", 1000);
                });
            });
        }
        #endregion

        #region 搜索二维码
        private void textBox_KeyDown(object sender, KeyEventArgs e)
        {
            switch (e.Key)
            {
                case Key.Return:
                    {
                        Search();
                        return;
                    }
            }
        }
        #endregion

        /// <summary>
        /// 搜索
        /// </summary>
        private void Search()
        {
            // A new search starts again from page 1 with both category filters reset to -1 before
            // the page reloads.
            pageIndex = 1;// 从第一页重新查找
            // 搜索的时候类型恢复默认
            categoryIdOfFirst = categoryIdOfSecond = -1;
            AsynLoadPage();


        }

        private void OperateCount(int Count)
        {

            // Only the difference from the current quantity is sent: 5 to 3 sends type 0 with 2, 3
            // to 5 sends type 1 with 2, and an equal count sends nothing.
            int NewCount = Convert.ToInt32(p.entity.orderProduct.product_num);
            int operateCount = 0;
            int operateType = 0;
            if (NewCount == Count)
            {
                return;
            }
            if (NewCount > Count)
            {
                operateType = 0;
                operateCount = Convert.ToInt32(p.entity.orderProduct.product_num) - Count;
            }
            else
            {
                operateType = 1;
                operateCount = Count - Convert.ToInt32(p.entity.orderProduct.product_num);

            }
            var productId = p.entity.orderProduct.sv_without_product_id;

            ThreadHelper.CreateThread(delegate
            {
                var rs1 = _orderBll.OperateWithOrderFoodNumber(null, productId, operateCount, operateType);

                // On failure nothing changes and no message appears; on success the total becomes
                // unit price times Count, e.g. 12 × 3 = 36, and the item is redrawn.
                if (!rs1.succeed) return;
                DispatcherHelper.Invoke(() =>
                {
                    p.entity.orderProduct.product_total = p.entity.orderProduct.product_unitprice * Count;
                    p.entity.orderProduct.product_num = Count;
                    p.Redraw();

                });

            });
        }
        /// <summary>
        /// 验证输入的内容
        /// </summary>
        /// <param name="val"></param>
        /// <returns></returns>
        private ResultInfo<bool> VerifyKey(decimal val)
        {
            ResultInfo<bool> resultInfo = new ResultInfo<bool>();
            // The value must be a whole number above zero: the cast drops the fraction, so 2.5
            // becomes 2, no longer equals 2.5 and is rejected, as are 0 and negatives.
            int vall = (Int32)val;
            if (vall <= 0 || vall != val)
            {
                resultInfo.Msg = "请输入正整数";
                return resultInfo;
            }
            // Then PublicResources.CanAddProduct decides for the selected item's product, and its
            // message is passed through when it refuses.
            var resultInfo2 = PublicResources.CanAddProduct(p.entity.orderProduct.product_id, 0);
            if (!resultInfo2.IsSucc)
            {
                resultInfo.Msg = resultInfo2.Msg;
                return resultInfo;
            }
            resultInfo.IsSucc = true;
            return resultInfo;
        }
    }
}
