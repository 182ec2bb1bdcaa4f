/*
 * Queries stock across stores and saves stock transfers between them through the web API. Counts
 * and pages come from separate endpoints, and both take store and search text. Transfer records
 * are filtered by supplying shop, target shop, search text and an optional date range.
 */
using static Selvania.Common.Global;
using Selvania.IDAL;
using Selvania.Model;

using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using DAL;
using Selvania.Common;

namespace Selvania.DAL
{
    public class StoreStockGoodsAllotDAL: IStoreStockGoodsAllotDAL
    {
        /// <summary>
        /// Returns the server's count as an int, or 0 when the call fails or sends no value.
        /// </summary>
        public int GetStockinfoCount(string StoreId, string search)
        {
            CheckResult result = HttpUtils.Get("/api/StoreStockGoodsAllot/GetStockinfoCount?key=" + Global.Setting.Token + "&StoreId=" + StoreId + "&search=" + search);
            return result.succeed && result.values != null ? Convert.ToInt32(result.values) : 0;
        }

        /// <summary>
        /// Sends the parameters in a different order from the signature. pageIndex and pageSize go
        /// as plain numbers, and productidlist goes as the text it was given.
        /// </summary>
        public List<StoreStockAllocAtionRecordModel> GetStockinfolist(string strstore, string search, int pageIndex, string productidlist, int pageSize)
        {
            CheckResult result = HttpUtils.Get("/api/StoreStockGoodsAllot/GetStockinfolist?key=" + Global.Setting.Token + "&strstore=" + strstore + "&search=" + search + "&pageIndex=" + pageIndex + "&productidlist=" + productidlist + "&pageSize=" + pageSize);
            return result.succeed && result.values != null ? JsonConvert.DeserializeObject<List<StoreStockAllocAtionRecordModel>>(result.values.ToString()) : new List<StoreStockAllocAtionRecordModel>();
        }

        public List<StoreStocktTransfersRecord> GetTransfersRecordList(string aupplyshop_id, string targetshop_id, string search, DateTime? startDate, DateTime? endDate)
        {
            // A null date becomes an empty parameter such as "&startDate=". A date that is set is
            // written in its culture-dependent ToString form.
            CheckResult result = HttpUtils.Get("/api/StoreStockGoodsAllot/GetTransfersRecordList?key=" + Global.Setting.Token + "&aupplyshop_id=" + aupplyshop_id + "&targetshop_id=" + targetshop_id + "&search=" + search + "&startDate=" + startDate + "&endDate=" + endDate);
            return result.succeed && result.values != null ? JsonConvert.DeserializeObject<List<StoreStocktTransfersRecord>>(result.values.ToString()) : new List<StoreStocktTransfersRecord>();
        }

        public bool SaveStoreStockLotted(List<StoreStockAllocAtionRecordModel> listinfo, string sv_operator, out string barcodemsg)
        {
            CheckResult result = HttpUtils.Post("/api/StoreStockGoodsAllot/SaveStoreStockLotted?key=" + Global.Setting.Token + "&sv_operator=" + sv_operator, JsonConvert.SerializeObject(listinfo));
            // Copies the server's error message out whether or not the save succeeded, so callers
            // can read it after a false result.
            barcodemsg = Convert.ToString(result.errmsg);
            return result.succeed;
        }
    }
}
