/*
 * Wraps the CouponRecord web API for coupon records and for member lists filtered by a
 * level-or-group id and a type. Member and record lookups come in count-plus-page pairs sent as
 * GET query strings. Create/update and one query-model search are POSTed as JSON. Results map from
 * CheckResult to counts, lists or models, with 0, an empty list or null on failure. The exception
 * is OperateCouponRecord, which hands back the whole CheckResult.
 */
using Selvania.IDAL;
using Selvania.Model;
using System;
using System.Collections.Generic;
using DAL;
using Newtonsoft.Json;
using Selvania.Common;

namespace Selvania.DAL
{
    public partial class CouponRecordDAL : ICouponRecordDAL
    {
        public int GetMemberIdTotal(string userId, int levelIdOrGroupId, int type, string seachStr)
        {
            // levelIdOrGroupId and type are forwarded together unchanged for the server to
            // interpret; 0 is returned on any failure.
            CheckResult result = HttpUtils.Get("/api/CouponRecord/GetMemberIdTotal?key=" + Global.Setting.Token + "&userId=" + userId + "&levelIdOrGroupId=" + levelIdOrGroupId + "&type=" + type + "&seachStr=" + seachStr);
            return result.succeed && result.values != null ? Convert.ToInt32(result.values) : 0;
        }

        public List<GenerateCouponUseInfoModel> GetMemberIdList(string userId, int levelIdOrGroupId, int type, int pageIndex, int top, string seachStr)
        {
            // Takes the same filters as GetMemberIdTotal plus pageIndex and top, so a caller can
            // pair that total with one page of GenerateCouponUseInfoModel rows.
            CheckResult result = HttpUtils.Get("/api/CouponRecord/GetMemberIdList?key=" + Global.Setting.Token + "&userId=" + userId + "&levelIdOrGroupId=" + levelIdOrGroupId + "&type=" + type + "&pageIndex=" + pageIndex + "&top=" + top + "&seachStr=" + seachStr);
            return result.succeed && result.values != null ? JsonConvert.DeserializeObject<List<GenerateCouponUseInfoModel>>(result.values.ToString()) : new List<GenerateCouponUseInfoModel>();
        }

        public CheckResult OperateCouponRecord(CouponRecordModel model)
        {
            // Returns the raw CheckResult instead of a bool, so the caller can read values from
            // the server's reply and not just succeed.
            return HttpUtils.Post("/api/CouponRecord/OperateCouponRecord?key=" + Global.Setting.Token, JsonConvert.SerializeObject(model));
        }

        public bool DeleteCouponRecord(int recordId, string userId, int modified_by)
        {
            return HttpUtils.Get("/api/CouponRecord/DeleteCouponRecord?key=" + Global.Setting.Token + "&recordId=" + recordId + "&userId=" + userId + "&modified_by=" + modified_by).succeed;
        }

        public CouponRecordModel GetCouponRecordModelById(int recordId, string userId)
        {
            CheckResult result = HttpUtils.Get("/api/CouponRecord/GetCouponRecordModelById?key=" + Global.Setting.Token + "&recordId=" + recordId + "&userId=" + userId);
            // Null when the call fails or values is null.
            return result.succeed && result.values != null ? JsonConvert.DeserializeObject<CouponRecordModel>(result.values.ToString()) : null;
        }

        public int GetCouponRecordTotal(string userId, string seachStr, int couponId)
        {
            CheckResult result = HttpUtils.Get("/api/CouponRecord/GetCouponRecordTotal?key=" + Global.Setting.Token + "&userId=" + userId + "&seachStr=" + seachStr + "&couponId=" + couponId);
            return result.succeed && result.values != null ? Convert.ToInt32(result.values) : 0;
        }

        public List<CouponRecordModel> GetCouponRecordPageListByUserId(string userId, int pageIndex, int pageSize, string seachStr, int couponId)
        {
            // couponId and the search text are sent the same way as in GetCouponRecordTotal, so
            // the two calls match for paging.
            CheckResult result = HttpUtils.Get("/api/CouponRecord/GetCouponRecordPageListByUserId?key=" + Global.Setting.Token + "&userId=" + userId + "&pageIndex=" + pageIndex + "&pageSize=" + pageSize + "&seachStr=" + seachStr + "&couponId=" + couponId);
            return result.succeed && result.values != null ? JsonConvert.DeserializeObject<List<CouponRecordModel>>(result.values.ToString()) : new List<CouponRecordModel>();
        }

        public QueryCouponRecordResultInfoModel GetCouponRecordPageListByUserId(QueryCouponRecordModel queryModel)
        {
            // This overload shares the endpoint path but POSTs a QueryCouponRecordModel body. It
            // returns a QueryCouponRecordResultInfoModel, or null on failure.
            CheckResult result = HttpUtils.Post("/api/CouponRecord/GetCouponRecordPageListByUserId?key=" + Global.Setting.Token, JsonConvert.SerializeObject(queryModel));
            return result.succeed && result.values != null ? JsonConvert.DeserializeObject<QueryCouponRecordResultInfoModel>(result.values.ToString()) : null;
        }

        public bool CouponWhetherToUse(int recordId, string userId)
        {
            // Reports succeed only; any payload is not read.
            return HttpUtils.Get("/api/CouponRecord/CouponWhetherToUse?key=" + Global.Setting.Token + "&recordId=" + recordId + "&userId=" + userId).succeed;
        }
    }
}
