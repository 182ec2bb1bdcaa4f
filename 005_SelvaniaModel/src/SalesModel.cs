using Selvania.Model;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Selvania.Model
{
    /// <summary>
    /// 点餐手机端Model
    /// </summary>
    public class SalesModel
    {
        /// <summary>
        /// 是否押金操作
        /// </summary>
        public Int32 sv_product_type { get; set; }



        public string sv_combination_new { get; set; }

        public bool sv_product_is_give { get; set; }


        /// <summary>
        /// 餐饮收费项目
        /// </summary>
        public string cateringchargingjson { get; set; }

        /// <summary>
        /// 每日流水
        /// </summary>
        public string everyday_serialnumber { get; set; }

        /// <summary>
        /// Only the declaration is shown here; nothing in this class reads or sets it, so its
        /// values are fixed by the callers that fill the order.
        /// </summary>
        public Int32 return_type { get; set; }

        /// <summary>
        /// 该单销售数量
        /// </summary>
        public Int32 Numcount
        {
            // Adds up the line quantities in prlist as whole numbers. Each product_num is a double
            // and Convert.ToInt32 rounds it to the nearest integer, ties going to the even one, so
            // 2.5 and 1.5 both give 2 and the total is 4. Weighed or fractional items can make
            // this differ from the true sum.
            get
            {
                // A null or empty prlist gives 0 instead of throwing, so an order with no lines
                // reports a count of 0.
                if (prlist != null && prlist.Count > 0)
                {
                    return prlist.Sum(m => Convert.ToInt32(m.product_num));
                }
                else
                {
                    return 0;
                }
            }
        }
        /// <summary>
        /// 会员手机号
        /// </summary>
        public string sv_mr_mobile { get; set; }
        /// <summary>
        /// 单号
        /// </summary>
        public string order_running_id { get; set; }
        /// <summary>
        /// 应收
        /// </summary>
        public decimal order_receivable { get; set; }
        /// <summary>
        /// 应收抹零
        /// </summary>
        public decimal order_receivabley { get; set; }
        /// <summary>
        /// 付款方式1
        /// </summary>
        public string order_payment { get; set; }
        /// <summary>
        /// 付款方式1金额
        /// </summary>
        public decimal order_money { get; set; }
        /// <summary>
        /// 付款方式2
        /// </summary>
        public string order_payment2 { get; set; }
        /// <summary>
        /// 付款方式2金额
        /// </summary>
        public decimal order_money2 { get; set; }
        /// <summary>
        /// 改变
        /// </summary>
        public decimal order_change { get; set; }
        /// <summary>
        /// 赠送积分
        /// </summary>
        public int order_integral { get; set; }
        /// <summary>
        /// 抵现积分
        /// </summary>
        public int order_aintegral { get; set; }
        /// <summary>
        /// 会员卡号
        /// </summary>
        public string user_cardno { get; set; }
        /// <summary>
        /// 操作员
        /// </summary>
        public string order_operator { get; set; }
        /// <summary>
        /// 产品具体
        /// </summary>
        public List<order_product> prlist { get; set; }
        /// <summary>
        /// 折扣金额
        /// </summary>
        public decimal order_discount { get; set; }
        /// <summary>
        /// 订单类型
        /// </summary>
        public int order_state { get; set; }
        /// <summary>
        /// 订单类型说明;消费，充值，储值消费
        /// </summary>
        public string type { get; set; }
        /// <summary>
        /// 扫描到的二维码
        /// </summary>
        public string authcode { get; set; }
        /// <summary>
        /// 店铺ID
        /// </summary>
        public int sv_shop_user_id { get; set; }
        /// <summary>
        /// 金额
        /// </summary>
        public decimal payMoney { get; set; }
        /// <summary>
        /// 备注
        /// </summary>
        public string sv_remarks { get; set; }

        /// <summary>
        /// Only the declaration is shown here; it is read and written by code outside this class.
        /// </summary>
        public bool sv_isthepen { get; set; }

        /// <summary>
        /// 会员名称
        /// </summary>
        public string sv_mr_name { get; set; }

        /// <summary>
        ///赠送规则
        /// </summary>
        public int givingtype { get; set; }

        /// <summary>
        ///应赠送金额
        /// </summary>
        public int deserved { get; set; }

        /// <summary>
        ///推荐人id
        /// </summary>
        public string sv_recommended_peopleid { get; set; }

        /// <summary>
        ///余额找零
        /// </summary>
        public decimal free_change { get; set; }

        /// <summary>
        /// 主键ID
        /// </summary>
        public string order_id { get; set; }
        /// <summary>
        /// 订单ID
        /// </summary>
        public long order_list_id { get; set; }
        /// <summary>
        /// 产品名称
        /// </summary>
        public string product_name { get; set; }
        /// <summary>
        /// 产品数量
        /// </summary>
        public double product_num { get; set; }
        /// <summary>
        /// 产品价格
        /// </summary>
        public decimal product_unitprice { get; set; }
        /// <summary>
        /// 产品折扣
        /// </summary>
        public decimal product_discount { get; set; }
        /// <summary>
        /// 产品原始折扣
        /// </summary>
        public decimal product_orig_discount { get; set; }
        /// <summary>
        /// 产品总额
        /// </summary>
        public decimal product_total { get; set; }
        /// <summary>
        /// 消费操作人员
        /// </summary>
        public string product_nober { get; set; }

        /// <summary>
        /// 赠送积分
        /// </summary>
        public int order_jifen { get; set; }
        /// <summary>
        /// 状态
        /// </summary>
        public int order_stutia { get; set; }

        /// <summary>
        /// 每件产品满多少钱
        /// </summary>
        public decimal product_pleased { get; set; }

        /// <summary>
        /// 产品类型
        /// </summary>
        public int product_type { get; set; }

        /// <summary>
        /// 订单折扣类型
        /// </summary>
        public string discounttype { get; set; }

        /// <summary>
        /// This is kept apart from order_running_id and order_list_id; nothing in this class ties
        /// the three together.
        /// </summary>
        public string order_number { get; set; }

        /// <summary>
        ///佣金员工
        /// </summary>
        public string sv_commissionemployes { get; set; }

        public DateTime order_datetime { get; set; }

        public double sv_p_weight
        {
            get;
            set;
        }

        public string sv_remark
        {
            get;
            set;
        }

        /// <summary>
        /// Backing list for sv_p_imagesList. It is filled by that property's setter or as a side
        /// effect of reading sv_p_images2, so it stays null until one of them has run.
        /// </summary>
        private List<ProductImages> _images_list { get; set; }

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

        public decimal sv_p_storage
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

        public string sv_p_images
        {
            get;
            set;
        }

        public decimal? sv_p_discount
        {
            get;
            set;
        }

        public string user_id
        {
            get;
            set;
        }

        public string consumeusername
        {
            get;
            set;
        }

        public string memberuserid
        {
            get;
            set;
        }

        public string memberuserName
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
        public decimal? sv_p_minunitprice
        {
            get;
            set;
        }

        public decimal? sv_p_mindiscount
        {
            get;
            set;
        }

        /// <summary>
        /// 会员价
        /// </summary>
        public decimal? sv_p_memberprice
        {
            get;
            set;
        }

        /// <summary>
        /// 保质期时间
        /// </summary>
        public int? sv_cheprod_datenum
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
        public string sv_p_images2
        {
            // Reads the image JSON, caches the parsed list in _images_list and returns the code of
            // the first entry. A null sv_p_images gives an empty string. Any parse failure, an
            // empty array or a null element gives null instead.
            get
            {
                try
                {
                    if (sv_p_images != null)
                    {
                        // Each read parses the JSON again and replaces the cached list, so
                        // sv_p_imagesList shows whatever was last parsed.
                        _images_list = JsonConvert.DeserializeObject<List<ProductImages>>(sv_p_images);
                        return _images_list[0].code;
                    }
                    else
                    {
                        return "";

                    }

                }
                catch (Exception)
                {

                    // Callers must handle both "" and null: "" means there is no image JSON, and
                    // null means the JSON was present but could not be used.
                    return null;
                }
            }
        }

        /// <summary>
        /// 产品图片
        /// </summary>
        public List<ProductImages> sv_p_imagesList
        {
            // Returns the list last set here or cached by the last read of sv_p_images2, or null
            // if neither has happened.
            get
            {
                return _images_list;
            }
            // The setter stores the list a caller or a deserializer assigns.
            set
            {
                _images_list = value;
            }
        }

        public bool sv_whether_show
        {
            get;
            set;
        }

        public bool sv_is_recommend
        {
            get;
            set;
        }

        public string sv_move_p_name
        {
            get;
            set;
        }

        public decimal sv_move_p_unitprice
        {
            get;
            set;
        }

        public decimal sv_move_freight
        {
            get;
            set;
        }

        public string sv_move_p_details
        {
            get;
            set;
        }

        public decimal product_price
        {
            get;
            set;
        }

        public string sv_pt_name
        {
            get;
            set;
        }

        public string sv_psc_name
        {
            get;
            set;
        }

        /// <summary>
        /// 保质期
        /// </summary>
        public DateTime? sv_p_expirationdate
        {
            get;
            set;
        }

        /// <summary>
        /// 种类
        /// </summary>
        public List<CustomFieldRelationModel> CustomFieldList
        {
            get;
            set;
        }

        //规格ID
        public string attributedetail_id
        {
            get;
            set;
        }

        /// <summary>
        /// 种类其它实体集合
        /// </summary>
        public List<Product_AttributeDetail_RelationModel> productMoreSpecs
        {
            get;
            set;
        }

        public bool sv_is_morespecs
        {
            get;
            set;
        }

        /// <summary>
        /// 删除
        /// </summary>
        public string deleteRelation_id
        {
            get;
            set;
        }

        /// <summary>
        /// 自定义属性详细信息
        /// </summary>
        public List<sv_product> productCustomdDetailList
        {
            get;
            set;
        }

        /// <summary>
        /// 修改时间
        /// </summary>
        public DateTime sv_modification_date
        {
            get;
            set;
        }

        /// <summary>
        /// 修改人
        /// </summary>
        public string sv_modified_by
        {
            get;
            set;
        }

        /// <summary>
        /// 产品总重量
        /// </summary>
        public decimal sv_p_total_weight { get; set; }

        /// <summary>
        /// Only the declaration is shown; this class does not check or limit the number.
        /// </summary>
        public int sv_person_num { get; set; }

        /// <summary>
        /// 报价转销售时需要
        /// </summary>
        public EnumPricingMethod sv_pricing_method { get; set; }

        /// <summary>
        /// These four amounts and counts are plain stored values. Nothing in this class works them
        /// out from prlist or from the other totals.
        /// </summary>
        public decimal sv_member_discount { get; set; }
        public decimal sv_member_total_money { get; set; }
        public decimal sv_order_total_money { get; set; }
        public decimal sv_product_num { get; set; }

        public decimal sv_give_change { get; set; }

        public string sv_catering_grade { get; set; }

        public decimal sv_coupon_amount { get; set; }

        public decimal sv_coupon_discount { get; set; }

        public decimal order_taste_total_money { get; set; }

        public string order_taste_money_detail { get; set; }

        /// <summary>
        /// 退货时需要
        /// </summary>
        public decimal product_taste_total_money { get; set; }

        /// <summary>
        /// 退货时需要
        /// </summary>
        public string product_taste_money_detail { get; set; }

        /// <summary>
        /// 退货单表需要
        /// </summary>
        public long id { get; set; }

        /// <summary>
        /// 退货原因
        /// </summary>
        public string return_cause { get; set; }

        /// <summary>
        /// 退货单表原卡
        /// </summary>
        public string member_card_no { get; set; }
        /// <summary>
        /// Used together with return_cause on return records.
        /// </summary>
        public string return_remark { get; set; }

        /// <summary>
        /// 退货临时使用
        /// </summary>
        public double sv_p_weight_bak { get; set; }
        /// <summary>
        /// Kept as an int while product_num is a double, so a backed-up quantity loses any
        /// fractional part.
        /// </summary>
        public int product_num_bak { get; set; }
    }
}
