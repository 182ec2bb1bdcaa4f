/*
 * Declares package maintenance scoped by user id: an operate call returning CheckResult, a delete
 * that records modified_by, single and paged reads with a total, and a name check that also takes
 * the package id.
 */
using System;
using System.Collections.Generic;
using Selvania.Model;

namespace Selvania.IDAL
{
    public interface IProductPackageDAL
    {
        CheckResult OperateProductPackage(ProductPackageModel model);
        bool DeleteProductPackage(int packageId, string userId, int modified_by);
        ProductPackageModel GetProductPackageModelById(int packageId, string userId);
        int GetProductPackageTotal(string userId, string seachStr);
        List<ProductPackageModel> GetProductPackagePageListByUserId(string userId, int pageIndex, int pageSize, string seachStr);
        bool ExistsProductPackageByName(int packageId, string userId, string name);
    }
}
