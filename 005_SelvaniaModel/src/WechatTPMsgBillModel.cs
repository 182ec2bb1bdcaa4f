namespace Selvania.Model
{
    /// <summary>
    /// 模板消息推送（可单个用户推送）
    /// </summary>
    public class WechatTPMsgBillModel
    {
        /// <summary>
        /// 微信用户的openid值
        /// </summary>
        public string OpenId { get; set; }


        #region 调用模板消息传入的参数
        /// <summary>
        /// 模板消息的模板ID
        /// </summary>
        public string Template_id { get; set; }
        /// <summary>
        /// 点击跳转则链接的URL连接
        /// </summary>
        public string Url { get; set; }
        /// <summary>
        /// 第一行的标题
        /// </summary>
        public string FirstTitle { get; set; }
        #endregion


        /// <summary>
        /// 邮箱/微信：
        /// </summary>
        public string MemberTotalMoney { get; set; }
        /// <summary>
        /// 积分总余额：
        /// </summary>
        public string FitTotalMoney { get; set; }
        /// <summary>
        /// 会员卡累计消费
        /// </summary>
        public string MemberConsumptionTotal { get; set; }
        /// <summary>
        /// 优惠券余额
        /// </summary>
        public string CashBalance { get; set; }
        /// <summary>
        /// 储值里余额/
        /// </summary>
        public string TotalIncome { get; set; }


        /// <summary>
        /// 会员卡到期时间
        /// </summary>
        public string expiryDate { get; set; }
        /// <summary>
        /// 本次交易的积分
        /// </summary>
        public string orderTotal { get; set; }


        /// <summary>
        /// 模板最后一行的备注
        /// </summary>
        public string Remarks { get; set; }

    }
}
