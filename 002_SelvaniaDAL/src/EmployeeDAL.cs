/*
 * Wraps employee and salesclerk calls against two route families, /System/ and /api/Employee/.
 * Most calls add the session token as key and map CheckResult.values to counts, models or lists,
 * with 0, null or an empty list on failure. GetSalesclerkModelPageList differs in two ways: it
 * sends the logged-in user id from Global.Setting.UserInfo instead of the token, and it reads
 * CheckResult.Result rather than values. The parameterless GetEmployeePageList also catches JSON
 * errors, while its filtered overload does not.
 */
using System;
using System.Collections.Generic;
using Selvania.IDAL;
using Selvania.Model;
using DAL;
using Newtonsoft.Json;
using Selvania.Common;

namespace Selvania.DAL
{
    public partial class EmployeeDAL : IEmployeeDAL
    {
        public List<SalesclerkModel> GetSalesclerkModelPageList()
        {
            // Page and size are fixed at 1 and 100, so only one page of up to 100 rows is
            // requested. Larger sets need the paged SalesclerkDAL.GetSalesclerkPageList.
            CheckResult result = HttpUtils.Get("/System/GetSalesclerkPageList?user_id=" + Common.Global.Setting.UserInfo.user_id + "&page=" + 1 + "&pagesize=" + 100);
            // On this /System route the list is read from Result, not values.
            if (result.succeed && result.Result != null)
            {
                return Newtonsoft.Json.JsonConvert.DeserializeObject<List<SalesclerkModel>>(result.Result.ToString());
            }
            return new List<SalesclerkModel>();
        }

        #region IEmployeeDAL 成员

        public List<EmployeeModel> GetEmployeePageList()
        {
            // Only the key is sent, so no paging or search filter applies to this call.
            CheckResult result = HttpUtils.Get("/System/GetEmployeePageList?key=" + Common.Global.Setting.Token);
            if (result.succeed && result.values != null)
            {
                // A payload that is not a JSON employee array is caught here and yields an empty
                // list instead of an exception.
                try
                {
                    return Newtonsoft.Json.JsonConvert.DeserializeObject<List<EmployeeModel>>(result.values.ToString());
                }
                catch (Exception)
                {
                    return new List<EmployeeModel>();
                }
            }
            else
            {
                return new List<EmployeeModel>();
            }
        }

        #endregion

        public int countoperator(string app)
        {
            CheckResult result = HttpUtils.Get("/api/Employee/countoperator?key=" + Global.Setting.Token + "&app=" + app);
            // The app text is forwarded unchanged. A result of 0 means either nothing was counted
            // or the request failed.
            return result.succeed && result.values != null ? Convert.ToInt32(result.values) : 0;
        }

        public bool OperateEmployee(EmployeeModel model)
        {
            return HttpUtils.Post("/api/Employee/OperateEmployee?key=" + Global.Setting.Token, JsonConvert.SerializeObject(model)).succeed;
        }

        public int GetEmployeeTotal(string userId)
        {
            CheckResult result = HttpUtils.Get("/api/Employee/GetEmployeeTotal?key=" + Global.Setting.Token + "&userId=" + userId);
            return result.succeed && result.values != null ? Convert.ToInt32(result.values) : 0;
        }

        public List<EmployeeModel> GetEmployeePageList(string userId, string seach, int pageIndex, int pageSize, string storeid)
        {
            // Same /System path as the parameterless overload, but with filters and paging. Unlike
            // that overload, a malformed payload here throws from DeserializeObject.
            CheckResult result = HttpUtils.Get("/System/GetEmployeePageList?key=" + Global.Setting.Token + "&userId=" + userId + "&seach=" + seach + "&pageIndex=" + pageIndex + "&pageSize=" + pageSize + "&storeid=" + storeid);
            return result.succeed && result.values != null ? JsonConvert.DeserializeObject<List<EmployeeModel>>(result.values.ToString()) : new List<EmployeeModel>();
        }

        public bool DeleteEmployeeByEmpId(int empId)
        {
            // Deletes through a GET by employee id only; the result is the succeed flag.
            return HttpUtils.Get("/api/Employee/DeleteEmployeeByEmpId?key=" + Global.Setting.Token + "&empId=" + empId).succeed;
        }

        public List<EmployeeModel> GetEmployeeListByuserId(string userid)
        {
            CheckResult result = HttpUtils.Get("/api/Employee/GetEmployeeListByuserId?key=" + Global.Setting.Token + "&userid=" + userid);
            return result.succeed && result.values != null ? JsonConvert.DeserializeObject<List<EmployeeModel>>(result.values.ToString()) : new List<EmployeeModel>();
        }

        public EmployeeModel GetEmployeeModelByEmpId(int empId)
        {
            CheckResult result = HttpUtils.Get("/api/Employee/GetEmployeeModelByEmpId?key=" + Global.Setting.Token + "&empId=" + empId);
            return result.succeed && result.values != null ? JsonConvert.DeserializeObject<EmployeeModel>(result.values.ToString()) : null;
        }

        /// <summary>
        /// Returns the same EmployeeModel type as GetEmployeeModelByEmpId but from a different
        /// endpoint, so which fields are filled depends on that endpoint's reply.
        /// </summary>
        public EmployeeModel GetEmpPermissionsByEmpId(int empId)
        {
            CheckResult result = HttpUtils.Get("/api/Employee/GetEmpPermissionsByEmpId?key=" + Global.Setting.Token + "&empId=" + empId);
            return result.succeed && result.values != null ? JsonConvert.DeserializeObject<EmployeeModel>(result.values.ToString()) : null;
        }

        public EmployeeModel GetEmpPermissionsBybranchid(string branchid, string headQuartersid)
        {
            CheckResult result = HttpUtils.Get("/api/Employee/GetEmpPermissionsBybranchid?key=" + Global.Setting.Token + "&branchid=" + branchid + "&headQuartersid=" + headQuartersid);
            return result.succeed && result.values != null ? JsonConvert.DeserializeObject<EmployeeModel>(result.values.ToString()) : null;
        }

        public bool JudgeData(int empid)
        {
            // Only succeed is returned; the payload is ignored.
            return HttpUtils.Get("/api/Employee/JudgeData?key=" + Global.Setting.Token + "&empid=" + empid).succeed;
        }

        public EmployeeModel GetEmployeeInfobyemployeeslogoid(string employeeslogoid)
        {
            CheckResult result = HttpUtils.Get("/api/Employee/GetEmployeeInfobyemployeeslogoid?key=" + Global.Setting.Token + "&employeeslogoid=" + employeeslogoid);
            return result.succeed && result.values != null ? JsonConvert.DeserializeObject<EmployeeModel>(result.values.ToString()) : null;
        }
    }
}
