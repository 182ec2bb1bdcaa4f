/*
 * Rebuilds the shopping cart from the order record held in the withOutList field, and fits it to
 * the control's layout. The cart is cleared first. Each product line in the record's prlist is
 * then changed in place: its discount and quantity are normalised, and its packing, charging,
 * spec, taste and combination add-ons are rebuilt from their JSON fields into a fresh
 * ProductTasteList and a set of money totals. Each line is wrapped in a DishesItemEntity, turned
 * into a PItem row and added to carlist with its event handlers attached. After the loop, the
 * secondary window is refreshed if one is open, and dinner mode gets its own layout.
 */
using BarcodeLib;
using Selvania.Common;
using Selvania.IBLL;
using Selvania.Model;
using Selvania.Model.Constants;
using MelveLor.Common;
using MelveLor.Counter.Selvania_Pop;
using MelveLor.Counter.LoginPage;
using MelveLor.Counter.Main_Master;
using MelveLor.Counter.THClient;
using MelveLor.Encode;
using MahApps.Metro.Controls;
using Model.Product;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System;
using System.Collections.Generic;
using System.Timers;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Interop;
using Application = System.Windows.Application;

namespace MelveLor.Counter
{
    /// <summary>
    /// CounterMain.xaml 的交互逻辑
    /// </summary>
    public partial class CounterMain
         : UserControl
    {
        ///  <summary>
        /// 退单的数据 无菜单
        /// </summary>
        private void LoadWithOutList()
        {
            var list = withOutList.prlist;
            // The cart is cleared even when the record holds no products, so an empty or null
            // prlist leaves an empty cart.
            clearShoppingCart();
            if (list != null && list.Count > 0)
            {
                DishesItemEntity wuEn = null;
                foreach (var v in list)
                {
                    wuEn = new DishesItemEntity();
                    // A positive discount is scaled down by a factor of ten, and zero or a
                    // negative value becomes 1. The current discount and the original discount
                    // both get the same result.
                    v.product_discount = v.product_orig_discount = (v.product_discount > 0 ? (v.product_discount / 10) : 1);
                    if (v.sv_pricing_method == EnumPricingMethod.WeightBySetting)
                    {
                        // For items priced by weight, the weight becomes the quantity, so every
                        // later total that is multiplied by product_num uses the weight.
                        v.product_num = v.sv_p_weight;
                    }
                    v.order_datetime = Convert.ToDateTime(withOutList.wt_datetime);
                    if (v.ProductTasteList == null) v.ProductTasteList = new List<OrderProductTasteModel>();
                    // The list is emptied before it is rebuilt, so entries the object already
                    // carried are not doubled when it is loaded again.
                    v.ProductTasteList.Clear();
                    if (v.sv_is_packing)
                    {
                        // Packing sets these totals with a plain assignment rather than adding to
                        // them, so the add-ons below build on top of the packing charge. For
                        // example, a packing unit price of 2 with quantity 3 gives a total of 6
                        // and a single amount of 2.
                        v.sv_taste_total_money = v.sv_packing_unitprice * Convert.ToDecimal(v.product_num);
                        v.sv_taste_single_money = v.sv_packing_unitprice;
                        v.ProductPackTotalMoney = v.sv_packing_unitprice * Convert.ToDecimal(v.product_num);

                        v.ProductTasteList.Add(new OrderProductTasteModel()
                        {
                            product_id = v.product_id,
                            sv_taste_price = (double)v.sv_packing_unitprice,
                            sv_taste_id = 0,
                            sv_taste_data_name = "打包",
                            sv_taste_data_type = (int)EnumBigTasteType.Pack,
                        });
                    }

                    CashierTasteInfoQueryModel chargingflavourSpe = new CashierTasteInfoQueryModel();
                    // A null or empty charging JSON yields no charging or spec entries at all.
                    List<CateringChargingModel> charglist = string.IsNullOrEmpty(v.CateringChargingJson?.ToString()) ? null : JsonConvert.DeserializeObject<List<CateringChargingModel>>(v.CateringChargingJson.ToString());
                    List<CashierTasteInfoModel> list1 = new List<CashierTasteInfoModel>();
                    List<CashierTasteInfoModel> list2 = new List<CashierTasteInfoModel>();
                    if (charglist != null)
                    {
                        list1.Clear();
                        foreach (CateringChargingModel item in charglist)
                        {
                            // Only entries of the Charging type go to the charging list. Every
                            // other type is treated as a spec.
                            if (item.sv_charging_type == EnumChargingAddType.Charging)
                            {
                                list1.Add(new CashierTasteInfoModel() { Id = item.sv_taste_id, Name = item.sv_charging_name, Price = (decimal)item.sv_taste_price });

                                // Each add-on adds its price times the quantity to the totals, and
                                // its bare price to the per-unit amounts. For example, a price of
                                // 3 with quantity 2 adds 6 to both totals and 3 to the single and
                                // per-unit taste prices.
                                v.ProductChargingTotalMoney += (decimal)item.sv_taste_price * (decimal)v.product_num;
                                v.sv_taste_total_money += (decimal)item.sv_taste_price * (decimal)v.product_num;
                                v.sv_taste_single_money += (decimal)item.sv_taste_price;
                                v.sv_product_tasteprice += (decimal)item.sv_taste_price;

                                v.ProductTasteList.Add(new OrderProductTasteModel()
                                {
                                    product_id = v.product_id,
                                    sv_taste_price = (double)item.sv_taste_price,
                                    sv_taste_id = item.sv_taste_id,
                                    sv_taste_data_name = item.sv_charging_name,
                                    sv_taste_data_type = (int)EnumBigTasteType.Charging,
                                });
                            }
                            else
                            {
                                // Specs use the same arithmetic as charging items, but they are
                                // counted in ProductSpecTotalMoney and tagged as the Spe type.
                                list2.Add(new CashierTasteInfoModel() { Id = item.sv_taste_id, Name = item.sv_charging_name, Price = (decimal)item.sv_taste_price });

                                v.ProductSpecTotalMoney += (decimal)item.sv_taste_price * (decimal)v.product_num;
                                v.sv_taste_total_money += (decimal)item.sv_taste_price * (decimal)v.product_num;
                                v.sv_taste_single_money += (decimal)item.sv_taste_price;
                                v.sv_product_tasteprice += (decimal)item.sv_taste_price;

                                v.ProductTasteList.Add(new OrderProductTasteModel()
                                {
                                    product_id = v.product_id,
                                    sv_taste_price = (double)item.sv_taste_price,
                                    sv_taste_id = item.sv_taste_id,
                                    sv_taste_data_name = item.sv_charging_name,
                                    sv_taste_data_type = (int)EnumBigTasteType.Spe,
                                });
                            }
                        }
                    }

                    chargingflavourSpe.ChargingList = list1;
                    chargingflavourSpe.SpecList = list2;

                    List<CashierTasteInfoModel> listTaste = new List<CashierTasteInfoModel>();
                    // Tastes come from a separate JSON field. They add to the taste total, and are
                    // tagged as the Taste type in ProductTasteList.
                    List<CateringTasteModel> tasteList = string.IsNullOrEmpty(v.ProductTasteJson?.ToString()) ? null : JsonConvert.DeserializeObject<List<CateringTasteModel>>(v.ProductTasteJson.ToString());
                    if (tasteList != null)
                    {
                        listTaste.Clear();
                        foreach (CateringTasteModel items in tasteList)
                        {
                            listTaste.Add(new CashierTasteInfoModel() { Id = items.sv_taste_id, Name = items.sv_taste_name, Price = (decimal)items.sv_taste_price });

                            v.ProductTasteTotalMoney += (decimal)items.sv_taste_price * (decimal)v.product_num;
                            v.sv_taste_total_money += (decimal)items.sv_taste_price * (decimal)v.product_num;
                            v.sv_taste_single_money += (decimal)items.sv_taste_price;
                            v.sv_product_tasteprice += (decimal)items.sv_taste_price;

                            v.ProductTasteList.Add(new OrderProductTasteModel()
                            {
                                product_id = v.product_id,
                                sv_taste_price = (double)items.sv_taste_price,
                                sv_taste_id = items.sv_taste_id,
                                sv_taste_data_name = items.sv_taste_name,
                                sv_taste_data_type = (int)EnumBigTasteType.Taste,
                            });
                        }
                    }
                    chargingflavourSpe.TasteList = listTaste;

                    wuEn.cashierTasteInfoQueryModel = chargingflavourSpe;

                    List<sv_combination_barcode> blist = new List<sv_combination_barcode>();
                    // A combination field that is null, empty or the literal empty array is never
                    // parsed, so blist stays empty.
                    if (v.combination_new != null && !string.IsNullOrEmpty(v.combination_new.ToString()) && v.combination_new.ToString() != "[]")
                    {
                        blist = JsonConvert.DeserializeObject<List<sv_combination_barcode>>(v.combination_new.ToString());
                    }
                    if (blist != null && blist.Count > 0)
                    {
                        foreach (var item_b in blist)
                        {
                            // A combination component's add_price counts per unit and is
                            // multiplied by the quantity. It is not added to sv_taste_single_money
                            // and gets no ProductTasteList entry. For example, an add_price of 5
                            // with quantity 2 adds 10 to the totals and 5 to the per-unit taste
                            // price.
                            v.ProductTasteTotalMoney += item_b.add_price * (decimal)v.product_num;
                            v.sv_taste_total_money += item_b.add_price * (decimal)v.product_num;
                            v.sv_product_tasteprice += item_b.add_price;
                            // Component tastes count only for components with a positive
                            // product_id and a non-empty taste list.
                            if (item_b != null && item_b.product_id > 0 && item_b.listTaste != null && item_b.listTaste.Count > 0)
                            {
                                foreach (var taste_b in item_b.listTaste)
                                {
                                    // A component taste is multiplied by both the component's
                                    // count and the line quantity. For example, a price of 1 with
                                    // a product_number of 2 and a quantity of 3 adds 6.
                                    v.ProductTasteTotalMoney += taste_b.Price * (decimal)item_b.product_number * (decimal)v.product_num;
                                    v.sv_taste_total_money += taste_b.Price * (decimal)item_b.product_number * (decimal)v.product_num;
                                    v.sv_product_tasteprice += taste_b.Price * (decimal)item_b.product_number;
                                }
                            }
                        }
                    }
                    // The product is attached only after all its totals are final, so the row is
                    // built from the finished figures.
                    wuEn.orderProduct = v;
                    var p_item = PItem.GetPItem(wuEn, false);
                    // The row is told which panel holds it and is hooked to this control's
                    // handlers before it is added to carlist.
                    p_item.panel = this.carlist.contentList;
                    p_item.CountChange += carlist_ChildrenCountChange_1;
                    p_item.showHome += ShowHome;
                    carlist.Add(p_item);
                }

            }
            // The secondary window is refreshed once, after every row has been added, so it shows
            // the whole rebuilt cart.
            if (PublicResources.Windows2 != null)
            {
                PublicResources.Windows2.shuaxing(this);
            }
            // In dinner mode, the orderOperation margin is reset to zero and orderDishes is
            // cleared.
            if (Global.Setting.IsDinner)
            {
                orderOperation.Margin = new System.Windows.Thickness(0, 0, 0, 0);
                orderDishes = false;
            }
        }

    }
}
