/*
 * Serves employee lookups and edits, mostly by forwarding to an EmployeeDAL and returning its
 * result. The paged GetEmployeePageList is the exception. It fetches the employee page from the
 * employee data layer and the caller's shop list from the branch store data layer. It keeps only
 * employees whose branch is among the shops named in storeid, and fills each kept employee's
 * branch name from the matching shop.
 */
using Selvania.IBLL;
using Selvania.IDAL;
using Selvania.DAL;
using Selvania.Model;
using System.Collections.Generic;
using System.Linq;
using Selvania.Common;
using System;

namespace Selvania.BLL
{
    public class EmployeeBLL : IEmployeeBLL
    {
        private IEmployeeDAL dal = new EmployeeDAL();
        /// <summary>
        /// Used only by the paged employee list, to load the shops whose ids decide which employees
        /// are kept and whose names are copied onto them.
        /// </summary>
        private IBranchStoreDAL bsdal = new BranchStoreDAL();

        /// <summary>
        /// 操作员数量
        /// </summary>
        /// <param name="app"></param>
        /// <returns></returns>
        public int countoperator(string app) {
            return dal.countoperator(app);
        }
        /// <summary>
        /// 添加修改员工
        /// </summary>
        /// <param name="model"></param>
        /// <returns></returns>
        public bool OperateEmployee(EmployeeModel model) {
            return dal.OperateEmployee(model);
        }
        /// <summary>
        /// 获取员工信息总条数
        /// </summary>
        /// <param name="userId"></param>
        /// <returns></returns>
        public int GetEmployeeTotal(string userId)
        {
            return dal.GetEmployeeTotal(userId);
        }

        /// <summary>
        /// 设置员工
        /// </summary>
        /// <returns></returns>
        public List<EmployeeModel> GetEmployeePageList(string userId, string seach, int pageIndex, int pageSize, string storeid)
        {
            List<sv_usershop> shoplist = bsdal.Getusershop(userId);
            // Filtering happens after the data layer has already paged, so a returned page can
            // hold fewer than pageSize employees.
            List<EmployeeModel> employeeInfoList = dal.GetEmployeePageList(userId, seach, pageIndex, pageSize, storeid);
            List<EmployeeModel> ret = new List<EmployeeModel>();
            // When the shop list is null or empty, the data layer's page comes back unfiltered and
            // branch names are left as loaded.
            if (shoplist != null && shoplist.Count > 0)
            {
                // storeid.Contains is a substring test on the whole string, so storeid may name
                // several shops in one value; a shop is kept when its user_id appears anywhere in
                // it. When shops exist, storeid must not be null, or this line throws.
                List<string> bslist = shoplist.Where(x => storeid.Contains(x.user_id)).Select(x => x.user_id).ToList();
                // When the store being viewed is the caller itself, employees whose user_id is the
                // caller are kept too, even if their branch is not a listed shop. For any other
                // store, only branch membership counts.
                if (userId == storeid)
                {
                    employeeInfoList = employeeInfoList.Where(x => bslist.Contains(x.sv_employee_branch.ToString()) || x.user_id == userId).ToList();
                }
                else
                {
                    employeeInfoList = employeeInfoList.Where(x => bslist.Contains(x.sv_employee_branch.ToString())).ToList();
                }
                foreach (var item in employeeInfoList)
                {
                    // sv_employee_branch is compared as text with each shop's user_id. An employee
                    // whose branch has no matching shop gets an empty name, not null.
                    var lsv_usershop = shoplist.FirstOrDefault(x => x.user_id == item.sv_employee_branch.ToString());
                    item.sv_employee_branchName = lsv_usershop == null ? "" : lsv_usershop.sv_us_name;
                    ret.Add(item);
                }
            }
            else
            {
                return employeeInfoList;
            }
            // The returned list holds the same employee objects the data layer produced, with the
            // branch name written onto each one.
            return ret;
        }
        public List<SalesclerkModel> GetSalesclerkModelPageList()
        {
            return dal.GetSalesclerkModelPageList();
        }
        /// <summary>
        /// 设置员工
        /// </summary>
        /// <returns></returns>
        public List<EmployeeModel> GetEmployeePageList()
        {
            List<EmployeeModel> warehouseList = dal.GetEmployeePageList();
            return warehouseList;
        }
        /// <summary>
        /// 删除员工
        /// </summary>
        /// <param name="empId"></param>
        /// <returns></returns>
        public bool DeleteEmployeeByEmpId(int empId)
        {
            return dal.DeleteEmployeeByEmpId(empId);
        }
        /// <summary>
        /// 查找该用户所有的员工
        /// </summary>
        /// <param name="userid"></param>
        /// <returns></returns>
        public List<EmployeeModel> GetEmployeeListByuserId(string userid)
        {
            return dal.GetEmployeeListByuserId(userid);
        }
        /// <summary>
        /// 根据id查找员工
        /// </summary>
        /// <param name="empId"></param>
        /// <returns></returns>
        public EmployeeModel GetEmployeeModelByEmpId(int empId)
        {
            return dal.GetEmployeeModelByEmpId(empId);
        }
        /// <summary>
        /// 排序=》权限数量  角色
        /// </summary>
        /// <param name="empId"></param>
        /// <returns></returns>
        public EmployeeModel GetEmpPermissionsByEmpId(int empId)
        {
            return dal.GetEmpPermissionsByEmpId(empId);
        }

        /// <summary>
        /// 根据BranchId获取单个员工权限  排序=》权限数量  角色
        /// </summary>
        /// <param name="branchid"></param>
        /// <param name="headQuartersid"></param>
        /// <returns></returns>
        public EmployeeModel GetEmpPermissionsBybranchid(string branchid, string headQuartersid)
        {
            return dal.GetEmpPermissionsBybranchid(branchid, headQuartersid);
        }
        /// <summary>
        /// 验证数据是否存在   添加时返回false   修改时返回true
        /// </summary>
        /// <param name="empid"></param>
        /// <returns></returns>
        public bool JudgeData(int empid)
        {
            return dal.JudgeData(empid);
        }
        /// <summary>
        /// 设置员工 根据员工卡id查询员工信息
        /// </summary>
        /// <param name="employeeslogoid"></param>
        /// <returns></returns>

        public EmployeeModel GetEmployeeInfobyemployeeslogoid(string employeeslogoid)
        {
            return dal.GetEmployeeInfobyemployeeslogoid(employeeslogoid);
        }
    }
}
