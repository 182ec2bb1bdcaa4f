using System;
using System.Collections.Generic;

namespace Selvania.Model
{
    public class without_list
    {
        /// <summary>
        /// 流水记录号
        /// </summary>
        public int sv_without_list_id_offied { get; set; }
        /// <summary>
        /// 单号
        /// </summary>
        public string wt_nober { get; set; }
        /// <summary>
        /// 交易类型
        /// </summary>
        public string sv_order_list_id { get; set; }
        /// <summary>
        /// 订单号--操作员
        /// </summary>
        public string user_id { get; set; }
        /// <summary>
        /// 操作员
        /// </summary>
        public string wt_operator { get; set; }
        /// <summary>
        /// 订单时间
        /// </summary>
        public DateTime wt_datetime { get; set; }
        /// <summary>
        /// 是否已经被下单
        /// </summary>
        public int wt_state { get; set; }
        /// <summary>
        /// 订单商品集合
        /// </summary>
        public List<order_product> prlist { get; set; }

        /// <summary>
        /// 会员ID
        /// </summary>
        public string member_id { get; set; }

        /// <summary>
        /// 支付方式
        /// </summary>
        public EnumPayMent sv_payment { get; set; }

        /// <summary>
        /// 会员排队完成状态(餐饮接单状态)
        /// </summary>
        public int sv_order_state { get; set; }

        /// <summary>
        /// 是否有效,未被删除的订单为true
        /// </summary>
        public bool sv_is_active { get; set; }

        /// <summary>
        /// 新增人ID
        /// </summary>
        public string sv_created_by { get; set; }

        /// <summary>
        /// 修改日期
        /// </summary>
        public DateTime sv_modification_date { get; set; }

        /// <summary>
        /// 修改人ID
        /// </summary>
        public string sv_modified_by { get; set; }
        /// <summary>
        /// 操作人类型
        /// </summary>
        public int sv_operator_type { get; set; }

        /// <summary>
        /// 备注
        /// </summary>
        public string sv_remark { get; set; }
        /// <summary>
        /// 订单中间表ID
        /// </summary>
        public long sv_without_list_id { get; set; }

        /// <summary>
        /// 系统订单号
        /// </summary>
        public string sv_sys_ordernumber { get; set; }

        /// <summary>
        /// 订单中间表序号
        /// </summary>
        public long sv_order_nober_id { get; set; }

        /// <summary>
        /// 当前台位ID
        /// </summary>
        public int sv_table_id { get; set; }

        /// <summary>
        /// 用餐等级名称
        /// </summary>
        public string sv_catering_grade { get; set; }

        /// <summary>
        /// 用餐人数
        /// </summary>
        public int sv_person_num { get; set; }

        /// <summary>
        /// 订单来源
        /// </summary>
        public int sv_order_source { get; set; }
        /// <summary>
        /// 台位是否已合台，true已合台，false未合台
        /// </summary>
        public bool sv_table_is_together { get; set; }

        /// <summary>
        /// 同一台位继续加菜
        /// </summary>
        public bool ContinueToAddFood { get; set; }

        /// <summary>
        /// 外卖支付方式
        /// </summary>
        public EnumWithOrderPaymentType sv_payment_type { get; set; }

        /// <summary>
        /// 外卖顾客端下单后收银员是否接受
        /// 正常情况<餐饮/收银支持预约订单> 直接接受 不需要确认
        /// </summary>
        public EnumMobileOrderIsAccept sv_mobile_order_is_accept { get; set; }

        /// <summary>
        /// 商城购物车订单的在外卖排队管理中显示的订单类型
        /// </summary>
        public int sv_order_data_type { get; set; }

        /// <summary>
        /// 这笔订单使用的优惠券是否有效
        /// </summary>
        public bool sv_shop_order_is_active { get; set; }

        /// <summary>
        /// 支付状态
        /// </summary>
        public EnumShopPaymentStatus sv_shop_payment_status { get; set; }

        /// <summary>
        /// 顾客ID
        /// </summary>
        public int sv_shop_user_id { get; set; }

        /// <summary>
        /// 收货地址ID
        /// </summary>
        public int sv_receipt_id { get; set; }
        /// <summary>
        /// 失效订单类型
        /// </summary>
        public int sv_shop_order_failure { get; set; }

        /// <summary>
        /// 送货方式Id
        /// </summary>
        public int sv_shipping_methods { get; set; }
        /// <summary>
        /// 配送状态
        /// </summary>
        public int sv_delivery_status { get; set; }

        /// <summary>
        /// 会员折扣
        /// </summary>
        public decimal sv_member_discount { get; set; }

        /// <summary>
        /// 优惠券折扣
        /// </summary>
        public decimal sv_order_discount { get; set; }

        /// <summary>
        /// 优惠券ID
        /// </summary>
        public int sv_coupon_id { get; set; }

        /// <summary>
        /// 订单商品数量
        /// </summary>
        public decimal sv_product_num { get; set; }

        /// <summary>
        /// 订单应收金额
        /// </summary>
        public decimal sv_order_receivable { get; set; }
        /// <summary>
        /// 订单应付金额
        /// </summary>
        public decimal sv_order_actual_money { get; set; }

        /// <summary>
        /// 进销存到账记录id
        /// </summary>
        public int sv_record_id { get; set; }

        /// <summary>
        /// result 订单商品打印状态,0表示未打印，1表示已经打印
        /// </summary>
        public int sv_order_print_status { get; set; }

        /// <summary>
        /// 订单商品json列表,台位排队页面
        /// </summary>
        public string order_product_json_str { get; set; }

        /// <summary>
        /// 所属分店名称
        /// </summary>
        public string ThisShopName { get; set; }

        /// <summary>
        /// 订单商品json列表,移动端
        /// </summary>
        public string order_product_list_json { get; set; }

        /// <summary>
        /// 收货人姓名
        /// </summary>
        public string sv_receipt_name { get; set; }

        /// <summary>
        /// 收货人电话
        /// </summary>
        public string sv_receipt_phone { get; set; }
        /// <summary>
        /// 收货人地址
        /// </summary>
        public string sv_receipt_address { get; set; }

        /// <summary>
        /// 商家发货时间
        /// </summary>
        public DateTime? sv_deliver_goods_time { get; set; }

        /// <summary>
        /// 买家确认收货时间
        /// </summary>
        public DateTime? sv_confirm_receipt_time { get; set; }

        /// <summary>
        /// 区域名称
        /// </summary>
        public string sv_region_name { get; set; }

        /// <summary>
        /// 台位名称
        /// </summary>
        public string sv_table_name { get; set; }

        /// <summary>
        /// 开台时间
        /// </summary>
        public DateTime? sv_table_opendate { get; set; }

        /// <summary>
        /// 预点菜，收银提示类型 true提示预点菜提示，false提示接单操作
        /// </summary>
        public bool sv_isbeforehand { get; set; }

        /// <summary>
        /// 抹零金额
        /// </summary>
        public decimal WipeZero { get; set; }
    }
}
