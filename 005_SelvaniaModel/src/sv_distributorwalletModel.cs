using System;
namespace Selvania.Model
{
    /// <summary>
    /// The money fields here are double, while sv_distributor holds the same balance as decimal.
    /// Copying between the two needs a cast and can lose precision.
    /// </summary>
    public class sv_distributorwalletModel
    {

        ///<summary>
        ///经销商ID
        ///</summary> 
        public int distributor_id { get; set; }

        ///<summary>
        ///金额
        ///</summary> 
        public double sv_dw_balance { get; set; }

        ///<summary>
        ///冻结金额
        ///</summary> 
        public double sv_dw_frozenamount { get; set; }

        ///<summary>
        ///积分
        ///</summary> 
        public double sv_dw_point { get; set; }

        #region sv_dw_lastoperatedate

        /// <summary>   
        /// '最后操作时间  (空);   
        /// </summary> 
        public DateTime sv_dw_lastoperatedate { get; set; }

        #endregion

    }
}
