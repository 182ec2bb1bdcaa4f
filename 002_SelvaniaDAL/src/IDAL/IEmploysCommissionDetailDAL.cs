/*
 * Declares data access for employee commissions: a detailed, paged, date-bounded report per
 * employee and branch, and manual money adjustments.
 */
using System;
using System.Collections.Generic;
using Selvania.Model;

namespace Selvania.IDAL
{
    public interface IEmploysCommissionDetailDAL
    {
        /// <summary>
        /// Besides the rows, it returns the basic salary and employee name through out parameters.
        /// Three flags choose which detail kinds go into the report.
        /// </summary>
        List<sv_EmploysCommissionDetailModel> GetEmploysCommissionDetail(int employee_id, string userid, string configtype, DateTime StartDate, DateTime EndDate, string branchid, int pageIndex, int pageSize, out double BasicSalary, out string employeename, bool has_topup_opencard, bool has_order_details, bool has_service_details);
        bool AddManuallyAdjustMoney(string commissionemployes, double sv_consumptionmoney, string sv_user_id, int Adjusttype, string sv_remark, string consumeuserid, string sv_operator);
    }
}
