using System;
using System.Collections.Generic;
using Selvania.IDAL;
using Selvania.Model;
using DAL;

namespace Selvania.DAL
{
    public partial class EmployeeDAL : IEmployeeDAL
    {
        public List<SalesclerkModel> GetSalesclerkModelPageList()
        {
            // Always asks for page 1 with up to 100 rows, so clerks past the first hundred are not
            // returned.
            CheckResult result = HttpUtils.Get("/System/GetSalesclerkPageList?user_id=" + Common.Global.Setting.UserInfo.user_id + "&page=" + 1 + "&pagesize =" + 100);
            if (result.succeed && result.Result != null)
            {
                return Newtonsoft.Json.JsonConvert.DeserializeObject<List<SalesclerkModel>>(result.Result.ToString());
            }
            return new List<SalesclerkModel>();
        }

        #region IEmployeeDAL 成员

        public List<EmployeeModel> GetEmployeePageList()
        {
            CheckResult result = HttpUtils.Get("/System/GetEmployeePageList?key=" + Common.Global.Setting.Token);
            // This reply is read from values, not Result, and a failed call or null values gives
            // an empty list.
            if (result.succeed && result.values != null)
            {
                try
                {
                    return Newtonsoft.Json.JsonConvert.DeserializeObject<List<EmployeeModel>>(result.values.ToString());
                }
                catch (Exception)
                {
                    // A reply that cannot be read is handled like a failed call, so callers get an
                    // empty list, never null.
                    return new List<EmployeeModel>();
                }
            }
            else
            {
                return new List<EmployeeModel>();
            }
        }

        #endregion
    }
}
