/*
 * Guards product favourites. Adding, removing and single lookups reach the data layer only when
 * both the shop-user id and the product id are positive. Paged listing passes straight through.
 */
using Selvania.Common;
using Selvania.IDAL;
using Selvania.Model;
using Selvania.Utility;
using System.Collections.Generic;


namespace Selvania.BLL
{
    using Selvania.Common.Exceptions;
    using Selvania.Common.Helper;
	using Selvania.Common.Date;
    using Selvania.Common.Net;
    using Selvania.DAL.DBUtility;
    using Selvania.IBLL;

    /// <summary>
    /// 收藏
    /// </summary>
    public class ProductCollectBLL : IProductCollectBLL
    {
        private IProductCollectDAL dal;
        public ProductCollectBLL(IProductCollectDAL iProductCollectDAL)
        {
            dal = iProductCollectDAL;
        }

        /// <summary>
        /// 收藏产品
        /// </summary>
        /// <param name="model"></param>
        /// <param name="operateType">True:添加 False 删除</param>
        /// <returns></returns>
        public bool OperateProductCollectByProductId(ProductCollectModel model, bool operateType)
        {
            // A zero or negative id on either side returns false without calling the data layer.
            // The caller cannot tell this case from a failed write.
            if (model.sv_shop_user_id > 0 && model.product_id > 0)
            {
                return dal.OperateProductCollectByProductId(model, operateType);
            }
            return false;
        }

        public List<ProductCollectModel> GetProductCollectListByShopUserId(int shopUserId, int pageIndex, int pageSize,string seach)
        {
            return dal.GetProductCollectListByShopUserId(shopUserId, pageIndex, pageSize, seach);
        }

        public ProductCollectModel GetProductCollectModelByByByShopUserId(int shopUserId, int productId)
        {
            if (shopUserId > 0 && productId > 0)
            {
                return dal.GetProductCollectModelByByByShopUserId(shopUserId, productId);
            }
            // Non-positive ids yield a new empty model instead of a query. This path never returns
            // null.
            return new ProductCollectModel();
        }
    }
}
