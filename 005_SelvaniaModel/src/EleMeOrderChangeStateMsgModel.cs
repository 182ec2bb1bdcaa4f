/*
 * Order state-change push; state uses EnumEleMeStatus, whose numbers are not sequential (valid=4,
 * settled=8, refunding=10).
 */
namespace Selvania.Model
{
    /// <summary>
    /// 订单操作消息数据实体 ,对用户和商户都会推送的消息
    /// </summary>
    public class EleMeOrderChangeStateMsgModel
    {
        public string orderId { get; set; }
        public EnumEleMeStatus state { get; set; }
        public long shopId { get; set; }
        public long updateTime { get; set; }
        public int role { get; set; }
    }
}
