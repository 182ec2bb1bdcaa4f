/*
 * Declares data access for gift SMS records scoped by userId: create or update, delete with the
 * modifier's id, fetch by id, and paging with a total.
 */
using System;
using System.Collections.Generic;
using Selvania.Model;

namespace Selvania.IDAL
{
    public interface IGiftsmsRecordDAL
    {
        bool OperateGiftsmsRecord(GiftsmsRecordModel model);
        bool DeleteGiftsmsRecord(int recordId, string userId, int modified_by);
        GiftsmsRecordModel GetGiftsmsRecordModelById(int recordId, string userId);
        int GetGiftsmsRecordTotal(string userId, string seachStr);
        /// <summary>
        /// Pair this with GetGiftsmsRecordTotal using the same userId and seachStr.
        /// </summary>
        List<GiftsmsRecordModel> GetGiftsmsRecordPageListByUserId(string userId, int pageIndex, int pageSize, string seachStr);
    }
}
