namespace Selvania.Model
{
  /// <summary>
  /// One recharge row for a member, for display or export. The date is kept as a string, not a
  /// DateTime.
  /// </summary>
  public  class ChangModel
    {
        /// <summary>
        /// 会员号码
        /// </summary>
        public string sv_mr_cardno { get; set; }
        /// <summary>
        /// 充值商品或者项目名称
        /// </summary>
        public string sv_mcr_productname { get; set; }
        /// <summary>
        /// 会员名称
        /// </summary>
        public string sv_mr_name { get; set; }
        /// <summary>
        /// 充值次数
        /// </summary>
        public int sv_mcr_count { get; set; }
        /// <summary>
        /// 充值余额
        /// </summary>
        public decimal sv_mcr_money { get; set; }
        /// <summary>
        /// 充值方式
        /// </summary>
        public string sv_mcr_payment { get; set; }
        /// <summary>
        /// 操作员
        /// </summary>
        public string sv_mcr_operator { get; set; }
        /// <summary>
        /// 时间
        /// </summary>
        public string sv_mcr_date { get; set; }
        /// <summary>
        /// 消费员工
        /// </summary>
        public string consumeusername { get; set; }
        /// <summary>
        /// 将要冲入的会员的账号
        /// </summary>
        public string memberuserName { get; set; }
        public string sv_mcr_desc { get; set; }
        public string sv_employee_name { get; set; }

    }
}
