using System;
namespace Selvania.Model
{
    /// <summary>
    /// This model mixes dealer order fields with order-status and account fields. Any DateTime that
    /// is not set stays DateTime.MinValue.
    /// </summary>
    public class sv_distributororder
    {

        ///<summary>
        ///经销商订单ID
        ///</summary> 
        public string sv_order_id { get; set; }

        ///<summary>
        ///定制机订单编号
        ///</summary> 
        public string order_id { get; set; }

        ///<summary>
        ///具体内容
        ///</summary> 
        public string sv_do_content { get; set; }

        ///<summary>
        ///实际付款
        ///</summary> 
        public decimal sv_do_price { get; set; }

        ///<summary>
        ///总原价
        ///</summary> 
        public decimal sv_do_originalprice { get; set; }

        #region sv_do_date

        /// <summary>   
        /// 下单时间  (空);   
        /// </summary> 
        public DateTime sv_do_date { get; set; }

        #endregion

        ///<summary>
        ///经销商ID
        ///</summary> 
        public int distributor_id { get; set; }

        ///<summary>
        ///用户编号
        ///</summary> 
        public string user_id { get; set; }

        ///<summary>
        ///状态
        ///</summary> 
        public int orderstatus_id { get; set; }

        ///<summary>
        ///经销商名称
        ///</summary> 
        public string sv_d_name { get; set; }

        ///<summary>
        ///订单状态
        ///</summary> 
        public string sv_dos_name { get; set; }

        ///<summary>
        ///支付方式
        ///</summary> 
        public string sv_paytype { get; set; }

        ///<summary>
        ///优惠价格
        ///</summary> 
        public double sv_preferentialprice { get; set; }

        /// <summary>
        /// order_count is a plain value. Nothing in this class computes it.
        /// </summary>
        public int order_count { get; set; }

        ///<summary>
        ///积分
        ///</summary> 
        public double sv_dw_point { get; set; }

        ///<summary>
        ///男機相关字段-s
        ///</summary> 
        public string sv_us_name { get; set; }

        ///<summary>
        ///男機相关字段-e
        ///</summary> 
        public string sv_salesversion { get; set; }

        /// <summary>
        /// sv_salesversionid is the numeric counterpart of sv_salesversion. The two are not kept in
        /// sync here.
        /// </summary>
        public int sv_salesversionid { get; set; }

        /// <summary>
        /// This is non-nullable, so an unset expiration reads as DateTime.MinValue and not as null.
        /// </summary>
        public DateTime sv_versionexpiration { get; set; }

        public string sv_operator { get; set; }

        public string sv_versionunit { get; set; }

        public string sv_ul_mobile { get; set; }

        public DateTime sv_paymentdate { get; set; }

        /// <summary>
        /// These are the only named states. The numbers must match the integers stored in
        /// sms_mealstatus.
        /// </summary>
        public enum Sms_mealstatus
        { 待付款 = 0,已付款 = 1,核审中 = 2,已完 = 3 }

        ///<summary>
        ///订单状态
        ///</summary> 
        public int sms_mealstatus { get; set; }
        ///<summary>
        ///v订单状态
        ///</summary> 
        public string sms_mealstatusName
        {
            // The setter keeps a value so that deserialisation and binding can assign to the
            // property. The getter never reads that stored value.
            set
            {
                _sms_mealstatusName = value;
            }
            // The getter always derives the name from sms_mealstatus. A value outside 0 to 3 has
            // no enum name, so ToString returns the digits, for example 5 gives "5".
            get { return ((Sms_mealstatus)this.sms_mealstatus).ToString(); }
        }
        /// <summary>
        /// This starts as an empty string and only the setter writes to it.
        /// </summary>
        private string _sms_mealstatusName = "";

        ///<summary>
        ///门店数量
        ///</summary> 
        public int ShopNumber { get; set; }

        ///<summary>
        ///是否增加过门店
        ///</summary> 
        public int IsAddShop { get; set; }

        /// <summary>
        /// 购买店铺数量
        /// </summary>
        public int sv_buyshopnumber { get; set; }

        /// <summary>
        /// 身份证号
        /// </summary>
        public string sv_ul_acountno { get; set; }
    }

    /// <summary>
    /// The amount fields are double here, while discount is decimal. Mixing them needs an explicit
    /// conversion.
    /// </summary>
    public class sv_distributororderdata
    {

        public int sv_id { get; set; }

        ///<summary>
        ///订单ID
        ///</summary> 
        public string sv_order_id { get; set; }

        ///<summary>
        ///经销商ID
        ///</summary> 
        public int sv_distributor_id { get; set; }

        ///<summary>
        ///订单具体内容
        ///</summary> 
        public string sv_order_content { get; set; }

        ///<summary>
        ///应收/(类入账)
        ///</summary> 
        public double sv_receivable { get; set; }

        ///<summary>
        ///应付/(负入账)
        ///</summary> 
        public double sv_payable { get; set; }

        ///<summary>
        ///实收/(负入账)
        ///</summary> 
        public double sv_realpaid { get; set; }

        ///<summary>
        ///未收款(取消状态:0，2)
        ///</summary> 
        public int sv_orderstatu { get; set; }

        #region sv_ordercreationdate

        /// <summary>   
        /// 订单生成时间  (空);   
        /// </summary> 
        public DateTime sv_ordercreationdate { get; set; }

        #endregion

        #region sv_paymentdate

        /// <summary>   
        /// 付款时间  (空);   
        /// </summary> 
        public DateTime sv_paymentdate { get; set; }

        #endregion

        #region sv_ordermodifydate

        /// <summary>   
        /// 订单修改时间  (空);   
        /// </summary> 
        public DateTime sv_ordermodifydate { get; set; }

        #endregion

        ///<summary>
        ///经销商类型名称
        ///</summary> 
        public string sv_dl_name { get; set; }

        ///<summary>
        ///购买人
        ///</summary> 
        public string user_id { get; set; }

        ///<summary>
        ///下单人
        ///</summary> 
        public string sv_ul_name { get; set; }

        ///<summary>
        ///男机账号
        ///</summary> 
        public string sv_us_name { get; set; }

        /// <summary>
        /// 身份证号
        /// </summary>
        public string sv_ul_acountno { get; set; }

        /// <summary>
        /// 折扣额 赠送类型订单赠送金额
        /// </summary>
        public decimal discount { get; set; }
    }

    ///<summary>
    ///列表数据模型
    ///</summary> 
    public class sv_DistributorOrderDataModel
    {
        /// <summary>
        /// This is the same shape as sv_distributororderdata, but sv_ordermodifydate is nullable
        /// here, so an unset value is null and not DateTime.MinValue.
        /// </summary>
        public int sv_id { get; set; }

        ///<summary>
        ///订单ID
        ///</summary> 
        public string sv_order_id { get; set; }

        ///<summary>
        ///经销商ID
        ///</summary> 
        public int sv_distributor_id { get; set; }

        ///<summary>
        ///订单具体内容
        ///</summary> 
        public string sv_order_content { get; set; }

        ///<summary>
        ///应收/(类入账)
        ///</summary> 
        public double sv_receivable { get; set; }

        ///<summary>
        ///应付/(负入账)
        ///</summary> 
        public double sv_payable { get; set; }

        ///<summary>
        ///实收/(负入账)
        ///</summary> 
        public double sv_realpaid { get; set; }

        ///<summary>
        ///未收款(取消状态:0，2)
        ///</summary> 
        public int sv_orderstatu { get; set; }

        ///<summary>
        ///购买人
        ///</summary> 
        public string user_id { get; set; }

        ///<summary>
        ///下单人
        ///</summary> 
        public string sv_ul_name { get; set; }

        ///<summary>
        ///男机账号
        ///</summary> 
        public string sv_us_name { get; set; }

        ///<summary>
        ///折扣额 赠送类型订单赠送金额
        ///</summary> 
        public decimal discount { get; set; }

        #region sv_ordercreationdate

        /// <summary>   
        /// 订单生成时间  (空);   
        /// </summary> 
        public DateTime sv_ordercreationdate { get; set; }

        #endregion

        #region sv_ordermodifydate

        /// <summary>   
        /// 订单修改时间  (空);   
        /// </summary> 
        public DateTime? sv_ordermodifydate { get; set; }

        #endregion

    }
}
