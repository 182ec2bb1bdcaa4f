/*
 * Handles product reviews. Add, list and delete pass straight to the data layer, and reviews are
 * counted only for positive product ids.
 */
using Selvania.Common;
using Selvania.IDAL;
using Selvania.Model;
using Selvania.Utility;
using System.Collections.Generic;


namespace Selvania.BLL
{
    using Selvania.Common;
    using Selvania.Common.Exceptions;
    using Selvania.Common.Helper;
	using Selvania.Common.Date;
    using Selvania.Common.Net;
    using Selvania.DAL.DBUtility;
    using Selvania.IBLL;
    using Selvania.Model.NSortableTableResult;

    /// <summary>
    /// 产品评价
    /// </summary>
    public class ProductEvaluateBLL : IProductEvaluateBLL
    {
        /// <summary>
        /// Set once by the constructor.
        /// </summary>
        private IProductEvaluateDAL dal;

        public ProductEvaluateBLL(IProductEvaluateDAL iProductEvaluateDAL)
        {
            dal = iProductEvaluateDAL;
        }

        /// <summary>
        /// 添加评价
        /// </summary>
        /// <param name="model"></param>
        /// <returns></returns>
        public bool AddProductEvaluateByModel(ProductEvaluateModel model, int orderProductId)
        {
            // The order product id goes along with the review model, which ties the review to one
            // purchased item.
            return dal.AddProductEvaluateByModel(model, orderProductId);
        }
        /// <summary>
        /// 获得产品评价信息
        /// </summary>
        /// <param name="productId"></param>
        /// <param name="pageIndex"></param>
        /// <param name="pageSize"></param>
        /// <returns></returns>
        public List<ProductEvaluateModel> GetProductEvaluateList(int productId, int pageIndex, int pageSize,string seach)
        {
            // Paging and search text pass unchanged to the data layer.
            return dal.GetProductEvaluateList(productId, pageIndex, pageSize, seach);
        }
        /// <summary>
        /// 删除评价
        /// </summary>
        /// <param name="evaId"></param>
        /// <returns></returns>
        public bool DeleteProductEvaluateByEevaId(int evaId)
        {
            return dal.DeleteProductEvaluateByEevaId(evaId);
        }

        public int ProductEvaluateTotal(int productId)
        {
             
            // A zero or negative product id returns 0 without a query. For example, product 0
            // gives 0, while product 12 asks the data layer.
            return  productId > 0 ? dal.ProductEvaluateTotal(productId) : 0;
        }
    }

}
