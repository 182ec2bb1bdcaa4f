/*
 * Declares data access for gifts: create or update, fetch and delete by id, name and number
 * existence checks per user, and paging with a total.
 */
using System;
using System.Collections.Generic;
using Selvania.Model;

namespace Selvania.IDAL
{
    /// <summary>
    /// 礼品
    /// </summary>
    public interface IGiftDAL
    {
        bool OperateGiftByModel(GiftModel model);
        GiftModel GetGiftModelByGiftId(int giftid);
        bool DeleteGiftByGiftId(int giftid);
        /// <summary>
        /// The name check takes only the name and userid, while the number check below also takes
        /// gift_id.
        /// </summary>
        bool ExistsByGiftName(string giftName, string userid);
        List<GiftModel> GetGiftPageList(string userid, string seach, string where, int pageIndex, int pageSize);
        int GetGiftTotalByUserId(string userid, string seach);
        bool ExistsByGiftNumber(string giftNumber, string userid, int gift_id);
    }
}
