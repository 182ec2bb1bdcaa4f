using System;
namespace Selvania.Model
{
    ///<summary>
    ///现金账
    ///</summary> 
    public class accounts
    {
        #region Model

        /// <summary>   
        /// accounts表ID  (自动增长ID);   
        /// </summary> 
        public int id { get; set; }

        #region a_time

        /// <summary>   
        /// accounts表添加时间  (accounts表添加时间);   
        /// </summary> 
        public DateTime a_time { get; set; }

        #endregion
        /// <summary>   
        /// 经销商ID  (经销商ID);   
        /// </summary> 
        public int distributor_id { get; set; }
        /// <summary>   
        /// 经销商类型ID  (经销商类型ID);   
        /// </summary> 
        public int distributor_idlevel { get; set; }
        /// <summary>   
        /// 定制机订单ID  (定制机订单ID);   
        /// </summary> 
        public string order_id { get; set; }
        /// <summary>   
        /// 操作类型/具体内容  (操作类型/具体内容)   
        /// </summary> 
        public string content { get; set; }
        /// <summary>   
        /// 应收  (应收)   
        /// </summary> 
        public decimal yin_shou { get; set; }
        /// <summary>   
        /// 折扣额  (折扣额)   
        /// </summary> 
        public decimal discount { get; set; }
        /// <summary>   
        /// 应付  (应付)   
        /// </summary> 
        public decimal ying_fu { get; set; }
        /// <summary>   
        /// 实收款  (实收款)   
        /// </summary> 
        public decimal shi_shou { get; set; }
        /// <summary>   
        /// 未收款  (未收款  0已结算 主要是款项到账 -1待结算发货成功后为未收款)   
        /// </summary> 
        public int astatu { get; set; }
        /// <summary>   
        /// 用户编号  (用户编号);   
        /// </summary> 
        public string user_id { get; set; }
        /// <summary>   
        /// 下单人  (用户单位名称);   
        /// </summary> 
        public string sv_ul_name { get; set; }
        /// <summary>   
        /// 下单人  (男机账号名);   
        /// </summary> 
        public string sv_us_name { get; set; }

        /// <summary>   
        /// 经销商对应的管理员  (经销商对应的管理员);   
        /// </summary> 
        public int str_userid { get; set; }

        #endregion
    }
}
