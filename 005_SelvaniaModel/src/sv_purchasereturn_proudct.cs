namespace Selvania.Model
{
	/// <summary>
	/// 实体类sv_purchasereturn_proudct 。(属性说明自动提取数据库字段的描述信息)
	/// </summary>
	public class sv_purchasereturn_proudct
	{
        /// <summary>
        /// The empty constructor leaves the strings null and the numbers at zero.
        /// </summary>
        public sv_purchasereturn_proudct()
        { }
        #region Model

		/// <summary>
		/// 退还货物id
		/// </summary>
		public int purchasereturn_pid { get; set; }
		/// <summary>
		/// 退还货物名字
		/// </summary>
        public string purchasereturn_pname { get; set; }
		/// <summary>
		/// 货号
		/// </summary>
        public string purchasereturn_pcode { get; set; }
		/// <summary>
		/// 货物单位
		/// </summary>
        public string purchasereturn_danwei { get; set; }
        /// <summary>
        /// 数量
        /// </summary>
        public int purchasereturn_pnum { get; set; }
		/// <summary>
		/// 退货进价
		/// </summary>
		public decimal purchasereturn_price { get; set; }
		/// <summary>
		/// 退还货物总额
		/// </summary>
		public decimal purchasereturn_toolprice { get; set; }
        /// <summary>
        /// user_id is a plain string with no format enforced.
        /// </summary>
        public string user_id { get; set; }
        /// <summary>
        /// 退货商品付款状态
        /// </summary>
        public int purchasereturn_psate { get; set; }
		
        #endregion
	}
}
