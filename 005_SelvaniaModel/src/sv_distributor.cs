using System;
using System.Collections.Generic;
namespace Selvania.Model
{
    /// <summary>
    /// The properties shared with sv_distributorconfig are declared again here, so they hide the
    /// base ones. Code that holds this object through a sv_distributorconfig reference reads and
    /// writes the base copies, not these.
    /// </summary>
    public class sv_distributor : sv_distributorconfig
    {

        ///<summary>
        ///经销商ID
        ///</summary> 
        public int distributor_id { get; set; }

        ///<summary>
        ///' 手机
        ///</summary> 
        public string sv_d_mobile { get; set; }

        ///<summary>
        ///'姓名
        ///</summary> 
        public string sv_d_name { get; set; }

        ///<summary>
        ///'公司名
        ///</summary> 
        public string sv_d_companyname { get; set; }

        ///<summary>
        ///'电话
        ///</summary> 
        public string sv_d_phone { get; set; }

        ///<summary>
        ///'地址
        ///</summary> 
        public string sv_d_address { get; set; }

        ///<summary>
        ///'登陆密码
        ///</summary> 
        public string sv_d_loginpwd { get; set; }

        #region sv_d_adddate

        /// <summary>   
        /// '注册时间  (空);   
        /// </summary> 
        public DateTime sv_d_adddate { get; set; }

        #endregion

        #region sv_d_lastlogindate

        /// <summary>   
        /// '最后登陆时间  (空);   
        /// </summary> 
        public DateTime sv_d_lastlogindate { get; set; }

        #endregion

        ///<summary>
        ///'客户所在省份
        ///</summary> 
        public int sv_d_province { get; set; }

        ///<summary>
        ///'客户所在城市
        ///</summary> 
        public int sv_d_city { get; set; }

        ///<summary>
        ///客户所属地区
        ///</summary> 
        public int sv_d_district { get; set; }

        ///<summary>
        ///'状Tai：0，禁Yong，1：启用
        ///</summary> 
        public int sv_d_status { get; set; }

        ///<summary>
        ///客户所在省份名称
        ///</summary> 
        public string sv_d_provincename { get; set; }

        ///<summary>
        ///客户所在城市名称
        ///</summary> 
        public string sv_d_cityname { get; set; }

        ///<summary>
        ///客户所属地区名称
        ///</summary> 
        public string sv_d_districtname { get; set; }

        ///<summary>
        ///网站logo
        ///</summary> 
        public string sv_dc_websitelogo { get; set; }

        ///<summary>
        ///网站名称
        ///</summary> 
        public string sv_dc_websitename { get; set; }

        ///<summary>
        ///'电话
        ///</summary> 
        public string sv_dc_phone { get; set; }

        ///<summary>
        ///Q Q
        ///</summary> 
        public string sv_dc_qq { get; set; }

        #region sv_dc_deadline

        /// <summary>   
        /// '到期时间  (空);   
        /// </summary> 
        public DateTime sv_dc_deadline { get; set; }

        #endregion

        ///<summary>
        ///绑定二级域名
        ///</summary> 
        public string sv_dc_domain { get; set; }

        ///<summary>
        ///金额
        ///</summary> 
        public decimal sv_dw_balance { get; set; }

        ///<summary>
        ///冻结金额
        ///</summary> 
        public decimal sv_dw_frozenamount { get; set; }

        ///<summary>
        ///积分
        ///</summary> 
        public decimal sv_dw_point { get; set; }

        #region sv_dw_lastoperatedate

        /// <summary>   
        /// 最后操作时间  (空);   
        /// </summary> 
        public DateTime sv_dw_lastoperatedate { get; set; }

        #endregion

        ///<summary>
        ///经销商类型名称
        ///</summary> 
        public string sv_dl_name { get; set; }

    }

    /// <summary>
    /// This is the base type of sv_distributor. The members that sv_distributor redeclares are
    /// separate storage from the ones here.
    /// </summary>
    public class sv_distributorconfig
    {

        ///<summary>
        ///经销商ID
        ///</summary> 
        public int distributor_id { get; set; }

        ///<summary>
        ///网站logo
        ///</summary> 
        public string sv_dc_websitelogo { get; set; }

        ///<summary>
        ///网站名称
        ///</summary> 
        public string sv_dc_websitename { get; set; }

        ///<summary>
        ///电话
        ///</summary> 
        public string sv_dc_phone { get; set; }

        ///<summary>
        ///Q Q
        ///</summary> 
        public string sv_dc_qq { get; set; }

        ///<summary>
        ///经销商类型ID
        ///</summary> 
        public int distributorlevel_id { get; set; }

        #region sv_dc_deadline

        /// <summary>   
        /// 到期时间  (空);   
        /// </summary> 
        public DateTime sv_dc_deadline { get; set; }

        #endregion

        ///<summary>
        ///绑定二级域名
        ///</summary> 
        public string sv_dc_domain { get; set; }

        ///<summary>
        ///经销商类型名称
        ///</summary> 
        public string sv_dl_name { get; set; }

        ///<summary>
        ///'姓名
        ///</summary> 
        public string sv_d_name { get; set; }


    }

    /// <summary>
    /// total is set on its own and is never computed from list.Count, so the two can differ.
    /// </summary>
    public class sv_distributorconfig_total
    {

        /// <summary>
        /// This list is not initialised, so it stays null until someone assigns it.
        /// </summary>
        public List<sv_distributorconfig> list { set; get; }

        public int total { get; set; }

    }
}
