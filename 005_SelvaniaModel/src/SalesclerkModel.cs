/*
 * Extends EmployeeModel with operator account fields, so one instance carries the operator login
 * data, its employee data and, through GroupingModel, its group data.
 */
using System;

namespace Selvania.Model
{
    public class SalesclerkModel:EmployeeModel
    {
        public int sp_salesclerkid { get; set; }
        public string sp_salesclerk_accounts { get; set; }
        public string sp_salesclerk_password { get; set; }
        public string sp_salesclerk_name { get; set; }
        /// <summary>
        /// A plain int with no link to the inherited sv_employee_id enforced here.
        /// </summary>
        public int sv_employeeid { get; set; }
        /// <summary>
        /// user_id, sp_grouping_id and sv_app_config here hide same-named base properties; code
        /// holding this object as EmployeeModel or GroupingModel reads the separate base values.
        /// </summary>
        public string user_id { get; set; }
        public int sp_grouping_id { get; set; }
        public int sp_salesclerk_sate { get; set; }
        public int sp_salesclerk_loingnum { get; set; }
        public Nullable<System.DateTime> sp_salesclerk_ldate { get; set; }
        public Nullable<System.DateTime> sp_salesclerk_adddate { get; set; }
        public string sp_salesclerk_privilege { get; set; }
        public int sv_shop_user_id { get; set; }
        public bool sv_is_enable_catering { get; set; }
        public Nullable<System.DateTime> sv_modification_date { get; set; }
        public Nullable<int> sv_modified_by { get; set; }
        public bool sv_is_active { get; set; }
        public string sv_app_config { get; set; }
    }
}
