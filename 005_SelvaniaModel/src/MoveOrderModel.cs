using System;
using System.Collections.Generic;

namespace Selvania.Model
{
    /// <summary>
    /// A moved order together with its line items in ProductList. Unset DateTime fields read as
    /// MinValue.
    /// </summary>
    public class MoveOrderListModel
    {
        /// <summary>
        /// 自增主键
        /// </summary>		
        public int sv_move_order_id { get; set; }


        /// <summary>
        /// 操作员Id
        /// </summary>		
        public string user_id { get; set; }


        /// <summary>
        /// 会员编号
        /// </summary>		
        public string member_id { get; set; }

        /// <summary>
        /// 订单编号
        /// </summary>		
        public object sv_order_number { get; set; }


        /// <summary>
        /// 支付方式
        /// </summary>		
        public string order_payment { get; set; }


        /// <summary>
        /// 添加日期
        /// </summary>		
        public DateTime sv_order_adddate { get; set; }


        /// <summary>
        /// 订单备注
        /// </summary>		
        public string sv_order_remarks { get; set; }


        /// <summary>
        /// 折扣
        /// </summary>		
        public decimal order_discount { get; set; }


        /// <summary>
        /// 商品总额
        /// </summary>		
        public decimal sv_price_total { get; set; }


        /// <summary>
        /// 订单状态
        /// </summary>		
        public int order_state { get; set; }
        /// <summary>
        /// The product count is double, so fractional quantities are allowed.
        /// </summary>
        public double sv_product_num { get; set; }

        /// <summary>
        /// 店铺id
        /// </summary>		
        public int sv_shop_user_id { get; set; }


        /// <summary>
        /// 收货地址Id
        /// </summary>		
        public int sv_receipt_id { get; set; }


        /// <summary>
        /// 送货方式 0配送  1自提
        /// </summary>		
        public int sv_shipping_methods { get; set; }


        /// <summary>
        /// 配送费
        /// </summary>		
        public decimal sv_prduct_freight { get; set; }


        /// <summary>
        /// 使用优惠卷id
        /// </summary>		
        public int sv_coupon_id { get; set; }


        /// <summary>
        /// 配送发货状态 （状态转换，参考 _Open_Constant.SendDishesStatus_SendDishesStatus）
        /// </summary>		
        public int sv_delivery_status { get; set; }


        /// <summary>
        /// 应收款
        /// </summary>		
        public decimal order_receivable { get; set; }

        /// <summary>
        /// 联系人姓名
        /// </summary>		
        public string sv_contact_name { get; set; }


        /// <summary>
        /// 联系人电话
        /// </summary>		
        public string sv_contact_phone { get; set; }


        /// <summary>
        /// 配送员配送时间
        /// </summary>		
        public DateTime sv_delivery_time { get; set; }


        /// <summary>
        /// 物流单号
        /// </summary>		
        public string sv_billoflading { get; set; }


        /// <summary>
        /// 配送副员完成时间
        /// </summary>		
        public DateTime sv_finish_time { get; set; }


        /// <summary>
        /// 商家设置的员发送时间
        /// </summary>		
        public DateTime sv_shop_delivery_time { get; set; }


        /// <summary>
        /// - 配送员接单时间
        /// </summary>		
        public DateTime sv_receiving_time { get; set; }

        /// <summary>
        /// The four address parts below are joined by getShopAddress.
        /// </summary>
        public string province_name { get; set; }

        public string city_name { get; set; }
        public string district_name { get; set; }
        public string sv_receipt_address { get; set; }

        public string sv_receipt_name { get; set; }

        public string sv_receipt_phone { get; set; }

        /// <summary>
        /// String concatenation treats a null part as empty. For example, "A", null, "C" and "D"
        /// give "ACD". No separator is added between the parts.
        /// </summary>
        public String getShopAddress
        {
            get
            {
                return this.province_name+this.city_name+this.district_name+this.sv_receipt_address;
            }
        }

        /// <summary>
        /// ProductList is not initialised and stays null until assigned.
        /// </summary>
        public List<MoveOrderProductModel> ProductList { get; set; }


        /// <summary>
        /// 假删除
        /// </summary>		
        public bool sv_is_active { get; set; }


        /// <summary>
        /// 配送员id
        /// </summary>		
        public string sv_pickup_user_id { get; set; }


        /// <summary>
        /// 账号删除
        /// </summary>		
        public bool sv_merchant_deleted { get; set; }


        /// <summary>
        /// 客户删除
        /// </summary>		
        public bool sv_customer_deleted { get; set; }


        /// <summary>
        /// 操作人类型：0手动 1打印机操作
        /// </summary>		
        public int sv_operator_type { get; set; }


        /// <summary>
        /// 最后修改日期
        /// </summary>		
        public DateTime sv_modification_date { get; set; }


        /// <summary>
        /// 最后修改人
        /// </summary>		
        public string sv_modified_by { get; set; }


        /// <summary>
        ///会员折扣金额       
        /// </summary>		
        public decimal sv_member_discount { get; set; }
        /// <summary>
        /// 桌位Id
        /// </summary>
        public int sv_table_id { get; set; }
        /// <summary>
        /// 桌数
        /// </summary>
        public string sv_catering_grade { get; set; }
        /// <summary>
        /// 人数
        /// </summary>
        public int sv_person_num { get; set; }
    }
    /// <summary>
    /// Extends order_product with cart, discount and evaluation fields.
    /// </summary>
    public class MoveOrderProductModel : order_product
    {
        /// <summary>
        /// 自增主键
        /// </summary>		
        public int sv_order_product_id { get; set; }


        /// <summary>
        /// 菜品Id
        /// </summary>		
        public int product_id { get; set; }


        /// <summary>
        /// 添加时间
        /// </summary>		
        public DateTime sv_order_adddate { get; set; }

        /// <summary>
        /// The quantity is double, so fractional amounts are possible.
        /// </summary>
        public double sv_product_num { get; set; }
        /// <summary>
        /// 商品单价
        /// </summary>		
        public decimal sv_product_unitprice { get; set; }


        /// <summary>
        /// 商品总额，折扣后
        /// </summary>		
        public decimal sv_product_total { get; set; }


        /// <summary>
        /// 订单编号
        /// </summary>		
        public string sv_order_number { get; set; }


        /// <summary>
        /// sv_cart_id is a plain int with no default other than zero.
        /// </summary>
        public int sv_cart_id { get; set; }


        /// <summary>
        /// 商品原折扣
        /// </summary>		
        public decimal product_orig_discount { get; set; }


        /// <summary>
        /// 商品折扣
        /// </summary>		
        public decimal product_discount { get; set; }


        /// <summary>
        /// 商品原价
        /// </summary>		
        public decimal product_price { get; set; }


        /// <summary>
        /// 商品名称
        /// </summary>		
        public string product_name { get; set; }


        /// <summary>
        /// 是否已评价
        /// </summary>
        public bool sv_is_evaluate
        {
            // This is a plain auto property that defaults to false.
            get;
            set;
        }


        /// <summary>
        /// 评价星级 1-5星
        /// </summary>		
        public int sv_evaluate_num
        {
            // The comment above says 1 to 5 stars, but nothing here enforces that range, and the
            // default is 0.
            get;
            set;
        }
    }

}
