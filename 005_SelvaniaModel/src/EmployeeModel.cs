/*
 * Carries employee fields under sv_employee_* names and inherits every GroupingModel member, so
 * one instance holds an employee together with its group's id, privilege value and commission
 * list.
 */
using System;

namespace Selvania.Model
{
    /// <summary>
    /// 员工
    /// </summary>
    public class EmployeeModel:GroupingModel
    {
        public int sv_employee_id { get; set; }
        public string sv_employee_name { get; set; }
        public Nullable<System.DateTime> sv_employee_birthday { get; set; }
        public string sv_employee_idcard { get; set; }
        public string sv_employee_photo { get; set; }
        public string sv_employee_qq { get; set; }
        public string sv_employee_phone { get; set; }
        public string sv_employee_address { get; set; }
        public string sv_employee_education { get; set; }
        public double sv_employee_basepay { get; set; }
        public Nullable<System.DateTime> sv_employee_entrydate { get; set; }
        public Nullable<System.DateTime> sv_employee_leavedate { get; set; }
        /// <summary>
        /// A plain bool with no meaning enforced here; it is false until set.
        /// </summary>
        public bool sv_employee_state { get; set; }
        public string sv_employee_number { get; set; }
        public string sv_employee_cardnumber { get; set; }
        public string sv_employee_remarks { get; set; }
        /// <summary>
        /// This user_id hides GroupingModel.user_id, so code holding the object as a GroupingModel
        /// reads a separate, possibly unset value.
        /// </summary>
        public string user_id { get; set; }
        public System.DateTime sv_employee_adddate { get; set; }
        public Nullable<int> sv_employee_addpeople { get; set; }
        public Nullable<int> sv_positionid { get; set; }
        public int sv_employee_branch { get; set; }
        public string sv_employee_branchName { get; set; }
        /// <summary>
        /// Stored apart from sv_employee_birthday and not derived from it.
        /// </summary>
        public int sv_employee_age { get; set; }
        /// <summary>
        /// A string key, distinct from the int sv_employee_branch.
        /// </summary>
        public string branchID { get; set; }
        public string sv_employeeslogoid { get; set; }
    }
}
