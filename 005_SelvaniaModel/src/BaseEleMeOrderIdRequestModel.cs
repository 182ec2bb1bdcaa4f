using System.Collections.Generic;

namespace Selvania.Model
{
    /// <summary>
    /// Base for requests that need only an order id. The derived request types inherit orderId from
    /// here.
    /// </summary>
    public class BaseEleMeOrderIdModel
    {
        /// <summary>
        /// 订单ID
        /// </summary>
        public string orderId { get; set; }
    }
    /// <summary>
    /// 根据OrderIds获取订单列表参数实体
    /// </summary>
    public class EleMeGetOrdersByOrderIdsModel
    {
        /// <summary>
        /// 订单ID
        /// </summary>
        public List<string> orderIds { get; set; }
    }
    /// <summary>
    /// 取消订单
    /// </summary>
    public class EleMeCancelOrderLiteModel : BaseEleMeOrderIdModel
    {
        /// <summary>
        /// 取消原因标签类型
        /// 如果配置了类型list（调用GetCancelTypeList接口），聚合平台取消原因必须上报以下字段中的其中一个值：
        ///code（原因code编码）
        ///describe（原因描述）
        ///type（原因分类）
        /// </summary>
        public string type { get; set; }
        /// <summary>
        /// 取消原因描述，需要长度，可文本补充
        /// </summary>
        public string remark { get; set; }
    }
    /// <summary>
    /// 拒绝订单退单
    /// </summary>
    public class EleMeDisagreeRefundLiteModel : BaseEleMeOrderIdModel
    {
        /// <summary>
        /// 拒绝退单原因，最大长度500
        /// </summary>
        public string reason { get; set; }
    }
    /// <summary>
    /// 回复用户催单
    /// </summary>
    public class EleMeReplyReminderModel
    {
        /// <summary>
        /// 催单token
        /// </summary>
        public string remindId { get; set; }
        /// <summary>
        /// 回复消息类型
        /// AUTO_REPLY（自动回复）
        /// PASSIVE_REPLY（被动回复）
        /// PROACTIVE_REPLY（主动回复）
        /// </summary>
        public string type { get; set; }
        /// <summary>
        /// 回复内容
        ///当type==ALREADY_FOOD_IN_HAND时，此处可为空
        /// </summary>
        public string content { get; set; }
    }
    /// <summary>
    /// 商户呼叫配送
    /// </summary>
    public class EleMeCallDeliveryModel : BaseEleMeOrderIdModel
    {
        /// <summary>
        /// 小费，单位分。取值范围 (0-200)，不传或者传0默认无小费。
        /// </summary>
        public int fee { get; set; }
    }
    /// <summary>
    /// 设置饿了么在线退款是否可用
    /// </summary>
    public class EleMeSetOnlineRefundModel
    {
        /// <summary>
        /// 饿了么门店id
        /// </summary>
        public long shopId { get; set; }
        /// <summary>
        /// 设置是否可用
        /// true / false
        /// </summary>
        public bool enable { get; set; }
    }
}
