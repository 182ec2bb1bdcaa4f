/*
 * Shapes a paged sales query result. IntelligentSalesModel holds paging counters, totals and a
 * list of OrderModel, and each OrderModel keeps its line items in prlist. OrderProductModel is a
 * flat per-product sales row. Both list-bearing classes create empty lists in their constructors,
 * so consumers can add or enumerate without a null check. Only Numcount carries logic: it derives
 * a piece count from prlist.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace Selvania.Model
{
    public class IntelligentSalesModel
    {
        public IntelligentSalesModel() {
            // Only OrderList is pre-created here; ReportExportList stays null until it is
            // assigned.
            OrderList = new List<OrderModel>();
        }


        public int PageCount { get; set; }
        public int PageIndex { get; set; }
        public decimal RowCount { get; set; }

        public decimal ProductCount { get; set; }

        public decimal TotalAmount { get; set; }

        public List<OrderModel> OrderList { get; set; }

        public List<ReportExportModel> ReportExportList { get; set; }

        

        
    }

    public class OrderModel
    {
        public long sv_without_list_id { get; set; }
        public bool sv_is_active { get; set; }
        public int wt_state { get; set; }
        public int sv_product_type { get; set; }
        
        public string sv_combination_new { get; set; }
        public bool sv_product_is_give { get; set; }


        /// <summary>
        /// Computed on each read. It converts the product_num of every prlist item with
        /// Convert.ToInt32, sums them and returns the total as a string. For items with product_num
        /// 2 and 3 it yields "5", and a null or empty prlist yields "0". A product_num that
        /// Convert.ToInt32 cannot convert throws here.
        /// </summary>
        public string Numcount
        {
            get
            {
                if (prlist != null && prlist.Count > 0)
                {
                    return prlist.Sum(m => Convert.ToInt32(m.product_num)).ToString();
                }
                else
                {
                    return 0.ToString();
                }
            }
            // The setter discards the value, so assigning Numcount (for example during
            // deserialization) never changes it; the result always follows prlist.
            set
            { }
        }



        public string order_serial_number { get; set; }
        public string order_running_id { get; set; }
        public string user_id { get; set; }
        public DateTime order_datetime { get; set; }


        public decimal order_receivable { get; set; }

        public string order_payment { get; set; }
        public string order_payment2 { get; set; }
        public decimal order_money { get; set; }
        public decimal order_money2 { get; set; }
        public decimal order_change { get; set; }
        public int order_integral { get; set; }
        public int order_aintegral { get; set; }

        public string user_cardno { get; set; }

        public string order_operator { get; set; }


        /// <summary>
        /// memberuserName and consumeusername are public fields, not properties, so code that
        /// reflects only over properties will not see them.
        /// </summary>
        public string memberuserName;
        public string consumeusername;
        public string order_id { get; set; }
        /// <summary>
        /// OrderModel carries sv_order_list_id and id, both long, beside the string order_id;
        /// nothing in this class ties the three together.
        /// </summary>
        public long sv_order_list_id { get; set; }
        public string sv_mr_name { get; set; }
        public string sv_mr_mobile { get; set; }
        public int order_state { get; set; }

        public decimal order_discount { get; set; }
        public string sv_mr_cardno { get; set; }

        public string memberuserid { get; set; }
        public string sv_remarks { get; set; }
        /// <summary>
        /// Creates prlist empty, so Numcount and callers start from a zero count instead of null.
        /// </summary>
        public OrderModel() {
            prlist = new List<SalesModel>();
        }

        public List<SalesModel> prlist { get; set; }

        public decimal sv_member_discount { get; set; }//会员折扣
        public decimal sv_member_total_money { get; set; }//会员在此次消费之前的充值金额总计
        public decimal sv_order_total_money { get; set; }//订单价格

        public decimal sv_product_num { get; set; }//出品数

        public decimal sv_give_change { get; set; }//买单找零

        public string sv_catering_grade { get; set; }//餐饮等级

        public decimal sv_coupon_amount { get; set; }//卡券金额

        public decimal sv_coupon_discount { get; set; }//卡券折扣

        public decimal order_taste_total_money { get; set; }//口味总价格

        public string order_taste_money_detail { get; set; }//口味价格详细

        public int sv_person_num { get; set; }//人数

        public decimal product_taste_total_money { get; set; }//口味总价格，（服务端不保存，只用于界面显示）

        public string product_taste_money_detail { get; set; }//口味价格详细，（服务端不保存，只用于界面显示）

        public long id { get; set; }
    }

    public class OrderProductModel
    {
        public string order_id { get; set; }
        public int product_id { get; set; }
        public string product_name { get; set; }

        /// <summary>
        /// product_num is a double and can hold fractional quantities, while prices and
        /// product_total are decimal. Arithmetic that mixes them needs an explicit conversion.
        /// </summary>
        public double product_num { get; set; }
        public decimal product_unitprice { get; set; }
        public decimal product_discount { get; set; }
        public decimal product_total { get; set; }
        public string user_id { get; set; }

        public int order_stutia { get; set; }
        public int order_jifen { get; set; }
        public decimal product_pleased { get; set; }
        public int product_type { get; set; }
        public decimal product_price { get; set; }

        public string order_number { get; set; }
        public decimal product_orig_discount { get; set; }
        public string product_nober { get; set; }  //返回excel编码字段，页面不显示
        public string sv_commissionemployes { get; set; }//业绩提成员工
        public DateTime order_datetime { get; set; }//销售时间
        public decimal sv_p_originalprice { get; set; }//原价
        public string user_cardno { get; set; }//售货员

        public string sv_p_barcode { get; set; }//条形码
        public string order_payment { get; set; }
        public string order_payment2 { get; set; }
        public string sv_mr_name { get; set; }//顾客名称    
        public string sv_mr_headimg { get; set; }//会员头像
        public decimal sv_p_discount { get; set; }//折扣
        public decimal sv_p_minunitprice { get; set; }//最低售价
        public decimal sv_p_mindiscount { get; set; }//最低折扣
        /// <summary>
        /// Typed object, so the shape of the image data is left to whichever code fills and reads
        /// it.
        /// </summary>
        public object sv_p_images { get; set; }//产品图片
        public string memberuserid { get; set; }//会员卡属于的用户id
        /// <summary>
        /// Nullable, so a row can tell an absent member price apart from a price of zero.
        /// </summary>
        public decimal? sv_p_memberprice { get; set; }
        public string member_id { get; set; }
        public string sv_remarks { get; set; }
        public double sv_p_weight { get; set; }
        public EnumPricingMethod sv_pricing_method { get; set; }
        public string sv_remark { get; set; }
        public int order_state { get; set; }
        public decimal order_receivable { get; set; }

    }


}
