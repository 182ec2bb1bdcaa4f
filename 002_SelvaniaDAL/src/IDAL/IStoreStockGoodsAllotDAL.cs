/*
 * Declares stock allotment between stores: a stock count and paged list, a batch save of
 * allocation records, and transfer record reads with an optional date range.
 */
using System;
using System.Collections.Generic;
using Selvania.Model;

namespace Selvania.IDAL
{
    public interface IStoreStockGoodsAllotDAL
    {
        int GetStockinfoCount(string StoreId, string search);
        List<StoreStockAllocAtionRecordModel> GetStockinfolist(string strstore, string search, int pageIndex, string productidlist, int pageSize);
        /// <summary>
        /// barcodemsg is an out string, so the implementation must assign it on every return path.
        /// </summary>
        bool SaveStoreStockLotted(List<StoreStockAllocAtionRecordModel> listinfo, string sv_operator, out string barcodemsg);
        List<StoreStocktTransfersRecord> GetTransfersRecordList(string aupplyshop_id, string targetshop_id, string search, DateTime? startDate, DateTime? endDate);
    }
}
