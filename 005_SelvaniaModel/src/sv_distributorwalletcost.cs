using System;
using System.Collections.Generic;
namespace Selvania.Model
{
    /// <summary>
    /// One row per wallet change. The balance after the change is not stored; it follows from
    /// sv_dwc_amountbefore and sv_dwc_amount.
    /// </summary>
    public class sv_distributorwalletcost
    {

        /// <summary>
        /// cost_id is only declared here. Nothing in this class assigns it.
        /// </summary>
        public int cost_id { get; set; }

        ///<summary>
        ///经销商ID
        ///</summary> 
        public int distributor_id { get; set; }

        ///<summary>
        ///操作说明
        ///</summary> 
        public string sv_dwc_desc { get; set; }

        ///<summary>
        ///定制机订单Id
        ///</summary> 
        public string order_id { get; set; }

        ///<summary>
        ///消费金额
        ///</summary> 
        public decimal sv_dwc_amount { get; set; }

        ///<summary>
        ///操作前余额
        ///</summary> 
        public decimal sv_dwc_amountbefore { get; set; }

        #region sv_dwc_date

        /// <summary>   
        /// 操作时间  (空);   
        /// </summary> 
        public DateTime sv_dwc_date { get; set; }

        #endregion

        ///<summary>
        ///经销商名称
        ///</summary> 
        public string sv_d_name { get; set; }

    }

    /// <summary>
    /// total and list are filled separately, and list can be null.
    /// </summary>
    public class sv_distributorwalletcost_total
    {

        public List<sv_distributorwalletcost> list { set; get; }

        public int total { get; set; }

    }
}
