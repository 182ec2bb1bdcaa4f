/*
 * Wraps the ProductPackage web API. It has one POST endpoint for saving a package model and GET
 * calls for deletion, lookup by id, counting, paged listing and name checks. Each request carries
 * the session token as key, and results fall back to null, 0, an empty list or false on failure.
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
    public partial class ProductPackageDAL : IProductPackageDAL
    {
        public CheckResult OperateProductPackage(ProductPackageModel model)
        {
            // Returns the full CheckResult rather than a bool, so the caller can inspect the
            // server's values after a save.
            return HttpUtils.Post("/api/ProductPackage/OperateProductPackage?key=" + Global.Setting.Token, JsonConvert.SerializeObject(model));
        }

        public bool DeleteProductPackage(int packageId, string userId, int modified_by)
        {
            // modified_by and userId are sent alongside the package id; only succeed is returned.
            return HttpUtils.Get("/api/ProductPackage/DeleteProductPackage?key=" + Global.Setting.Token + "&packageId=" + packageId + "&userId=" + userId + "&modified_by=" + modified_by).succeed;
        }

        public ProductPackageModel GetProductPackageModelById(int packageId, string userId)
        {
            CheckResult result = HttpUtils.Get("/api/ProductPackage/GetProductPackageModelById?key=" + Global.Setting.Token + "&packageId=" + packageId + "&userId=" + userId);
            return result.succeed && result.values != null ? JsonConvert.DeserializeObject<ProductPackageModel>(result.values.ToString()) : null;
        }

        public int GetProductPackageTotal(string userId, string seachStr)
        {
            CheckResult result = HttpUtils.Get("/api/ProductPackage/GetProductPackageTotal?key=" + Global.Setting.Token + "&userId=" + userId + "&seachStr=" + seachStr);
            // Takes the same search text as GetProductPackagePageListByUserId, so the total and a
            // page can be requested with matching filters.
            return result.succeed && result.values != null ? Convert.ToInt32(result.values) : 0;
        }

        public List<ProductPackageModel> GetProductPackagePageListByUserId(string userId, int pageIndex, int pageSize, string seachStr)
        {
            CheckResult result = HttpUtils.Get("/api/ProductPackage/GetProductPackagePageListByUserId?key=" + Global.Setting.Token + "&userId=" + userId + "&pageIndex=" + pageIndex + "&pageSize=" + pageSize + "&seachStr=" + seachStr);
            return result.succeed && result.values != null ? JsonConvert.DeserializeObject<List<ProductPackageModel>>(result.values.ToString()) : new List<ProductPackageModel>();
        }

        public bool ExistsProductPackageByName(int packageId, string userId, string name)
        {
            // The answer is succeed alone; no payload is read.
            return HttpUtils.Get("/api/ProductPackage/ExistsProductPackageByName?key=" + Global.Setting.Token + "&packageId=" + packageId + "&userId=" + userId + "&name=" + name).succeed;
        }
    }
}
