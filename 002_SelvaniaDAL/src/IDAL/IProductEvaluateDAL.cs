/*
 * Declares evaluation storage: an add tied to an order product id, a delete by id, and a paged
 * searchable list with a total, both keyed by product id.
 */
using System;
using System.Collections.Generic;
using Selvania.Model;

namespace Selvania.IDAL
{
    /// <summary>
    /// 产品评价
    /// </summary>
    public interface IProductEvaluateDAL
    {
        bool AddProductEvaluateByModel(ProductEvaluateModel model, int orderProductId);
        bool DeleteProductEvaluateByEevaId(int evaId);
        List<ProductEvaluateModel> GetProductEvaluateList(int productId, int pageIndex, int pageSize, string seach);
        int ProductEvaluateTotal(int productId);
    }
}
