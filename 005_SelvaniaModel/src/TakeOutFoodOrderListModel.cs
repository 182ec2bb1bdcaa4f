using System;

namespace Selvania.Model
{
    /// <summary>
    /// One takeout order row for the order list. sv_remark is an int hold flag, separate from
    /// sv_remarks, which is the note text.
    /// </summary>
    public class TakeOutFoodOrderListModel
    {
        /// <summary>
        /// 流水单号
        /// </summary>
        public string order_running_id { get; set; }
        /// <summary>
        /// 下单时间
        /// </summary>
        public DateTime order_datetime { get; set; }
        /// <summary>
        /// 订单金额
        /// </summary>
        public decimal order_receivable { get; set; }
        /// <summary>
        /// 操作人
        /// </summary>
        public string user_id { get; set; }
        /// <summary>
        /// 订单ID
        /// </summary>
        public Int64 order_id { get; set; }
        /// <summary>
        /// 订单状态
        /// </summary>
        public int order_state { get; set; }
        /// <summary>
        /// 订单折扣
        /// </summary>
        public decimal order_discount { get; set; }
        /// <summary>
        /// 备注
        /// </summary>
        public string sv_remarks { get; set; }
        /// <summary>
        /// 是否挂单
        /// </summary>
        public Boolean sv_isthepen { get; set; }
        /// <summary>
        /// 订单来源表示
        /// </summary>
        public int sv_order_source { get; set; }
        /// <summary>
        /// 商品数量
        /// </summary>
        public double sv_product_num { get; set; }
        /// <summary>
        /// 每天的创建单的序号
        /// sv_order_source 中等于1的时候才有，取matuan_order_id 前面一段
        /// </summary>
        public string everyday_serialnumber { get; set; }
        /// <summary>
        /// 美团订单的short的id
        /// </summary>
        public string meituan_orderid_view { get; set; }
        /// <summary>
        /// 美团门店号
        /// </summary>
        public string meituan_epoi_id { get; set; }
        /// <summary>
        /// 支付类型
        /// </summary>
        public int meituan_pay_type { get; set; }
        /// <summary>
        /// 用户地址
        /// </summary>
        public string recipient_address { get; set; }
        /// <summary>
        /// 用户名称
        /// </summary>
        public string recipient_name { get; set; }
        /// <summary>
        /// 用户手机号
        /// </summary>
        public string recipient_phone { get; set; }
        /// <summary>
        /// 美团接单状态 8 已经接单
        /// </summary>
        public int meituan_status { get; set; }
        /// <summary>
        /// 挂单 1 挂单
        /// </summary>
        public int sv_remark { get; set; }
        /// <summary>
        /// 配送费
        /// </summary>
        public decimal shipping_fee { get; set; }
        /// <summary>
        /// 美团订单ID
        /// </summary>
        public Int64 meituan_order_id { get; set; }
        /// <summary>
        /// 物流状态code码
        /// </summary>
        public string logistics_code { get; set; }
        /// <summary>
        /// 物流状态
        /// </summary>
        public int logistics_status { get; set; }
        /// <summary>
        /// 用于打印的菜品列
        /// </summary>
        public string orderproductjson { get; set; }
        /// <summary>
        /// 店铺活动优惠金额
        /// </summary>
        public decimal reduce_fee { get; set; }
    }
}
