/*
 * Turns member recharge records, takeout orders, settled orders and pending (unsettled) orders
 * into the receipt and label data objects that the print templates consume. Each public extension
 * method fills a fresh data object. The order and pending-order paths share NewData for the shop
 * header and cashier, ToGoodsList for item rows with taste-suffixed names, and ToLabels for one
 * label per item plus a copy count. Totals such as item count and original price are summed from
 * the finished GoodsList, so they must be computed after that list is assigned. Shop name and
 * cashier fallbacks are read from Global.Setting.
 */
using Newtonsoft.Json;
using Selvania.Model;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Selvania.Common
{
    /// <summary>
    /// 充值记录, 外卖订单 → 打印模板数据
    /// </summary>
    public static class PrintTemplateDataEx
    {
        /// <summary>
        /// 会员充值记录 → 充值小票数据
        /// </summary>
        public static MemberTemplateData ToMemberTemplateData(this sv_memberrechargerecord record, MemberRegisterModel member)
        {
            // An unset record date (default DateTime) is replaced by the current time, so the
            // receipt always shows a time.
            var data = new MemberTemplateData
            {
                ShopName = Global.Setting.UserInfo?.sv_us_name,
                DealType = "充值",
                Amount = record.sv_mrr_money,
                AmountOfGive = record.sv_mrr_present,
                AmountOfBefore = record.sv_mrr_amountbefore,
                AmountOfAfter = record.sv_mrr_amountafter,
                PaymentMethod = record.sv_mrr_payment,
                OperateTime = record.sv_mrr_date == default(DateTime) ? DateTime.Now : record.sv_mrr_date,
                Note = record.sv_mrr_desc,
            };
            // A zero after-balance is derived from the other amounts. For example, before 50,
            // amount 100 and gift 20 give 170.
            if (data.AmountOfAfter == decimal.Zero)
                data.AmountOfAfter = data.AmountOfBefore + data.Amount + data.AmountOfGive;
            // The member is optional; without it, the name, level and card number stay unset and
            // their receipt lines are skipped.
            if (member != null)
            {
                data.Name = member.sv_mr_name;
                data.LevelName = member.sv_ml_name;
                data.CardNo = member.sv_mr_cardno;
            }
            return data;
        }

        /// <summary>
        /// 外卖订单 → 小票数据
        /// </summary>
        public static PrinterTemplateData ToPrinterTemplateData(this TakeOutFoodOrderInfoAPIModel order)
        {
            // The shop header comes from the logged-in user, and both order time and settle time
            // are set to now rather than read from the order.
            var data = NewData(Global.Setting.UserInfo);
            data.Title = "外卖单";
            data.OrderTime = DateTime.Now;
            data.SettleTime = DateTime.Now;
            var products = new List<MeiTuanOrderProductModel>();
            // The detail field holds a JSON array of product lines. An empty detail, or a null
            // deserialization result, leaves an empty list, but malformed JSON is not caught here
            // and the exception propagates.
            if (!string.IsNullOrEmpty(order.detail))
                products = JsonConvert.DeserializeObject<List<MeiTuanOrderProductModel>>(order.detail) ?? products;
            // A food property is appended in brackets, so "Latte" with "Large" becomes
            // "Latte[Large]". The line total is price × quantity, for example 12 × 2 = 24.
            data.GoodsList = products.Select(q => new GoodsInfo
            {
                Name = string.IsNullOrEmpty(q.food_property) ? q.food_name : q.food_name + "[" + q.food_property + "]",
                Count = q.quantity,
                UnitPrice = q.price,
                TotalPrice = q.price * q.quantity,
            }).ToList();
            // Both sums are taken from the list just built, so they match the printed rows.
            data.GoodsTatolCount = data.GoodsList.Sum(q => q.Count);
            data.OriginalPrice = data.GoodsList.Sum(q => q.TotalPrice);
            // The amount paid equals the goods total; no discount or delivery fee is applied on
            // this path.
            data.PaidIn = data.OriginalPrice;
            // This counts lines, not quantities. Two lines with quantities 3 and 1 give "合计：2份".
            data.NumberOfDishes = "合计：" + data.GoodsList.Count + "份";
            return data;
        }

        #region 内部

        /// <summary>
        /// When user is null, the header fields become null through ?. and their Pair lines are
        /// skipped.
        /// </summary>
        internal static PrinterTemplateData NewData(sv_userinfo user)
        {
            return new PrinterTemplateData
            {
                ShopName = user?.sv_us_name,
                Phone = user?.sv_us_phone,
                Address = user?.sv_us_address,
                Cashier = Cashier(user),
            };
        }

        /// <summary>
        /// The current salesclerk's name wins; otherwise the user's sv_code_Name is used; the
        /// result is null when neither exists.
        /// </summary>
        internal static string Cashier(sv_userinfo user)
        {
            return Global.Setting.Salesclerk?.SalesclerkName ?? user?.sv_code_Name;
        }

        /// <summary>
        /// 商品名称, 附带口味
        /// </summary>
        internal static string ProductName(order_product product)
        {
            // For example, product "Tea" with tastes "Less sugar" and "Ice" becomes "Tea[Less
            // sugar,Ice]"; a product with no usable tastes keeps its plain name.
            var tastes = TasteNames(product);
            return tastes.Count == 0 ? product.product_name : product.product_name + "[" + string.Join(",", tastes) + "]";
        }

        /// <summary>
        /// A null taste list counts as empty, and null entries or blank names are dropped; the
        /// remaining names keep their original order.
        /// </summary>
        internal static List<string> TasteNames(order_product product)
        {
            return (product.ProductTasteList ?? new List<OrderProductTasteModel>())
                .Where(q => q != null && !string.IsNullOrEmpty(q.sv_taste_data_name))
                .Select(q => q.sv_taste_data_name).ToList();
        }

        /// <summary>
        /// A null product list yields an empty list and null items are skipped. TotalPrice is taken
        /// from product_total, not recomputed from price × quantity.
        /// </summary>
        internal static List<GoodsInfo> ToGoodsList(List<order_product> products)
        {
            return (products ?? new List<order_product>()).Where(q => q != null).Select(q => new GoodsInfo
            {
                Name = ProductName(q),
                Count = (decimal)q.product_num,
                UnitPrice = q.product_unitprice,
                TotalPrice = q.product_total,
            }).ToList();
        }

        internal static List<KeyValuePair<LabelTemplateData, int>> ToLabels(List<order_product> products, sv_userinfo user, string serialNo, string orderNo, string tableNo, DateTime orderTime)
        {
            // Nulls are removed first, so the "n/total" numbering and the count reflect only real
            // products.
            var list = (products ?? new List<order_product>()).Where(q => q != null).ToList();
            var result = new List<KeyValuePair<LabelTemplateData, int>>();
            for (int i = 0; i < list.Count; i++)
            {
                var product = list[i];
                // NumberOfDishes is the 1-based position over the total, so the third of five
                // products prints "3/5". The member price is filled with the normal unit price,
                // and the production date is always now.
                var data = new LabelTemplateData
                {
                    ShopName = user?.sv_us_name,
                    NumberOfDishes = (i + 1) + "/" + list.Count,
                    Title = product.product_name,
                    Taste = TasteNames(product),
                    UnitPrice = product.product_unitprice,
                    UnitPriceOfMember = product.product_unitprice,
                    TotalPrice = product.product_total,
                    SerialNo = serialNo,
                    OrderNo = orderNo,
                    TableNo = tableNo,
                    Phone = user?.sv_us_phone,
                    OrderTime = orderTime,
                    Address = user?.sv_us_address,
                    ProductionDate = DateTime.Now,
                    Barcode = product.product_nober,
                };
                // The copy count is the quantity rounded up, with a floor of 1: 2.3 gives 3, 0.5
                // gives 1, and 0 gives 1.
                result.Add(new KeyValuePair<LabelTemplateData, int>(data, Math.Max(1, (int)Math.Ceiling(product.product_num))));
            }
            return result;
        }

        #endregion
    }

    /// <summary>
    /// 订单 → 打印模板数据
    /// </summary>
    public static class order_list_ex
    {
        /// <summary>
        /// 订单 → 小票数据
        /// </summary>
        public static PrinterTemplateData ToPrinterTemplateData(this order_list order, sv_userinfo user, MemberRegisterModel member = null)
        {
            // Header fields come from the given user; the cashier may be overridden below.
            var data = PrintTemplateDataEx.NewData(user);
            data.Title = "结账单";
            data.TableNo = order.sv_catering_grade;
            // The running order id is preferred; when it is empty, the daily serial number is
            // shown instead.
            data.OrderNo = string.IsNullOrEmpty(order.order_running_id) ? order.everyday_serialnumber : order.order_running_id;
            data.OrderTime = order.order_datetime == default(DateTime) ? DateTime.Now : order.order_datetime;
            data.SettleTime = DateTime.Now;
            // The operator recorded on the order takes precedence over the current salesclerk or
            // user.
            data.Cashier = string.IsNullOrEmpty(order.order_operator) ? PrintTemplateDataEx.Cashier(user) : order.order_operator;
            data.PersonNum = order.sv_person_num;
            data.GoodsList = PrintTemplateDataEx.ToGoodsList(order.prlist);
            data.GoodsTatolCount = data.GoodsList.Sum(q => q.Count);
            data.OriginalPrice = data.GoodsList.Sum(q => q.TotalPrice);
            // When the goods sum is zero (for example, no product list), the original price falls
            // back to the receivable, which makes the discount zero.
            data.PaidIn = order.order_receivable;
            if (data.OriginalPrice == decimal.Zero) data.OriginalPrice = data.PaidIn;
            // The discount is what was charged beyond the receivable, floored at zero. For
            // example, 100 + 5 freight − 90 receivable gives 15.
            data.Coupon = Math.Max(decimal.Zero, data.OriginalPrice + order.shipping_fee - data.PaidIn);
            data.PaymentMethod = order.order_payment;
            // The second payment method is appended only when it has a positive amount and a name,
            // e.g. "现金/微信".
            if (order.order_money2 > decimal.Zero && !string.IsNullOrEmpty(order.order_payment2))
                data.PaymentMethod += "/" + order.order_payment2;
            data.Change = order.order_change;
            data.Integral = order.order_integral;
            data.Note = order.sv_remarks;
            data.Freight = order.shipping_fee;
            if (member != null)
            {
                data.MemberName = member.sv_mr_name;
                data.MemberCardNo = member.sv_mr_cardno;
                data.PhoneOfMember = member.sv_mr_mobile;
                data.AddressOfMember = member.sv_mr_address;
                // Each payment leg paid by stored-value card adds its amount, so a split order can
                // contribute both legs.
                if ("储值卡".Equals(order.order_payment)) data.MemberConsumption += order.order_money;
                if ("储值卡".Equals(order.order_payment2)) data.MemberConsumption += order.order_money2;
            }
            // Delivery recipient details, when a name or address is present, overwrite the
            // member's name, phone and address; the member card number is kept.
            if (!string.IsNullOrEmpty(order.recipient_name) || !string.IsNullOrEmpty(order.recipient_address))
            {
                data.MemberName = order.recipient_name;
                data.PhoneOfMember = order.recipient_phone;
                data.AddressOfMember = order.recipient_address;
            }
            data.NumberOfDishes = "合计：" + data.GoodsList.Count + "份";
            return data;
        }

        /// <summary>
        /// 订单 → 标签数据, 值为该商品的标签张数
        /// </summary>
        public static List<KeyValuePair<LabelTemplateData, int>> ToLabelTemplateData(this order_list order, sv_userinfo user)
        {
            // The daily serial becomes the label's serial number, and the order number uses the
            // same running-id fallback as the receipt.
            return PrintTemplateDataEx.ToLabels(order.prlist, user, order.everyday_serialnumber,
                string.IsNullOrEmpty(order.order_running_id) ? order.everyday_serialnumber : order.order_running_id,
                order.sv_catering_grade, order.order_datetime == default(DateTime) ? DateTime.Now : order.order_datetime);
        }
    }

    /// <summary>
    /// 挂单 (点餐未结账) → 打印模板数据
    /// </summary>
    public static class without_list_ex
    {
        /// <summary>
        /// 挂单 → 小票数据 (宾客单, 厨打总单)
        /// </summary>
        public static PrinterTemplateData ToPrinterTemplateData(this without_list order, sv_userinfo user)
        {
            var data = PrintTemplateDataEx.NewData(user);
            data.Title = "宾客单";
            // The catering grade is preferred as the table label; when it is empty, the table name
            // is used.
            data.TableNo = string.IsNullOrEmpty(order.sv_catering_grade) ? order.sv_table_name : order.sv_catering_grade;
            data.OrderNo = order.wt_nober;
            data.OrderTime = order.wt_datetime == default(DateTime) ? DateTime.Now : order.wt_datetime;
            // Unlike the settled order, the cashier is only replaced when an operator is recorded.
            if (!string.IsNullOrEmpty(order.wt_operator)) data.Cashier = order.wt_operator;
            data.PersonNum = order.sv_person_num;
            data.GoodsList = PrintTemplateDataEx.ToGoodsList(order.prlist);
            data.GoodsTatolCount = data.GoodsList.Sum(q => q.Count);
            data.OriginalPrice = data.GoodsList.Sum(q => q.TotalPrice);
            // A non-positive receivable falls back to the goods total, which makes the discount on
            // the next line zero.
            data.PaidIn = order.sv_order_receivable > decimal.Zero ? order.sv_order_receivable : data.OriginalPrice;
            data.Coupon = Math.Max(decimal.Zero, data.OriginalPrice - data.PaidIn);
            data.Note = order.sv_remark;
            // An empty receipt name becomes null; Pair skips the line in either case.
            data.MemberName = string.IsNullOrEmpty(order.sv_receipt_name) ? null : order.sv_receipt_name;
            data.PhoneOfMember = order.sv_receipt_phone;
            data.AddressOfMember = order.sv_receipt_address;
            data.NumberOfDishes = "合计：" + data.GoodsList.Count + "份";
            return data;
        }

        /// <summary>
        /// 挂单 → 标签数据, 值为该商品的标签张数
        /// </summary>
        public static List<KeyValuePair<LabelTemplateData, int>> ToLabelTemplateData(this without_list order, sv_userinfo user)
        {
            // The pending-order number serves as both the serial number and the order number on
            // every label.
            return PrintTemplateDataEx.ToLabels(order.prlist, user, order.wt_nober, order.wt_nober,
                string.IsNullOrEmpty(order.sv_catering_grade) ? order.sv_table_name : order.sv_catering_grade,
                order.wt_datetime == default(DateTime) ? DateTime.Now : order.wt_datetime);
        }
    }
}
