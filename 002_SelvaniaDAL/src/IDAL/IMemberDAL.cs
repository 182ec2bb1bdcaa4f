/*
 * Declares member queries: a filtered, paged member list and per-key member statistics.
 */
using System;
using System.Collections.Generic;
using Selvania.Model;

namespace Selvania.IDAL.Member
{
    public interface IMemberDAL
    {
        /// <summary>
        /// Every filter except the ints is nullable or a string. The total row count comes back
        /// through the out parameter total.
        /// </summary>
        List<MemberRegisterModel> GetMemberList(int? dengji, int? fenzhu, int? liusi, string sectkey, string biaoqian, string key, int birthday, bool? hasmoney, int rangeflag, int range, int page, int top, out int total, string carno);
        Member_statistics GetUser_Coutnt(string key);
    }
}
