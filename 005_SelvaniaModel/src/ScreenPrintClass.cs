/*
 * Defines report and analysis view models for sales, recharges, per-count consumption and takeout
 * statistics, most of them plain property bags. A few members compute values on read:
 * intelligUser.maolili turns maolili3 and order_receivable into a percentage,
 * intellit_ToolTop.consumption subtracts consumption2 from consumption3, sales.Numcount totals
 * line quantities, and salesa.sv_p_images2 parses the image JSON to pull the first element's code.
 * Several types extend order_list, order_product or sv_memberrechargerecord and add member and
 * employee display names. ProductAnalysisModel, intellit_ToolTop, sales and
 * TakeOutFoodInteligentModel wrap lists of the other row types together with their totals.
 */
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Selvania.Model
{
    /// <summary>
    /// 智能营销模块Model
    /// </summary>
    public class intelligetUser
    {
        /// <summary>
        /// 订单数
        /// </summary>
        public int orderciunt { get; set; }
        /// <summary>
        /// 订单应收
        /// </summary>
        public decimal order_receivable { get; set; }
        /// <summary>
        /// 毛利
        /// </summary>
        public decimal sv_p_originalprice { get; set; }

        /// <summary>
        /// A second receivable total beside order_receivable; nothing in this class derives one
        /// from the other.
        /// </summary>
        public decimal last_order_receivable { get; set; }
        /// <summary>
        /// 毛利率
        /// </summary>
        public string maolili { get; set; }

        public string sv_mr_name { get; set; }

        
    }

    /// <summary>
    /// Per-product row for the analysis page; ProductAnalysisModel.ProList holds these, and maolili
    /// is derived from maolili3 and order_receivable rather than stored.
    /// </summary>
    public class intelligUser
    {
        public string sv_mr_name
        {
            get;
            set;
        }

        /// <summary>
        /// count is a double while orderciunt is an int, so totals that are not whole fit here but
        /// not there.
        /// </summary>
        public double count
        {
            get;
            set;
        }

        public decimal order_receivable
        {
            get;
            set;
        }

        public decimal sv_p_originalprice
        {
            get;
            set;
        }

        public string sv_mr_cardno
        {
            get;
            set;
        }

        /// <summary>
        /// Margin percentage, computed on every read from maolili3 and order_receivable.
        /// </summary>
        public decimal maolili
        {
            get
            {
                // Guarding on a positive receivable avoids the DivideByZeroException that decimal
                // division throws on zero; a zero or negative receivable yields 0.
                if (order_receivable > 0)
                {
                    // Divides first, then scales: maolili3 = 25 and order_receivable = 200 give 25
                    // / 200 * 100 = 12.5.
                    return maolili3 / order_receivable * 100;
                }
                else
                {
                    return 0;
                }
            }
            set
            {
                value = maolili;
            }
        }

        /// <summary>
        /// maolili2 is a separate stored value; the maolili getter does not read it.
        /// </summary>
        public decimal maolili2
        {
            get;
            set;
        }

        /// <summary>
        /// Numerator for maolili; it must be in the same money units as order_receivable, because
        /// the ratio is taken directly.
        /// </summary>
        public decimal maolili3 { get; set; }

        public bool sv_isdelete { get; set; }

        public string user_id
        {
            get;
            set;
        }

        public string memberuserName
        {
            get;
            set;
        }

        public string consumeusername
        {
            get;
            set;
        }

        public string consumeuserid
        {
            get;
            set;
        }

        public DateTime order_datetime
        {
            get;
            set;
        }

        /// <summary>
        /// Order count as an int, kept beside the double count above.
        /// </summary>
        public int orderciunt
        {
            get;
            set;
        }

        public int productcategory_id
        {
            get;
            set;
        }
    }

    /// <summary>
    /// 智能营销--充值list
    /// </summary>
    public class intellitop_up : sv_memberrechargerecord
    {
        /// <summary>
        /// These four members sit on top of the inherited recharge record, so one row carries the
        /// recharge together with the member's card number, mobile and name and the employee name.
        /// </summary>
        public string sv_mr_cardno
        {
            get;
            set;
        }

        public string sv_mr_mobile
        {
            get;
            set;
        }

        public string sv_mr_name
        {
            get;
            set;
        }

        public string sv_employee_name
        {
            get;
            set;
        }
    }

    /// <summary>
    /// 智能营销-充值-现金-在线-储值
    /// </summary>
    public class intellit_ToolTop
    {
        /// <summary>
        /// 现金
        /// </summary>
        public decimal presenttotal { get; set; }
        /// <summary>
        /// 在线
        /// </summary>
        public decimal sumup { get; set; }
        /// <summary>
        /// 储值销售
        /// </summary>
        public decimal consumption
        {
            // Read-only and recomputed on each read, so a deserializer cannot set it, and it
            // always follows the current consumption2 and consumption3.
            get
            {

                // consumption3 = 500 and consumption2 = 120 give 380; if consumption2 is the
                // larger, the result is negative, with no clamping.
                return consumption3 - consumption2;
            }
        }
        /// <summary>
        /// 续充款
        /// </summary>
        public decimal sumcancel { get; set; }

        /// <summary>
        /// Amount subtracted from consumption3 to give consumption.
        /// </summary>
        public decimal consumption2
        {
            get;
            set;
        }

        public decimal consumption3
        {
            get;
            set;
        }

        /// <summary>
        /// Recharge rows carried beside these totals; nothing here sums them into the totals.
        /// </summary>
        public List<intellitop_up> list { get; set; }
    }


    /// <summary>
    /// 智能营销--计次消费list
    /// </summary>
    public class metering : order_product
    {
        /// <summary>
        /// 时间
        /// </summary>
        public DateTime order_datetime { get; set; }
        /// <summary>
        /// 次数余额
        /// </summary>
        public int sv_mcc_leftcount { get; set; }
        /// <summary>
        /// 会员名称
        /// </summary>
        public string sv_mr_name { set; get; }
        /// <summary>
        /// 员工名称
        /// </summary>
        public string sv_employee_name { get; set; }
    }


    /// <summary>
    /// 销售流水
    /// </summary>
    public class MeteringModel
    {
        /// <summary>
        /// 产品名称
        /// </summary>
        public string product_name { set; get; }
        /// <summary>
        /// 会员
        /// </summary>
        public string sv_mr_name { get; set; }
        /// <summary>
        /// 消费次数
        /// </summary>
        public int product_num { get; set; }
        /// <summary>
        /// 实际支付
        /// </summary>
        public string RealPay_num { get; set; }
        /// <summary>
        /// 操作员
        /// </summary>
        public string consumeusername { get; set; }
        /// <summary>
        /// 收银员
        /// </summary>
        public string memberuserName { get; set; }
        /// <summary>
        /// 时间
        /// </summary>
        public string order_datetime { get; set; }
        /// <summary>
        /// 服务人员
        /// </summary>
        public string sv_employee_name { get; set; }
    }


    /// <summary>
    /// 销售统计分析销售单品分页
    /// </summary>
    public class ProductAnalysisModel
    {
        /// <summary>
        /// 总分页
        /// </summary>
        public int TotalPage { get; set; }

        /// <summary>
        /// 当前页数
        /// </summary>
        public int Page { get; set; }

        /// <summary>
        /// 显示总行数
        /// </summary>
        public int PageSize { get; set; }

        /// <summary>
        /// 数据
        /// </summary>
        public List<intelligUser> ProList { get; set; }

        /// <summary>
        /// 订单数
        /// </summary>
        public int Orderciunt { get; set; }
        /// <summary>
        /// 订单应收
        /// </summary>
        public decimal order_receivable { get; set; }
        /// <summary>
        /// 毛利
        /// </summary>
        public decimal sv_p_originalprice { get; set; }
        /// <summary>
        /// 毛利率
        /// </summary>
        public decimal maolili { get; set; }

        /// <summary>
        /// 最近销售排行前三名
        /// </summary>
        public List<string> SalesTop3 { get; set; }
    }


    /// <summary>
    /// 销售流水相关报表分离出来的model
    /// 商品类别销售汇总
    /// </summary>
    public class ProductCategoryAnalysisModel
    {
        /// <summary>
        /// 商品类别Id
        /// </summary>
        public int productcategory_id { get; set; }

        /// <summary>
        /// 商品类别名称
        /// </summary>
        public string sv_pc_name { get; set; }

        /// <summary>
        /// 商品消费总数量
        /// </summary>
        public decimal category_num
        {
            // Decimal, so fractional quantities keep their fraction in the category sum.
            get;
            set;
        }

        /// <summary>
        /// 商品类别消费总金额
        /// </summary>
        public decimal category_total
        {
            get;
            set;
        }

        /// <summary>
        /// 消费总金额
        /// </summary>
        public decimal total_amount { get; set; }

        /// <summary>
        /// 某商品类别消费总金额在所有消费总金额中所占比例
        /// </summary>
        public decimal percent { get; set; }
    }

    /// <summary>
    /// Order header for sales listings: extends order_list with its salesa lines and the member's
    /// name and mobile.
    /// </summary>
    public class sales : order_list
    {
        /// <summary>
        /// 该单销售数量
        /// </summary>
        public int Numcount
        {
            // Recomputed from prlist on every read with nothing cached, so changes to the list
            // show up on the next read.
            get
            {
                // A null or empty prlist counts as 0 instead of throwing.
                if (prlist != null && prlist.Count > 0)
                {
                    // Each line quantity goes through Convert.ToInt32 before summing; a fractional
                    // value rounds to the nearest whole with halves to even, so lines of 1.5 and
                    // 2.5 count 2 + 2 = 4. LINQ's int Sum is checked and throws OverflowException
                    // past Int32.MaxValue.
                    return prlist.Sum(m => Convert.ToInt32(m.product_num));
                }
                else
                {
                    return 0;
                }
            }
        }
        /// <summary>
        /// Lines of type salesa; salesa also has a prlist of its own type, so lines can nest lists.
        /// </summary>
        public List<salesa> prlist { get; set; }
        public string sv_mr_name { get; set; }
        public string sv_mr_mobile { get; set; }
    }
    /// <summary>
    /// Order line for sales listings: extends order_product with product master fields, order
    /// state, receivable and running id, and exposes its first image code through sv_p_images2.
    /// </summary>
    public class salesa : order_product
    {
        public int product_id
        {
            get;
            set;
        }

        public string sv_p_barcode
        {
            get;
            set;
        }

        public int producttype_id
        {
            get;
            set;
        }

        public string sv_p_name
        {
            get;
            set;
        }

        public int productcategory_id
        {
            get;
            set;
        }

        public decimal sv_p_unitprice
        {
            get;
            set;
        }

        public decimal sv_p_originalprice
        {
            get;
            set;
        }

        /// <summary>
        /// An int here, unlike the decimal sv_p_storage in SalesModel.
        /// </summary>
        public int sv_p_storage
        {
            get;
            set;
        }

        public string sv_p_specs
        {
            get;
            set;
        }

        public DateTime sv_p_adddate
        {
            get;
            set;
        }

        public string sv_p_remark
        {
            get;
            set;
        }

        /// <summary>
        /// Declared dynamic so that sv_p_images2 binds the JsonConvert.DeserializeObject overload
        /// at runtime; that getter treats it as JSON text for an array whose elements have a code
        /// member.
        /// </summary>
        public dynamic sv_p_images
        {
            get;
            set;
        }

        /// <summary>
        /// Non-nullable here, so a missing discount reads as 0, unlike SalesModel's decimal? of the
        /// same name.
        /// </summary>
        public decimal sv_p_discount
        {
            get;
            set;
        }

        public string user_id
        {
            get;
            set;
        }

        public int productsubcategory_id
        {
            get;
            set;
        }

        public bool sv_p_isonlypoint
        {
            get;
            set;
        }

        public int sv_p_status
        {
            get;
            set;
        }

        public string sv_p_unit
        {
            get;
            set;
        }

        public string sv_pc_name
        {
            get;
            set;
        }

        /// <summary>
        /// 最低售价
        /// </summary>
        public decimal sv_p_minunitprice
        {
            get;
            set;
        }

        public decimal sv_p_mindiscount
        {
            get;
            set;
        }

        /// <summary>
        /// 保质期时间
        /// </summary>
        public int sv_cheprod_datenum
        {
            get;
            set;
        }

        /// <summary>
        /// 生产加入保质期，系统计算出的保质期日期。
        /// </summary>
        public DateTime sv_cheprod_datetime
        {
            get;
            set;
        }

        /// <summary>
        /// 产品图片
        /// </summary>
        public object sv_p_images2
        {
            // Computed on each read by parsing sv_p_images again; no parsed result is cached.
            get
            {
                // Any failure, such as text that is not valid JSON, a value that is not a string,
                // or an empty array, falls to the catch and returns an empty string.
                try
                {
                    if (sv_p_images != null)
                    {
                        // With a dynamic argument, both the overload choice and the result are
                        // dynamic, so the indexing and member access on the next line bind at
                        // runtime against Json.NET's token types.
                        var d = JsonConvert.DeserializeObject(sv_p_images);
                        // Takes the first element's code member and returns it as object, not as a
                        // converted string.
                        return d[0].code;
                    }
                    else
                    {
                        // Null input yields an empty string, the same as a parse failure, so
                        // callers cannot tell the two apart.
                        return "";
                    }
                }
                catch
                {
                    return "";
                }
            }
        }

        public int order_state
        {
            get;
            set;
        }

        public decimal order_receivable
        {
            get;
            set;
        }

        public List<salesa> prlist
        {
            get;
            set;
        }

        public string order_running_id
        {
            get;
            set;
        }
    }
    /// <summary>
    /// 点单力量-销售流水报表model
    /// </summary>
    public class SalesOrderModel
    {
        /// <summary>
        /// 产品名称
        /// </summary>
        public string product_name { get; set; }

        /// <summary>
        /// 单号
        /// </summary>
        public string order_running_id { get; set; }

        /// <summary>
        /// 会员姓名
        /// </summary>
        public string sv_mr_name { get; set; }

        /// <summary>
        /// 单价
        /// </summary>
        public decimal product_price { get; set; }

        /// <summary>
        /// 折扣
        /// </summary>
        public string discounttype { get; set; }

        /// <summary>
        /// 数量
        /// </summary>
        public int product_num { get; set; }

        /// <summary>
        /// 应收
        /// </summary>
        public decimal order_receivable { get; set; }

        /// <summary>
        /// 支付方式
        /// </summary>
        public string order_payment { get; set; }

        /// <summary>
        /// 操作人
        /// </summary>
        public string consumeusername { get; set; }

        /// <summary>
        /// 会员
        /// </summary>
        public string memberuserName { get; set; }

        /// <summary>
        /// 时间
        /// </summary>
        public string order_datetime { get; set; }

        /// <summary>
        /// 备注
        /// </summary>
        public string sv_remarks { get; set; }

        /// <summary>
        /// 操作人员
        /// </summary>
        public string order_operator { get; set; }

        /// <summary>
        /// 操作人员
        /// </summary>
        public string order_operator_name { get; set; }
    }

    /// <summary>
    /// 充值流水
    /// </summary>
    public class SavingsModel
    {
        /// <summary>
        /// 会员卡号
        /// </summary>
        public string sv_mr_cardno { get; set; }

        /// <summary>
        /// 会员姓名
        /// </summary>
        public string sv_mr_name { get; set; }

        /// <summary>
        /// 名称
        /// </summary>
        public string panename { get; set; }

        /// <summary>
        /// 金额
        /// </summary>
        public decimal sv_mrr_money { get; set; }

        /// <summary>
        /// 实际支付
        /// </summary>
        public decimal sv_mrr_present { get; set; }

        /// <summary>
        /// 余额
        /// </summary>
        public decimal sv_mrr_amountafter { get; set; }

        /// <summary>
        /// 日期
        /// </summary>
        public string sv_mrr_date { get; set; }

        /// <summary>
        /// 充值方式
        /// </summary>
        public string sv_mrr_payment { get; set; }

        /// <summary>
        /// 备注
        /// </summary>
        public string sv_mrr_desc { get; set; }

        /// <summary>
        /// 操作人
        /// </summary>
        public string consumeusername { get; set; }

        /// <summary>
        /// 收银员
        /// </summary>
        public string memberuserName { get; set; }

        /// <summary>
        /// 员工名称
        /// </summary>
        public string sv_employee_name { get; set; }
    }

    /// <summary>
    /// 外卖。。家庭预约model
    /// </summary>
    public class TakeOutFoodInteligentModel
    {
        /// <summary>
        /// Product rows, each with a name and a decimal total.
        /// </summary>
        public List<TakeOutFoodCountProductTopModel> CountProductList { get; set; }

        /// <summary>
        /// Count-and-money rows, each labelled by its DataType string.
        /// </summary>
        public List<TakeOutFoodSaleCountModel> SaleCount { get; set; }
    }

    public class TakeOutFoodCountProductTopModel
    {
        public string product_name { get; set; }

        public decimal producttotal { get; set; }

    }

    /// <summary>
    /// CountNum is a double and TotalMoney a decimal; DataType is a free-text label that says what
    /// the row holds.
    /// </summary>
    public class TakeOutFoodSaleCountModel
    {
        public double CountNum { get; set; }
        public decimal TotalMoney { get; set; }
        public string DataType { get; set; }
    }






}
