/*
 * Reads member points history page by page, gets its total, and changes a member's points through
 * the server's /api/MemberPointRecord endpoints, sending Global.Setting.Token as the key on each
 * request. All three methods use GET with query-string arguments. The list and count return an
 * empty list and 0 on failure, and the points change returns the server's succeed flag.
 */
using Selvania.Common;
using Selvania.IDAL;
using Selvania.Model;
using Selvania.Model.Map;
using System.Data.SQLite;
using System;
using System.Collections.Generic;
using DAL;
using Newtonsoft.Json;

namespace Selvania.DAL
{
	/// <summary>
	/// 会员积分
	/// </summary>
	public partial class MemberPointRecordDAL : IMemberPointRecordDAL
	{
        public List<MemberRegisterModel> GetMemberPointrecordPageList(string userid, string member_id, string seach, int pageIndex, int pageSize, DateTime _StartDate, DateTime _EndDate)
        {
            // The DateTime bounds are joined into the URL with their default ToString, so their
            // text follows the current thread culture.
            CheckResult result = HttpUtils.Get("/api/MemberPointRecord/GetMemberPointrecordPageList?key=" + Global.Setting.Token + "&userid=" + userid + "&member_id=" + member_id + "&seach=" + seach + "&pageIndex=" + pageIndex + "&pageSize=" + pageSize + "&_StartDate=" + _StartDate + "&_EndDate=" + _EndDate);
            return result.succeed && result.values != null ? JsonConvert.DeserializeObject<List<MemberRegisterModel>>(result.values.ToString()) : new List<MemberRegisterModel>();
        }

        public int GetMemberPointrecordTotal(string userid, string member_id, string seach, DateTime _StartDate, DateTime _EndDate)
        {
            CheckResult result = HttpUtils.Get("/api/MemberPointRecord/GetMemberPointrecordTotal?key=" + Global.Setting.Token + "&userid=" + userid + "&member_id=" + member_id + "&seach=" + seach + "&_StartDate=" + _StartDate + "&_EndDate=" + _EndDate);
            // Uses the same filters and date formatting as the list call, and returns 0 when the
            // request fails or carries no payload.
            return result.succeed && result.values != null ? Convert.ToInt32(result.values) : 0;
        }

        public bool UpdateIntegral(int type, string member_id, int integral, string userId, string sv_operator, string sv_mpr_reason, bool rankDemotion, bool availableIntegralSwitch, bool isPromote)
        {
            // This changes data through a GET. sv_mpr_reason is percent-encoded with
            // Uri.EscapeDataString, and null is sent as an empty value; the three bools go in as
            // "True" or "False".
            return HttpUtils.Get("/api/MemberPointRecord/UpdateIntegral?key=" + Global.Setting.Token + "&type=" + type + "&member_id=" + member_id + "&integral=" + integral + "&userId=" + userId + "&sv_operator=" + sv_operator + "&sv_mpr_reason=" + Uri.EscapeDataString(sv_mpr_reason ?? "") + "&rankDemotion=" + rankDemotion + "&availableIntegralSwitch=" + availableIntegralSwitch + "&isPromote=" + isPromote).succeed;
        }
	}
}
