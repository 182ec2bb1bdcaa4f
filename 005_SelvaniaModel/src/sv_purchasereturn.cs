using System;
namespace Selvania.Model
{
	/// <summary>
	/// 实体类sv_purchasereturn 。(属性说明自动提取数据库字段的描述信息)
	/// </summary>
	public class sv_purchasereturn
	{
        /// <summary>
        /// The empty constructor leaves every DateTime at MinValue, strings null and numbers at
        /// zero.
        /// </summary>
        public sv_purchasereturn()
        { }
        #region Model

        /// <summary>
		/// 退货单
		/// </summary>
		public int purchasereturn_id { get; set; }
        
        /// <summary>
        /// 退货单号
        /// </summary>
        public string purchasereturn_number { get; set; }
		/// <summary>
		/// 退还货物总金额
		/// </summary>
		public decimal purchasereturn_total_sum { get; set; }
		/// <summary>
		/// 已付金额
		/// </summary>
		public decimal purchasereturn_amount_paid { get; set; }
        /// <summary>
        /// 付款方式
        /// </summary>
        public string purchasereturn_payment { get; set; }
		/// <summary>
		/// 其他费用
		/// </summary>
		public decimal purchasereturn_other_menoy { get; set; }
        /// <summary>
        /// 退货备注
        /// </summary>
        public string purchasereturn_node { get; set; }
		/// <summary>
		/// 退货日期
		/// </summary>
        public DateTime purchasereturn_date { get; set; }

        /// <summary>
        /// 供应商
        /// </summary>
        public int sv_suid { get; set; }
        /// <summary>
        /// 操作人
        /// </summary>
        public string purchasereturn_operator { get; set; }
        /// <summary>
        /// 退货单状态
        /// </summary>
        public int purchasereturn_sate { get; set; }
		/// <summary>
		/// 最后修改时间
		/// </summary>
		public DateTime sv_modification_date { get; set; }
		/// <summary>
		/// 修改人
		/// </summary>
        public string sv_modified_by { get; set; }
		/// <summary>
		/// 是否激活
		/// </summary>
        public bool sv_is_active { get; set; }
		/// <summary>
		/// 备注
		/// </summary>
        public string sv_remark { get; set; }
		/// <summary>
		/// 转出仓库Id
		/// </summary>
        public string sv_orgwarehouse_id { get; set; }
		/// <summary>
		/// 转入仓库Id
		/// </summary>
        public string sv_targetwarehouse_id { get; set; }
		/// <summary>
		/// 关联编码
		/// </summary>
        public string sv_associated_code { get; set; }
		/// <summary>
		/// 类型(1为采购，2为盘点)
		/// </summary>
		public int sv_type { get; set; }
		
        #endregion
	}
}
