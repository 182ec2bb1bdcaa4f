namespace Selvania.Model
{
    /// <summary>
    /// 赊账还款参数模型类
    /// </summary>
    public class RepaymentParameterModel
    {
        /// <summary>
        /// 订单号
        /// </summary>
        public string orderId { get; set; }

        /// <summary>
        /// 收银实际回款金额
        /// </summary>
        public decimal money { get; set; }

        /// <summary>
        /// 会员ID
        /// </summary>
        public long memberid { get; set; }

        /// <summary>
        /// 记录现金支付方式名称
        /// </summary>
        public string sv_payment_method_name { get; set; }

        /// <summary>
        /// 用户输入备注信息、其它支付方式
        /// </summary>
        public string sv_note { get; set; }

        /// <summary>
        /// 支付方式中支付金额
        /// </summary>
        public decimal sv_money { get; set; }

        /// <summary>
        /// 操作员
        /// </summary>
        public  string sv_operator { get; set; }
        /// <summary>
        /// 最大赊欠金额
        /// </summary>
        public decimal maximum { get; set; }
    }
}
