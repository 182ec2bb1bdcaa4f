/*
 * Builds sales report data by fetching a page from the data layer and then filling in display
 * fields on its rows. For normal results it resolves member and consumer shop names from user-info
 * records and blanks out missing remarks. When OrderList is empty and isexport is 1, it works on
 * ReportExportList instead. That path also derives a discount label, a combined payment text, the
 * walk-in customer name and the operator name from the shop's clerk list. Category analysis and
 * Excel export are handed straight to the data layer.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Selvania.IBLL;
using Selvania.IDAL;
using Selvania.DAL;
using Selvania.Model;
using static Selvania.Common.Global;
using Selvania.Common;

namespace Selvania.BLL
{
    public class IntelligentBLL : IintelligentBLL
    {
        /// <summary>
        /// The data-layer objects are created here in the field initialisers rather than injected,
        /// so each IntelligentBLL instance builds its own set.
        /// </summary>
        private IintelligentDAL dal = new IntelligentDAL();
        private IMemberRegisterDAL medal = new MemberRegisterDAL();
        private IUserInfoDAL udal = new UserInfoDAL();
        private ISalesclerkDAL _iSalesclerkDAL = new SalesclerkDAL();
        public List<ProductCategoryAnalysisModel> GetProductCategoryAnalysis(int day, string date_start, string date_end, string categoryids, string operate, bool RemoveZero = false)
        {
            var Model = dal.GetProductCategoryAnalysis(day, date_start, date_end, categoryids, operate);
            return Model;
        }
        /// <summary>
        /// Paged sales query forwarded unchanged. The defaults are page 1 with 6 rows and blank
        /// filter strings.
        /// </summary>
        public IntelligentSalesModel GetIntelligentSalesList(string id,int type, string key, string beginDate, string endDate, string liushui = "", string payname = "", string storeid = "", string seller = "", string product = "", int page = 1, int pagesize = 6, string memberId = "") 
        {
            return dal.GetIntelligentSalesList(id,type,key, beginDate, endDate,  liushui,  payname,  storeid,  seller,  product,  page,  pagesize, memberId);
        }
        /// <summary>
        /// Rows are enriched after the fetch. If OrderList has rows, those are processed;
        /// otherwise, when isexport is 1, the ReportExportList rows are. The defaults here are 10
        /// rows per page, orderSource -1 and no anti-settlement filter.
        /// </summary>
        public IntelligentSalesModel GetIntelligentSalesList(string type, string payname, string day, string seachMemberStr, string liushui, string date, string date2, string storeid, string seller = "", string product = "", int page = 1, int pagesize = 10, string memberId = "",int isexport=0,int orderSource=-1,bool isAntiSettlement=false)
        {
            var model = dal.GetIntelligentSalesList(type, payname, day, seachMemberStr, liushui, date, date2, storeid, seller , product , page , pagesize , memberId, isexport, orderSource, isAntiSettlement);
            if (model != null && model.OrderList != null && model.OrderList.Count > 0)
            {
                // Distinct non-null member ids are joined with ',' between them; for example, ids
                // 7, 9 and 7 give 7','9. This string, and the user_id string below, are looked up
                // as shop records to resolve names.
                var memberstr = string.Join("','", model.OrderList.Where(x => x.memberuserid != null).Select(x => x.memberuserid).Distinct().ToArray());
                var memberShops = udal.getGetMoveUserShoplist(memberstr);
                var str = string.Join("','", model.OrderList.Select(x => x.user_id).Distinct().ToArray());
                var consumeShops = udal.getGetMoveUserShoplist(str);
                foreach (var item in model.OrderList)
                {
                    if (memberShops != null&&memberShops.Count>0)
                    {
                        // FirstOrDefault yields null when a member id has no matching shop, and
                        // the name is then left blank; a name is only looked up when the order
                        // carries a member id, otherwise it is blank.
                        item.memberuserName = !string.IsNullOrWhiteSpace(item.memberuserid) ? (memberShops.FirstOrDefault(m => m.user_id == item.memberuserid)?.sv_us_name ?? "") : "";
                    }
                    // The consumer name is set only when a shop record matches the row's user_id;
                    // otherwise consumeusername keeps the value the data layer gave.
                    if (consumeShops != null)
                    {
                        var consumeUser = consumeShops.FirstOrDefault(c => c.user_id == item.user_id);
                        if (consumeUser != null)
                        {
                            item.consumeusername = consumeUser.sv_us_name;
                        }
                    }
                    // Null or empty remarks are normalised to an empty string.
                    if (string.IsNullOrEmpty(item.sv_remarks))
                        item.sv_remarks = "";
                }
            }
            else if (isexport==1)
            {
                var memberstr = string.Join("','", model.ReportExportList.Where(x => x.memberuserid != null).Select(x => x.memberuserid).Distinct().ToArray());
                var memberShops = new List<sv_usershop>();
                var consumeShops = new List<sv_usershop>();
                // Unlike the non-export path, each lookup is skipped when no ids were collected,
                // which leaves an empty list in its place.
                if (!string.IsNullOrWhiteSpace(memberstr))
                {
                    memberShops = udal.getGetMoveUserShoplist(memberstr);
                }
                var str = string.Join("','", model.ReportExportList.Select(x => x.user_id).Distinct().ToArray());
                if (!string.IsNullOrWhiteSpace(str))
                {
                    consumeShops = udal.getGetMoveUserShoplist(str);
                }
                // The shop's clerks, for the operator names further down; -1 for page index and
                // size asks for them without paging.
                var salesclerkList = _iSalesclerkDAL.GetSalesclerkPageList(Setting.UserInfo.user_id, -1, -1);
                foreach (var item in model.ReportExportList)
                {
                    // The label starts as no discount and keeps that value for rows whose
                    // user_cardno is "0"; those rows are named 散客 further down.
                    string discountType = "无折扣";
                    if (item.user_cardno != "0")
                    {
                        var memberCardNo = item.user_cardno;
                        var unitDiscount = item.product_discount;           //单品折扣（1为无折扣）
                        var productDiscount = item.order_discount;          //折扣折扣(1为无折扣)
                        var memberPrice = item.sv_p_memberprice;            //会员价(0为无）
                        // Dividing by 10 puts the product's minimum discount on the same scale as
                        // the other discounts, where 1 means none; for example, 8 becomes 0.8.
                        var minDiscount = item.sv_p_mindiscount / 10M;      //商品最低折扣（1为无折扣）
                        var unitDiscount2 = item.product_orig_discount;     //产品的会员折
                        var unitDiscount3 = item.product_discount;          //产品显示折扣
                        var productPrice = item.product_price;              //产品销售价
                        // The member-discounted price is the member discount times the sale price,
                        // rounded to 2 places; for example, 0.85 × 20 gives 17.00.
                        var oldPrice = MoneyHelper.Round(unitDiscount2 * productPrice, 2); //原价
                        var minPrice = item.sv_p_minunitprice;                             //产品最低价
                        var productNum = item.product_num;                                 //数量
                        var unitPrice = item.product_unitprice;                            //成交单价
                        var weight = item.sv_p_weight;                                     //称重或数量
                        var productMinPrice = 0M;                                          //产品最低价
                        // For pricing method 1 the minimum unit price is scaled by weight and
                        // rounded. Otherwise it is multiplied by quantity; for example, a minimum
                        // of 3 with 4 units gives 12.
                        if (item.sv_pricing_method == 1)
                        {
                            productMinPrice = MoneyHelper.Round(minPrice * weight, 2);
                        }
                        else
                        {
                            productMinPrice = minPrice * productNum;
                        }
                        // The checks run in order and the first match wins. Both discounts
                        // strictly between 0 and 1 give member discount plus discount-on-discount.
                        // Failing that, the order is member price, then minimum-discount floor,
                        // then member discount, then minimum price, then no discount.
                        if (productDiscount > decimal.Zero
                                     && productDiscount < decimal.One
                                     && unitDiscount > decimal.Zero
                                     && unitDiscount < decimal.One)
                        {
                            discountType = "会员折(" + unitDiscount + "),折上折(" + productDiscount + ")";
                        }
                        else if (!string.IsNullOrWhiteSpace(memberCardNo)
                            && memberPrice > decimal.Zero
                            )
                        {
                            discountType = "会员价(" + memberPrice + ".00)";
                        }
                        else if (!string.IsNullOrWhiteSpace(memberCardNo)
                                && minDiscount > decimal.Zero
                                && unitDiscount2 < minDiscount
                                )
                        {
                            // Reached when the product's member discount is below its floor. For
                            // example, product_orig_discount 0.7 with sv_p_mindiscount 8 gives 0.7
                            // < 0.8 and the label 最低折(0.8).
                            discountType = "最低折(" + minDiscount + ")";
                        }
                        else if (!string.IsNullOrWhiteSpace(memberCardNo)
                                && unitDiscount2 > decimal.Zero
                                && unitDiscount3 <= unitDiscount2
                                && unitDiscount3 != decimal.One)
                        {
                            // Applies when the shown discount is not above the member discount and
                            // is not 1. For example, shown 0.9 with member discount 0.9 gives
                            // 会员折(0.9).
                            discountType = "会员折(" + unitDiscount2 + ")";
                        }
                        else if (!string.IsNullOrWhiteSpace(memberCardNo)
                                && oldPrice > decimal.Zero
                                && oldPrice < minPrice
                                )
                        {
                            // Applies when the discounted unit price falls below the unit minimum,
                            // and the label carries the total minimum. For example, oldPrice 2.5
                            // against minPrice 3 with 4 units gives 最低价(12).
                            discountType = "最低价(" + productMinPrice + ")";
                        }
                        else
                        {
                            discountType = "无折扣";
                        }
                    }
                    else
                    {
                        discountType = "无折扣";
                    }
                    // For weighed items the quantity is replaced by the weight; this runs after
                    // the discount logic has already read the original quantity.
                    if (item.sv_pricing_method == 1)
                    {
                        item.product_num = item.sv_p_weight;
                    }
                    item.discounttype = discountType;
                    // The second payment is appended unless it is empty or 待收. For example, two
                    // payments give A(10)，B(5), and one gives A(10).
                    if (!string.IsNullOrEmpty(item.order_payment2) && !item.order_payment2.Equals("待收"))
                    {
                        item.order_payment = item.order_payment + "(" + item.order_money + ")，" + item.order_payment2 + "(" + item.order_money2 + ")";
                    }
                    else
                    {
                        item.order_payment = item.order_payment + "(" + item.order_money + ")";
                    }
                    // Same member-name resolution as the non-export path, now using lists that may
                    // have been left empty.
                    if (memberShops != null&&memberShops.Count>0)
                    {
                        item.memberuserName = !string.IsNullOrWhiteSpace(item.memberuserid) ? (memberShops.FirstOrDefault(m => m.user_id == item.memberuserid)?.sv_us_name ?? "") : "";
                    }

                    if (consumeShops != null && consumeShops.Count > 0)
                    {
                        var consumeUser = consumeShops.FirstOrDefault(c => c.user_id == item.user_id);
                        if (consumeUser != null)
                        {
                            item.consumeusername = consumeUser.sv_us_name;
                        }
                    }
                    // A card number of "0" marks a walk-in row, so sv_mr_name is overwritten with
                    // 散客.
                    if (item.user_cardno == "0")
                    {
                        item.sv_mr_name = "散客";
                    }
                    if (string.IsNullOrEmpty(item.sv_remarks))
                        item.sv_remarks = "";

                   //导出下单员
                    if (salesclerkList != null && salesclerkList.Count > 0)
                    {
                        // An empty operator, or one equal to the logged-in user's id, is shown as
                        // 管理员. Other ids are compared with clerk ids as text, and an unmatched id
                        // leaves the name unchanged. Nothing is set when the shop has no clerks.
                        if (string.IsNullOrEmpty(item.order_operator)||item.order_operator==Setting.UserInfo.user_id)
                        {
                            item.order_operator_name = "管理员";
                        }
                        else
                        {
                            var salesclerk = salesclerkList.FirstOrDefault(m => m.sp_salesclerkid.ToString() == item.order_operator);
                            if (salesclerk != null)
                            {
                                item.order_operator_name = salesclerk.sv_employee_name;
                            }
                        }
                    }
                    
                }
            }
            return model;
        }

        /// <summary>
        /// 导出EXCEL
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="list"></param>
        /// <param name="type"></param>
        /// <returns></returns>
        public string ReportExport<T>(List<T> list, int type)
        {
            // The list and type are delegated unchanged, and the string the data layer returns is
            // passed back as is.
            return dal.ReportExport(list, type);
        }
    }
}
