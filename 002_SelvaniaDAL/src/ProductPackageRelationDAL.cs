/*
 * Wraps the ProductPackageRelation web API with the same call pattern as the package wrapper.
 * Saving is a JSON POST; delete, fetch by id, count and page use GET query strings. Failures
 * become false, null, 0 or an empty list.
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
    public partial class ProductPackageRelationDAL : IProductPackageRelationDAL
    {
        public bool OperateProductPackageRelation(ProductPackageRelationModel model)
        {
            // Unlike OperateProductPackage, only the succeed flag is returned here, so any value
            // the server sends back is dropped.
            return HttpUtils.Post("/api/ProductPackageRelation/OperateProductPackageRelation?key=" + Global.Setting.Token, JsonConvert.SerializeObject(model)).succeed;
        }

        public bool DeleteProductPackageRelation(int relationId, string userId, int modified_by)
        {
            return HttpUtils.Get("/api/ProductPackageRelation/DeleteProductPackageRelation?key=" + Global.Setting.Token + "&relationId=" + relationId + "&userId=" + userId + "&modified_by=" + modified_by).succeed;
        }

        public ProductPackageRelationModel GetProductPackageRelationModelById(int relationId, string userId)
        {
            CheckResult result = HttpUtils.Get("/api/ProductPackageRelation/GetProductPackageRelationModelById?key=" + Global.Setting.Token + "&relationId=" + relationId + "&userId=" + userId);
            // Null when succeed is false or values is null.
            return result.succeed && result.values != null ? JsonConvert.DeserializeObject<ProductPackageRelationModel>(result.values.ToString()) : null;
        }

        public int GetProductPackageRelationTotal(string userId, string seachStr)
        {
            CheckResult result = HttpUtils.Get("/api/ProductPackageRelation/GetProductPackageRelationTotal?key=" + Global.Setting.Token + "&userId=" + userId + "&seachStr=" + seachStr);
            // Convert.ToInt32 reads a numeric payload, so "3" becomes 3. A result of 0 covers both
            // no rows and a failed call.
            return result.succeed && result.values != null ? Convert.ToInt32(result.values) : 0;
        }

        public List<ProductPackageRelationModel> GetProductPackageRelationPageListByUserId(string userId, int pageIndex, int pageSize, string seachStr)
        {
            CheckResult result = HttpUtils.Get("/api/ProductPackageRelation/GetProductPackageRelationPageListByUserId?key=" + Global.Setting.Token + "&userId=" + userId + "&pageIndex=" + pageIndex + "&pageSize=" + pageSize + "&seachStr=" + seachStr);
            // Pairs with GetProductPackageRelationTotal through the same userId and search text;
            // an empty list is returned on failure.
            return result.succeed && result.values != null ? JsonConvert.DeserializeObject<List<ProductPackageRelationModel>>(result.values.ToString()) : new List<ProductPackageRelationModel>();
        }
    }
}
