/*
 * Declares the same shape for package relations: a bool operate call, a delete recording
 * modified_by, a lookup by relation and user id, and a paged list with a total sharing one search
 * string.
 */
using System;
using System.Collections.Generic;
using Selvania.Model;

namespace Selvania.IDAL
{
    public interface IProductPackageRelationDAL
    {
        bool OperateProductPackageRelation(ProductPackageRelationModel model);
        bool DeleteProductPackageRelation(int relationId, string userId, int modified_by);
        ProductPackageRelationModel GetProductPackageRelationModelById(int relationId, string userId);
        int GetProductPackageRelationTotal(string userId, string seachStr);
        List<ProductPackageRelationModel> GetProductPackageRelationPageListByUserId(string userId, int pageIndex, int pageSize, string seachStr);
    }
}
