/*
 * Business-layer wrapper for product packages. It covers create-or-update, deletion, lookup by id,
 * name-existence checks, and count-plus-page listing. Every method passes its arguments unchanged
 * to the IProductPackageDAL received in the constructor and returns its result. The class holds no
 * state besides that reference.
 */
using Selvania.IBLL;
using Selvania.IDAL;
using Selvania.Model;
using System.Collections.Generic;

namespace Selvania.BLL
{
    public class ProductPackageBLL : IProductPackageBLL
    {
        /// <summary>
        /// This field is assigned only in the constructor. A null value fails on the first method
        /// call.
        /// </summary>
        private IProductPackageDAL _iProductPackageDAL;

        public ProductPackageBLL(IProductPackageDAL iProductPackageDAL)
        {
            _iProductPackageDAL = iProductPackageDAL;
        }

        /// <summary>
        /// 新增或修改产品礼包
        /// </summary>
        public CheckResult OperateProductPackage(ProductPackageModel model)
        {
            // This returns the data layer's CheckResult instead of a bool, so callers get its
            // outcome object directly.
            return _iProductPackageDAL.OperateProductPackage(model);
        }

        /// <summary>
        /// 删除产品礼包
        /// </summary>
        public bool DeleteProductPackage(int packageId, string userId, int modified_by)
        {
            // modified_by is forwarded together with the package and user ids.
            return _iProductPackageDAL.DeleteProductPackage(packageId, userId, modified_by);
        }

        /// <summary>
        /// 获取产品礼包详情
        /// </summary>
        public ProductPackageModel GetProductPackageModelById(int packageId, string userId)
        {
            return _iProductPackageDAL.GetProductPackageModelById(packageId, userId);
        }

        /// <summary>
        /// 计算产品礼包总记录数
        /// </summary>
        /// <param name="userId"></param>
        /// <returns></returns>
        public int GetProductPackageTotal(string userId, string seachStr)
        {
            // Use the same userId and seachStr here as in GetProductPackagePageListByUserId so the
            // total matches the listed pages.
            return _iProductPackageDAL.GetProductPackageTotal(userId, seachStr);
        }

        /// <summary>
        /// 分页获取产品礼包数据
        /// </summary>
        /// <param name="userId"></param>
        /// <param name="pageIndex"></param>
        /// <param name="pageSize"></param>
        /// <returns></returns>
        public List<ProductPackageModel> GetProductPackagePageListByUserId(string userId, int pageIndex, int pageSize, string seachStr)
        {
            return _iProductPackageDAL.GetProductPackagePageListByUserId(userId, pageIndex, pageSize, seachStr);
        }

        /// <summary>
        /// 判断产品礼包名称是否存在
        /// </summary>
        /// <param name="userId"></param>
        /// <param name="packageId"></param>
        /// <param name="name"></param>
        /// <returns></returns>
        public bool ExistsProductPackageByName(int packageId, string userId, string name)
        {
            // The package id is forwarded with userId and name, in that order. An edit can
            // therefore pass the package's own id while checking its name.
            return _iProductPackageDAL.ExistsProductPackageByName(packageId, userId, name);
        }
    }
}
