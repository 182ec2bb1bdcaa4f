using System;

namespace Selvania.Model
{
    /// <summary>
    /// 外卖订单信息
    /// </summary>
    public class TakeOutFoodOrderInfoModel
    {
        /// <summary>
        /// 流水号
        /// </summary>
        public string order_running_id { get; set; }

        /// <summary>
        /// 下单日期
        /// </summary>
        public DateTime order_datetime { get; set; }

        /// <summary>
        /// 商家实收金额 以厘为单位
        /// </summary>
        public decimal order_receivable { get; set; }

        /// <summary>
        /// 支付类型 online（在线支付），cash（货到付款）（目前支持货到付款）
        /// </summary>
        public string order_payment { get; set; }

        /// <summary>
        /// 金额，以厘(1元 = 1000厘)为单位
        /// </summary>
        public decimal order_money { get; set; }

        /// <summary>
        /// 订单状态（返回小于2，其它请忽略） 1:订单校验中 2:有效订单
        /// </summary>
        public int order_state { get; set; }
        /// <summary>
        /// 美团反结账
        /// </summary>
        public bool sv_isthepen { get; set; }

        /// <summary>
        /// 商品数量
        /// </summary>
        public double sv_product_num { get; set; }

        /// <summary>
        /// 用餐人数
        /// </summary>
        public int sv_person_num { get; set; }

        /// <summary>
        /// 门店内部订单号
        /// </summary>
        public string everyday_serialnumber { get; set; }

        /// <summary>
        /// 订单Id
        /// </summary>
        public Int64 order_id { get; set; }

        /// <summary>
        /// 美团订单号
        /// </summary>
        public string meituan_orderid_view { get; set; }

        /// <summary>
        /// Gets or sets the order_epoi_id.门店ID
        /// </summary>
        public string meituan_epoi_id { get; set; }

        /// <summary>
        /// 美团支付状态-用来判断是否需要打印订单小票使用
        /// </summary>
        public int meituan_pay_type { get; set; }

        /// <summary>
        /// 地址
        /// </summary>
        public string recipient_address { get; set; }

        /// <summary>
        /// 联系人姓名
        /// </summary>
        public string recipient_name { get; set; }

        /// <summary>
        /// 客户电话
        /// </summary>
        public string recipient_phone { get; set; }

        /// <summary>
        /// 美团订单状态
        /// </summary>
        public int meituan_status { get; set; }

        /// <summary>
        /// 下单时间
        /// </summary>
        public DateTime sv_creation_date { get; set; }

        /// <summary>
        /// 备注
        /// </summary>
        public string sv_remark { get; set; }

        /// <summary>
        /// 配送费
        /// </summary>
        public decimal shipping_fee { get; set; }

        /// <summary>
        /// 0正常门店 1混合门店 2旗舰门店 3外卖门店
        /// </summary>
        public int sv_order_source { get; set; }

        /// <summary>
        /// 美团订单ID
        /// </summary>
        public long meituan_order_id { get; set; }

        /// <summary>
        /// 配送状态
        /// </summary>
        public int logistics_code { get; set; }

        /// <summary>
        /// 订单同步状态
        /// </summary>
        public int logistics_status { get; set; }

        /// <summary>
        /// 推送类型
        /// </summary>
        public int notify_type { get; set; }

        /// <summary>
        /// 操作优惠总金额。
        /// <para>外卖费+优惠=订单实付</para>
        /// </summary>
        public decimal reduce_fee { get; set; }

        /// <summary>
        /// Gets or sets the Reduce Fee Info.<para>优惠详情</para>
        /// </summary>
        public string reduce_fee_info { get; set; }

        /// <summary>
        /// 退款原因详细描述
        /// </summary>
        public string refund_description { get; set; }

        /// <summary>
        /// 预约单状态
        /// </summary>
        public int meituan_reserve_state { get; set; }

        /// <summary>
        /// 是否已经打印
        /// </summary>
        public int order_print_num { get; set; }
       
        /// <summary>
        /// 订单商品json
        /// </summary>
        public string order_product_json { get; set; }
    }


    /// <summary>
    ///  向美团Api外卖订单模型（APi界面专用，不使用）
    /// </summary>
    public class TakeOutFoodOrderInfoAPIDataModel
    { 
    }

}
