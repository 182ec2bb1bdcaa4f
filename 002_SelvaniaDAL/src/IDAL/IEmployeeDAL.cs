/*
 * Declares data access for employees: listing, counting, create or update, delete, and permission
 * lookups by employee id or by branch and headquarters. It also has an existence check named
 * JudgeData.
 */
using System;
using System.Collections.Generic;
using Selvania.Model;

namespace Selvania.IDAL
{
    public interface IEmployeeDAL
    {
        /// <summary>
        /// This parameterless overload sits alongside the filtered overload below, which takes
        /// userId, search, page and storeid.
        /// </summary>
        List<EmployeeModel> GetEmployeePageList();
        List<SalesclerkModel> GetSalesclerkModelPageList();
        int countoperator(string app);
        bool OperateEmployee(EmployeeModel model);
        int GetEmployeeTotal(string userId);
        List<EmployeeModel> GetEmployeePageList(string userId, string seach, int pageIndex, int pageSize, string storeid);
        bool DeleteEmployeeByEmpId(int empId);
        List<EmployeeModel> GetEmployeeListByuserId(string userid);
        EmployeeModel GetEmployeeModelByEmpId(int empId);
        EmployeeModel GetEmpPermissionsByEmpId(int empId);
        /// <summary>
        /// Looks up by branchid together with headQuartersid.
        /// </summary>
        EmployeeModel GetEmpPermissionsBybranchid(string branchid, string headQuartersid);
        bool JudgeData(int empid);
        EmployeeModel GetEmployeeInfobyemployeeslogoid(string employeeslogoid);
    }
}
