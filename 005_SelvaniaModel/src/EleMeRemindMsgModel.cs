/*
 * Reminder push for a shop; remindId is a long here but a string in EleMeReplyReminderModel.
 */
namespace Selvania.Model
{
    /// <summary>
    /// 订单催单消息通知数据 ,对商户的推送
    /// 用户催单
    /// </summary>
    public class EleMeRemindMsgModel
    {
        public string orderId { get; set; }
        public long shopId { get; set; }
        public long remindId { get; set; }
        public long userId { get; set; }
        public long updateTime { get; set; }
    }
}
