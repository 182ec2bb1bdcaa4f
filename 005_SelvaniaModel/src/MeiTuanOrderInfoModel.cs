using System;
using System.Collections.Generic;

namespace Selvania.Model
{
    /// <summary>
    /// MeiTuan order as pushed. status holds the same numbers as EnumMeiTuanStatus. Money fields
    /// are double, so convert them to decimal before totalling.
    /// </summary>
    public class MeiTuanOrderInfoModel
    {
        /// <summary>
        /// 美团订单ID
        /// </summary>
        public long orderId { get; set; }
        /// <summary>
        /// 订单号
        /// </summary>
        public long orderIdView { get; set; }
        /// <summary>
        /// 商家提示
        /// </summary>
        public string caution { get; set; }
        /// <summary>
        /// 城市编号
        /// </summary>
        public long cityId { get; set; }
        /// <summary>
        /// 订单创建时间
        /// </summary>
        public Int64 ctime { get; set; }
        /// <summary>
        /// 订单更新时间
        /// </summary>
        public Int64 utime { get; set; }
        /// <summary>
        /// 当天订单序列号
        /// </summary>
        public string daySeq { get; set; }
        /// <summary>
        /// 配送时间,前端需要自己转成快递员上门等
        /// 排序 00:00 > 10:00 > 20:00
        /// </summary>
        public Int64 deliveryTime { get; set; }
        /// <summary>
        /// 门店ID
        /// </summary>
        public string ePoiId { get; set; }
        /// <summary>
        /// 是否开发票
        /// 0：未开发票
        /// 电子发票
        /// 1：普通发票
        /// </summary>
        public int hasInvoiced { get; set; }
        /// <summary>
        /// 发票抬头
        /// </summary>
        public string invoiceTitle { get; set; }
        /// <summary>
        /// Y:是老顾客 N:不是老顾客
        /// </summary>
        public string isFavorites { get; set; }
        /// <summary>
        /// 是否门店微信免密下第一单:
        /// true: 第一单
        /// false: 不是
        /// </summary>
        public Boolean isPoiFirstOrder { get; set; }
        /// <summary>
        /// 0：否1：是（三方配送）
        /// </summary>
        public int isThirdShipping { get; set; }
        /// <summary>
        /// 纬度
        /// </summary>
        public double latitude { get; set; }
        /// <summary>
        /// 经度
        /// </summary>
        public double longitude { get; set; }
        /// <summary>
        /// 数值越小，配送越靠前
        /// </summary>
        public int logisticsCode { get; set; }
        /// <summary>
        /// 订单原价
        /// </summary>
        public double originalPrice { get; set; }
        /// <summary>
        /// 支付类型
        /// </summary>
        public int payType { get; set; }
        /// <summary>
        /// 门店地址（已经作废，用第三方的信息吧）
        /// </summary>
        public string poiAddress { get; set; }
        /// <summary>
        /// 门店名称（已经作废，用第三方的信息吧）
        /// </summary>
        public string poiName { get; set; }
        /// <summary>
        /// 门店电话（已经作废，用第三方的信息吧）
        /// </summary>
        public string poiPhone { get; set; }
        /// <summary>
        /// 三方物流送餐地址:
        /// 在"三方物流配送"下生效; 
        /// 需粘贴该地址与配送员确认送餐地址。
        /// </summary>
        public string recipientAddress { get; set; }
        /// <summary>
        /// 收餐人
        /// </summary>
        public string recipientName { get; set; }
        /// <summary>
        /// 收餐人电话,已经过期的不能再拨打，需要拨打分机号
        /// </summary>
        public string recipientPhone { get; set; }
        /// <summary>
        /// 配送员手机号: 
        /// 在"三方物流配送"下生效;
        /// 配送员配送时,可拨打该号码联系配送员
        /// </summary>
        public string shipperPhone { get; set; }
        /// <summary>
        /// 配送费
        /// </summary>
        public double shippingFee { get; set; }
        /// <summary>
        /// 订单状态 
        /// 1：用户已提交订单（等待商家接单）
        /// 2：已推送门店
        /// 4：商家已接单（等待配送）
        /// 8：已完结
        /// 9：已取消
        /// 10：商家已发起退款
        /// </summary>
        public int status { get; set; }
        /// <summary>
        /// 总价
        /// </summary>
        public double total { get; set; }
         /// <summary>
        /// 菜品列表
        /// </summary>
        public List<MeiTuanOrderProductModel> orderProductList { get; set; }
        /// <summary>
        /// 详情
        /// </summary>
        public string detail { get; set; }
        /// <summary>
        /// 用户ID
        /// </summary>
        public string user_id { get; set; }
        /// <summary>
        /// 配送状态
        /// </summary>
        public int logisticsStatus { get; set; }
        /// <summary>
        /// 一些额外的信息
        /// </summary>
        public string extras { get; set; }
        /// <summary>
        /// 活动信息
        /// </summary>
        public string reduce_fee_info { get; set; }
        /// <summary>
        /// 订单拓展字段
        /// </summary>
        public List<MeiTuanOrderExtras> Extraslist { get; set; }
        /// <summary>
        /// 退单原因描述
        /// </summary>
        public string refund_description { get; set; }
    }
}
