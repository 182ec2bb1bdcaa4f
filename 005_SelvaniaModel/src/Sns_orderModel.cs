using System;
namespace Selvania.Model
{
    ///<summary>
    ///定制机订单表
    ///</summary> 
    public class Sns_orderModel
    {
        #region Model

        /// <summary>   
        /// 订单表ID  (自动增长ID);   
        /// </summary>   
        public int sms_orderid { get; set; }
        /// <summary>   
        /// 订单编号  (订单编号);   
        /// </summary>   
        public string sms_ordenum { get; set; }
        /// <summary>   
        /// 用户编号  (用户编号);   
        /// </summary>   
        public string user_id { get; set; }
        /// <summary>   
        /// 商品名称  (商品名称);   
        /// </summary>   
        public string sms_mealname { get; set; }
        /// <summary>   
        /// 价格  (价格);   
        /// </summary>   
        public double sms_mealprice { get; set; }
        /// <summary>   
        /// 购买数量  (购买数量);   
        /// </summary>   
        public int sms_mealnum { get; set; }

        #region sms_mealdate

        /// <summary>   
        /// 购买日期  (购买日期);   
        /// </summary>   
        public DateTime sms_mealdate { get; set; }

        #endregion
        /// <summary>   
        /// 付款方式名称  (付款方式名称);   
        /// </summary>   
        public string sms_mealpayment { get; set; }
        /// <summary>   
        /// 订单状态  (订单状态);   
        /// </summary>   
        public int sms_mealstatus { get; set; }

        #endregion
    }
}
