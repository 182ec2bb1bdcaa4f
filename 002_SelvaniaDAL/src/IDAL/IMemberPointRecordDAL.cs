/*
 * Declares data access for member points: a date-bounded paged history with a matching total, and
 * a points update.
 */
using System;
using System.Collections.Generic;
using Selvania.Model;

namespace Selvania.IDAL
{
    /// <summary>
    /// 会员积分
    /// </summary>
    public interface IMemberPointRecordDAL
    {
        List<MemberRegisterModel> GetMemberPointrecordPageList(string userid, string member_id, string seach, int pageIndex, int pageSize, DateTime _StartDate, DateTime _EndDate);
        int GetMemberPointrecordTotal(string userid, string member_id, string seach, DateTime _StartDate, DateTime _EndDate);
        /// <summary>
        /// type and integral give the change. rankDemotion, availableIntegralSwitch and isPromote
        /// are flags passed along with the operator and reason.
        /// </summary>
        bool UpdateIntegral(int type, string member_id, int integral, string userId, string sv_operator, string sv_mpr_reason, bool rankDemotion, bool availableIntegralSwitch, bool isPromote);
    }
}
