/*
 * Wraps a remote catering-taste service: each method builds a relative URL from the session token
 * in Global.Setting.Token plus its arguments, sends it through HttpUtils.Get or Post, and maps the
 * returned CheckResult to a result. Reads take the JSON in values and deserialize it with
 * Json.NET. Writes and checks return only the succeed flag. No state is kept between calls, so the
 * token is read afresh on each request.
 */
using Selvania.Common;
using Selvania.Model;
using Newtonsoft.Json;
using Selvania.IDAL;
using System;
using System.Collections.Generic;
using DAL;

namespace Selvania.DAL
{
    public class CateringTasteDAL : ICateringTasteDAL
    {
        /// <summary>
        /// 根据菜品信息查询菜品的口味/分量 做法信息，
        /// </summary>
        public CashierTasteInfoQueryModel GetCashierTasteInfoQueryByProductId(int productId, int productcategoryId)
        {
            // The global:: prefix is needed because inside namespace Selvania.DAL a bare
            // DAL.HttpUtils would resolve DAL to Selvania.DAL rather than to the top-level DAL
            // namespace.
            var checkResult = global::DAL.HttpUtils.Get("/product/GetCashierTasteInfoQueryByProductId?key=" + Global.Setting.Token + "&prdouct_id=" + productId + "&productcategoryId=" + productcategoryId);

            // A failed call or a null payload yields an empty model rather than null, so callers
            // can read its properties without a null check; the single-object read further down
            // returns null instead.
            if (checkResult.succeed && checkResult.values != null)
            {
                return JsonConvert.DeserializeObject<CashierTasteInfoQueryModel>(checkResult.values.ToString());
            }
            else
            {
                return new CashierTasteInfoQueryModel();
            }
        }

        public bool OperateCateringTaste(CateringTasteModel model)
        {
            // The model goes in the POST body as JSON, while the token stays in the query string.
            return HttpUtils.Post("/api/CateringTaste/OperateCateringTaste?key=" + Global.Setting.Token, JsonConvert.SerializeObject(model)).succeed;
        }

        public bool DeleteCateringTaste(int tasteId, string userId, int modified_by)
        {
            return HttpUtils.Get("/api/CateringTaste/DeleteCateringTaste?key=" + Global.Setting.Token + "&tasteId=" + tasteId + "&userId=" + userId + "&modified_by=" + modified_by).succeed;
        }

        public CateringTasteModel GetCateringCateringTasteModelByTasteId(int tasteId, string userId, bool isTasteRelationList)
        {
            CheckResult result = HttpUtils.Get("/api/CateringTaste/GetCateringCateringTasteModelByTasteId?key=" + Global.Setting.Token + "&tasteId=" + tasteId + "&userId=" + userId + "&isTasteRelationList=" + isTasteRelationList);
            // Unlike the taste query above, a failure here returns null, so callers must check
            // before use. The bool is appended to the URL as True or False.
            return result.succeed && result.values != null ? JsonConvert.DeserializeObject<CateringTasteModel>(result.values.ToString()) : null;
        }

        public int GetCateringTasteTotal(string seachStr, string userId)
        {
            CheckResult result = HttpUtils.Get("/api/CateringTaste/GetCateringTasteTotal?key=" + Global.Setting.Token + "&seachStr=" + seachStr + "&userId=" + userId);
            // Convert.ToInt32 accepts the payload whether it arrives as a number or as a numeric
            // string, e.g. 42 or "42" both give 42. Failure gives 0, the same as an empty result.
            return result.succeed && result.values != null ? Convert.ToInt32(result.values) : 0;
        }

        public List<CateringTasteModel> GetCateringTastePageListByUserId(int pageIndex, int pageSize, string seachStr, string userId)
        {
            CheckResult result = HttpUtils.Get("/api/CateringTaste/GetCateringTastePageListByUserId?key=" + Global.Setting.Token + "&pageIndex=" + pageIndex + "&pageSize=" + pageSize + "&seachStr=" + seachStr + "&userId=" + userId);
            return result.succeed && result.values != null ? JsonConvert.DeserializeObject<List<CateringTasteModel>>(result.values.ToString()) : new List<CateringTasteModel>();
        }

        public bool ExistsCateringTasteByName(string name, int tasteId, string userId)
        {
            // The answer is the succeed flag alone; values is not read.
            return HttpUtils.Get("/api/CateringTaste/ExistsCateringTasteByName?key=" + Global.Setting.Token + "&name=" + name + "&tasteId=" + tasteId + "&userId=" + userId).succeed;
        }

        public List<CateringTasteTypeDataListModel> GetCateringTasteTypeDataList(EnumTasteRelationTypeModel type, string userId, int top, string seachStr, int productCategory)
        {
            // Concatenating the enum writes its member name, not its number, into the query
            // string.
            CheckResult result = HttpUtils.Get("/api/CateringTaste/GetCateringTasteTypeDataList?key=" + Global.Setting.Token + "&type=" + type + "&userId=" + userId + "&top=" + top + "&seachStr=" + seachStr + "&productCategory=" + productCategory);
            return result.succeed && result.values != null ? JsonConvert.DeserializeObject<List<CateringTasteTypeDataListModel>>(result.values.ToString()) : new List<CateringTasteTypeDataListModel>();
        }

        public int GetTasteRelationTotalByType(EnumTasteRelationTypeModel type, int tasteId, string seachStr)
        {
            CheckResult result = HttpUtils.Get("/api/CateringTaste/GetTasteRelationTotalByType?key=" + Global.Setting.Token + "&type=" + type + "&tasteId=" + tasteId + "&seachStr=" + seachStr);
            return result.succeed && result.values != null ? Convert.ToInt32(result.values) : 0;
        }

        public List<CateringTasteRelationModel> GetTasteRelationListByType(EnumTasteRelationTypeModel type, int tasteId, int pageIndex, int pageSize, string seachStr)
        {
            CheckResult result = HttpUtils.Get("/api/CateringTaste/GetTasteRelationListByType?key=" + Global.Setting.Token + "&type=" + type + "&tasteId=" + tasteId + "&pageIndex=" + pageIndex + "&pageSize=" + pageSize + "&seachStr=" + seachStr);
            return result.succeed && result.values != null ? JsonConvert.DeserializeObject<List<CateringTasteRelationModel>>(result.values.ToString()) : new List<CateringTasteRelationModel>();
        }
    }
}
