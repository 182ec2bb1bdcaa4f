/*
 * Reads and adjusts employee commission records through the EmploysCommissionDetail web API. A
 * manual adjustment is a single GET with its amounts and remark in the query string. The detail
 * query returns one JSON object, which is split here into a salary figure, an employee name and a
 * list of detail rows.
 */
using Selvania.Common;
using System.Data.SQLite;
using Selvania.Model;
using Selvania.IDAL;
using System;
using System.Collections.Generic;
using DAL;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
namespace Selvania.DAL
{
    public partial class EmploysCommissionDetailDAL : IEmploysCommissionDetailDAL
    {
        public bool AddManuallyAdjustMoney(string commissionemployes, double sv_consumptionmoney, string sv_user_id, int Adjusttype, string sv_remark, string consumeuserid, string sv_operator)
        {
            // The remark is percent-encoded with Uri.EscapeDataString so free text keeps its
            // spaces and symbols; a null remark becomes an empty value.
            return HttpUtils.Get("/api/EmploysCommissionDetail/AddManuallyAdjustMoney?key=" + Global.Setting.Token + "&commissionemployes=" + commissionemployes + "&sv_consumptionmoney=" + sv_consumptionmoney + "&sv_user_id=" + sv_user_id + "&Adjusttype=" + Adjusttype + "&sv_remark=" + Uri.EscapeDataString(sv_remark ?? "") + "&consumeuserid=" + consumeuserid + "&sv_operator=" + sv_operator).succeed;
        }

        public List<sv_EmploysCommissionDetailModel> GetEmploysCommissionDetail(int employee_id, string userid, string configtype, DateTime StartDate, DateTime EndDate, string branchid, int pageIndex, int pageSize, out double BasicSalary, out string employeename, bool has_topup_opencard, bool has_order_details, bool has_service_details)
        {
            // The out parameters are set before the request so they hold 0 and an empty name when
            // the call fails.
            BasicSalary = 0;
            employeename = "";
            // StartDate and EndDate are appended through DateTime.ToString, so their text follows
            // the current culture's format.
            CheckResult result = HttpUtils.Get("/api/EmploysCommissionDetail/GetEmploysCommissionDetail?key=" + Global.Setting.Token + "&employee_id=" + employee_id + "&userid=" + userid + "&configtype=" + configtype + "&StartDate=" + StartDate + "&EndDate=" + EndDate + "&branchid=" + branchid + "&pageIndex=" + pageIndex + "&pageSize=" + pageSize + "&has_topup_opencard=" + has_topup_opencard + "&has_order_details=" + has_order_details + "&has_service_details=" + has_service_details);
            if (!result.succeed || result.values == null)
            {
                return new List<sv_EmploysCommissionDetailModel>();
            }
            // values: { BasicSalary, employeename, list }
            JObject values = JObject.Parse(result.values.ToString());
            // A missing or null BasicSalary field falls back to 0 through the nullable read.
            BasicSalary = values.Value<double?>("BasicSalary") ?? 0;
            employeename = values.Value<string>("employeename") ?? "";
            // A missing list property yields an empty list rather than null.
            return values["list"]?.ToObject<List<sv_EmploysCommissionDetailModel>>() ?? new List<sv_EmploysCommissionDetailModel>();
        }
    }
}
