namespace Selvania.Model
{
    /// <summary>
    /// Compact member summary. Points are held as decimal here, while MemberImportEntitycs uses
    /// int.
    /// </summary>
    public class MemberInfoModel
    {
        /// <summary>
        /// 会员id
        /// </summary>
        public string member_id { get; set; }

        /// <summary>
        ///  店铺id
        /// </summary>
        public string user_id { get; set; }

        /// <summary>
        /// 卡号
        /// </summary>
        public string sv_mr_cardno { get; set; }

        /// <summary>
        /// 编号
        /// </summary>
        public string sv_mr_mobile { get; set; }

        /// <summary>
        /// 会员的具体名称
        /// </summary>
        public string sv_mr_name { get; set; }

        /// <summary>
        /// 会员卡级别
        /// </summary>
        public string sv_ml_name { get; set; }

        /// <summary>
        /// 头像
        /// </summary>
        public string sv_mr_headimg { get; set; }

        /// <summary>
        /// 余额
        /// </summary>
        public decimal sv_mw_availableamount { get; set; }

        /// <summary>
        /// 积分
        /// </summary>
        public decimal sv_mw_availablepoint { get; set; }

        /// <summary>
        /// 该会员预约了几个
        /// </summary>
        public decimal order_total { get; set; }
    }
}
