using System;

namespace Selvania.Model
{
    /// <summary>
    /// 会员充值小票模板数据
    /// </summary>
    public class MemberTemplateData
    {
        /// <summary>
        /// 店铺名称
        /// </summary>
        public string ShopName { get; set; }
        /// <summary>
        /// 会员名称
        /// </summary>
        public string Name { get; set; }
        /// <summary>
        /// 会员等级
        /// </summary>
        public string LevelName { get; set; }
        /// <summary>
        /// 会员卡号
        /// </summary>
        public string CardNo { get; set; }
        /// <summary>
        /// 交易类型
        /// </summary>
        public string DealType { get; set; }
        /// <summary>
        /// 充值前余额
        /// </summary>
        public decimal AmountOfBefore { get; set; }
        /// <summary>
        /// 充值后余额
        /// </summary>
        public decimal AmountOfAfter { get; set; }
        /// <summary>
        /// 充值金额
        /// </summary>
        public decimal Amount { get; set; }
        /// <summary>
        /// 赠送金额
        /// </summary>
        public decimal AmountOfGive { get; set; }
        /// <summary>
        /// 支付方式
        /// </summary>
        public string PaymentMethod { get; set; }
        /// <summary>
        /// 操作时间
        /// </summary>
        public DateTime OperateTime { get; set; }
        /// <summary>
        /// 备注
        /// </summary>
        public string Note { get; set; }
    }
}
