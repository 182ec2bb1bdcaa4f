/*
 * Fetches cashier region and table data and per-table missed-order records from an HTTP service,
 * and turns the JSON replies into model objects. Each method builds a GET path with query
 * parameters plus the global token as key, calls HttpUtils.Get, and deserializes result.values
 * from its string form with Json.NET. The region query returns the CheckResult itself with values
 * swapped for a typed model. The two lookups return bare models and fall back to empty instances
 * instead of null.
 */
using Selvania.IDAL.Restaurant;
using System.Collections.Generic;
using Selvania.Model;
using System.Data.SQLite;
using Selvania.Common;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
namespace DAL.Restaurant
{
    public class CateringDAL : ICateringDAL
    {
        #region 获取区域和桌台信息
        public CheckResult GetCashierRegionTableInfo(CashierRegionTableQueryInfo queryModel = null)
        {
            if (queryModel == null)
            {
                queryModel = new CashierRegionTableQueryInfo();
                queryModel.using_state = -1;//1---桌台空闲, 则只查询空闲桌台 2 用餐中，查询用餐中的桌台-1 则不分
                queryModel.queryTableCount = true;
                queryModel.queryRegion = true;
            }
            CheckResult chkResult = new CheckResult();
            // The query string always carries queryTableCount=true together with the global token
            // as key.
            chkResult = HttpUtils.Get("/Catering/GetCashierRegionTableInfo?key=" + Selvania.Common.Global.Setting.Token + "&queryTableCount=" + true);
            if (chkResult.succeed && chkResult.values != null)
            {
                // On success values holds raw JSON. It is parsed through ToString and replaced by
                // the typed model, or by an empty model when the JSON gives null, so callers can
                // cast values without a null check. On failure values is returned unchanged.
                CashierRegionTableInfoModel cashierInfo = JsonConvert.DeserializeObject<CashierRegionTableInfoModel>(chkResult.values.ToString());
                if (cashierInfo != null)
                    chkResult.values = cashierInfo;
                else
                    chkResult.values = new CashierRegionTableInfoModel();
            }
            return chkResult;

        }
        #endregion
        #region 获取单条助记和与漏单信息
        /// <summary>
        /// 获取单条助记和与漏单信息
        /// </summary>
        /// <param name="tableId">桌台id</param>
        /// <param name="withoutListId">漏单id</param>
        /// <param name="queryType">0 所有助记 1 助记图片 2 助记文本 3 手牌 4卫生证 5禁忌口味</param>
        /// <returns></returns>
        public without_list GetGuandanmModelByTableId(int tableId, long withoutListId, int queryType = 0)
        {
            var result = HttpUtils.Get("/Order/GetGuandanmModelByTableId?tableId=" + tableId + "&withoutListId=" + withoutListId + "&queryType=" + queryType + "&key=" + Selvania.Common.Global.Setting.Token);
            if (result.succeed && result.values != null)
            {
                without_list model = JsonConvert.DeserializeObject<without_list>(result.values.ToString());
                if (model != null)
                {
                    return model;
                }
            }
            // Reached when the call fails, values is null, or the JSON parses to null, so callers
            // get an empty record rather than null.
            return new without_list();
        }

        /// <summary>
        /// 获取漏单信息
        /// </summary>
        /// <param name="tableId">桌台id</param>
        /// <returns></returns>
        public List<without_list> GetWithoutListByTableId(int tableId)
        {
            var result = HttpUtils.Get("/Catering/GetWithoutListByTableId?tableId=" + tableId + "&key=" + Selvania.Common.Global.Setting.Token);
            if (result.succeed && result.values != null)
            {
                List<without_list> model = JsonConvert.DeserializeObject<List<without_list>>(result.values.ToString());
                if (model != null)
                {
                    return model;
                }
            }
            // Same fallback as the single-record lookup: an empty list, so callers can iterate
            // without a null check.
            return new List<without_list>();
        }
        #endregion

    }
}
