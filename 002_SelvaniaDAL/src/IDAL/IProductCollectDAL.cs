/*
 * Declares collection calls keyed by shop user id: one operate call whose bool operateType picks
 * the variant, a paged searchable list, and a lookup by product.
 */
using System;
using System.Collections.Generic;
using Selvania.Model;

namespace Selvania.IDAL
{
    /// <summary>
    /// 商品收藏
    /// </summary>
    public interface IProductCollectDAL
    {
        bool OperateProductCollectByProductId(ProductCollectModel model, bool operateType);
        List<ProductCollectModel> GetProductCollectListByShopUserId(int shopUserId, int pageIndex, int pageSize, string seach);
        ProductCollectModel GetProductCollectModelByByByShopUserId(int shopUserId, int productId);
    }
}
