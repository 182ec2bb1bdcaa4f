namespace Selvania.Model
{
    /// <summary>
    /// Refund push. notifyType binds to EnumNotifyType, where apply is 1, so the numbers line up
    /// with the codes listed on that field.
    /// </summary>
    public class MeiTuanOrderRefundModel
    {
        /// <summary>
        /// 1：退款申请(用户申请退款)
        /// 2:商家同意(商家同意退款)
        /// 3：商家拒绝(商家拒绝退款)
        /// 4：用户取消退款
        /// 5：用户申请退款仲裁
        /// 6：商家拒绝退款且用户取消退款
        /// </summary>
        public EnumNotifyType notifyType { get; set; }
        /// <summary>
        /// 美团订单号id
        /// </summary>
        public long orderId { get; set; }
        /// <summary>
        /// 操作原因
        /// </summary>
        public string reason { get; set; }
    }
}
