using System;
namespace Selvania.Model
{
    /// <summary>
    /// 订单目录拓展表（美团接单，饿了么接单, 美团商家配送，自己配送。。。）
    /// </summary>
    public class OrderListExtendModel
    {
        /// <summary>
        /// sv_order_list_extend自增主键
        /// </summary>
        public long order_list_extend_id { get; set; }

        /// <summary>
        /// 每日流水号（1开始）
        /// </summary>
        public string everyday_serialnumber { get; set; }

        /// <summary>
        /// sv_order_list（order_id）
        /// </summary>
        public long order_id { get; set; }

        /// <summary>
        /// 美团（订单号、流水号）
        /// 展示订单号
        /// </summary>
        public string meituan_orderid_view { get; set; }

        /// <summary>
        /// 美团epoi_id
        /// </summary>
        public string meituan_epoi_id { get; set; }

        /// <summary>
        /// 美团支付方式（0未支付，1已支付，2货到付款）
        /// </summary>
        public int meituan_pay_type { get; set; }

        /// <summary>
        /// 收货人地址(序列化0)
        /// </summary>
        public string recipient_address { get; set; }

        /// <summary>
        /// 收货人姓名(序列化0)
        /// </summary>
        public string recipient_name { get; set; }

        /// <summary>
        /// 收货人电话(序列化0)
        /// </summary>
        public string recipient_phone { get; set; }

        /// <summary>
        /// 美团订单状态（1美团待商家确认  4商家已确认，5系统已配送，7已完成，8订单已取消，9退款中，10已退款）
        /// </summary>
        public int meituan_status { get; set; }

        /// <summary>
        /// 创建日期
        /// </summary>
        public DateTime sv_creation_date { get; set; }

        /// <summary>
        /// 创建人
        /// </summary>
        public int sv_created_by { get; set; }

        /// <summary>
        /// 最后修改日期
        /// </summary>
        public DateTime sv_modification_date { get; set; }

        /// <summary>
        /// 最后修改人
        /// </summary>
        public int sv_modified_by { get; set; }

        /// <summary>
        /// 假删除（true前台显示只是删除状态 false反之）
        /// </summary>
        public bool sv_is_active { get; set; }

        /// <summary>
        /// 无效字段
        /// </summary>
        public bool sv_enabled { get; set; }

        /// <summary>
        /// 备注字段
        /// </summary>
        public string sv_remark { get; set; }

        /// <summary>
        /// 配送费 元
        /// </summary>
        public double shipping_fee { get; set; }

        /// <summary>
        /// 订单来源 （0扫码点餐 1微信点餐 2美团外卖 3饿了么外卖 4线上商城 5下单盘机（平板，一体机，老K））
        /// </summary>
        public int sv_order_source { get; set; }

        /// <summary>
        /// 下单用户id
        /// </summary>
        public string user_id { get; set; }

        /// <summary>
        /// 美团订单id(对于美团接口而已)
        /// </summary>
        public long meituan_order_id { get; set; }

        /// <summary>
        /// 物流状态(1未出库 2待揽件; 3未签收; 4已签收; 99取消配送)
        /// </summary>
        public int logistics_code { get; set; }

        /// <summary>
        /// 物流状态 (枚举LogisticsStatus)
        /// </summary>
        public int logistics_status { get; set; }

        /// <summary>
        /// 轮询通知消息标识
        /// </summary>
        public EnumNotifyType notify_type { get; set; }

        /// <summary>
        /// 商家承担的优惠
        /// </summary>
        public decimal reduce_fee { get; set; }

        /// <summary>
        /// 优惠明细
        /// </summary>
        public string reduce_fee_info { get; set; }

        /// <summary>
        /// 退款描述字段
        /// </summary>
        public string refund_description { get; set; }

        /// <summary>
        /// 美团预约单状态(0否 1是)
        /// </summary>
        public int meituan_reserve_state { get; set; }

        /// <summary>
        /// 主动打印订单次数
        /// </summary>
        public int order_print_num { get; set; }

        /// <summary>
        /// 应收金额
        /// </summary>
        public decimal order_receivable { get; set; }

        /// <summary>
        /// 商品总数量
        /// </summary>
        public double sv_product_num { get; set; }

        /// <summary>
        /// 菜品详情
        /// </summary>
        public string detail { get; set; }

        /// <summary>
        /// 订单来源 0美团外卖   1饿了么外卖 2 微信自己
        /// </summary>
        public int sv_order_platform { get; set; }
    }
}
