/*
 * Declares data access for gift exchanges: a batch insert of exchange rows for one user and
 * operator, and a filtered, paged history with a matching total.
 */
using System;
using System.Collections.Generic;
using Selvania.Model;

namespace Selvania.IDAL
{
    /// <summary>
    /// 兑换
    /// </summary>
    public interface IGiftexchangeDAL
    {
        bool AddGiftexchangeByListModel(List<GiftexchangeModel> list, string userid, string sv_operator);
        /// <summary>
        /// The total below takes the same filters minus paging, in a different order, so match the
        /// arguments by name.
        /// </summary>
        List<MemberGiftexchangeModel> GetGiftexchangePageList(string user_id, string member_id, string seach, int pageIndex, int pageSize, int dateday, string sv_operator, string Startdate, string Enddate, int type);
        int GetGiftexchangeTotal(string user_id, string member_id, string seach, string sv_operator, int dateday, string Startdate, string Enddate, int type);
    }
}
