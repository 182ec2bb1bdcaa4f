/*
 * Fetches the employee list for a token through HttpHelper and wraps it in a ResultInfo. The check
 * has two levels: the transport result (IsSucc/Msg) wraps the server's CheckResult
 * (succeed/values). IsSucc becomes true only after the JSON array has been parsed.
 */
using Selvania.Common;
using Selvania.Model;
using Newtonsoft.Json.Linq;
using System;
using System.Collections.Generic;

namespace Selvania.DAL
{
    public static class EmployeeService
    {
        public static ResultInfo<List<Employee>> GetEmployeePageList(string token)
        {
            ResultInfo<List<Employee>> result = new ResultInfo<List<Employee>>();
            try
            {
                string url = "/System/GetEmployeePageList" + "?key=" + token;
                var res = new HttpHelper().HttpGet<CheckResult>(url);
                // On transport failure its message is passed on unchanged and Data stays unset.
                if(res.IsSucc==false)
                {
                    result.Msg = res.Msg;
                    return result;
                }
                var resule = res.Data;
                if (!resule.succeed || resule.values == null)
                {
                    result.Msg = "查询员工信息失败" + resule.ToErrorMsg();
                    return result;
                }
                // The cast assumes values is a JSON array; anything else throws
                // InvalidCastException, which the catch below handles.
                JArray j = (JArray)resule.values;
                result.Data = ModelConvertHelper.ParseJson<Employee>(j);
                result.IsSucc = true;
            }
            catch (Exception ex)
            {
                // The exception is logged, and the caller gets only a fixed message with IsSucc
                // still false.
                AppLogger.Error(ex.Message, ex);
                result.Msg = "查询员工信息期间，应用程序发生错误";
            }

            return result;
        }

    }
}
