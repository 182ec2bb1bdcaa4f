/*
 * Business-layer wrapper for links between product packages and their items. It covers
 * create-or-update, deletion, lookup by id, and count-plus-page listing. Each method forwards its
 * arguments unchanged to the IProductPackageRelationDAL supplied to the constructor. No validation
 * or transformation happens here.
 */
using Selvania.IBLL;
using Selvania.IDAL;
using Selvania.Model;
using System.Collections.Generic;

namespace Selvania.BLL
{
    public class ProductPackageRelationBLL : IProductPackageRelationBLL
    {
        /// <summary>
        /// This field is set once in the constructor and used by every method. A null argument
        /// fails on the first call.
        /// </summary>
        private IProductPackageRelationDAL _iProductPackageRelationDAL;

        public ProductPackageRelationBLL(IProductPackageRelationDAL iProductPackageRelationDAL)
        {
            _iProductPackageRelationDAL = iProductPackageRelationDAL;
        }

        /// <summary>
        /// 新增或修改产品礼包关联
        /// </summary>
        public bool OperateProductPackageRelation(ProductPackageRelationModel model)
        {
            // Unlike ProductPackageBLL.OperateProductPackage, this returns a plain bool, not a
            // CheckResult.
            return _iProductPackageRelationDAL.OperateProductPackageRelation(model);
        }

        /// <summary>
        /// 删除产品礼包关联
        /// </summary>
        public bool DeleteProductPackageRelation(int relationId, string userId, int modified_by)
        {
            // The relation id, userId and modified_by are forwarded as given.
            return _iProductPackageRelationDAL.DeleteProductPackageRelation(relationId, userId, modified_by);
        }

        /// <summary>
        /// 获取产品礼包关联详情
        /// </summary>
        public ProductPackageRelationModel GetProductPackageRelationModelById(int relationId, string userId)
        {
            return _iProductPackageRelationDAL.GetProductPackageRelationModelById(relationId, userId);
        }

        /// <summary>
        /// 计算产品礼包关联总记录数
        /// </summary>
        /// <param name="userId"></param>
        /// <returns></returns>
        public int GetProductPackageRelationTotal(string userId, string seachStr)
        {
            // Give GetProductPackageRelationPageListByUserId the same userId and seachStr so the
            // total and the pages agree.
            return _iProductPackageRelationDAL.GetProductPackageRelationTotal(userId, seachStr);
        }

        /// <summary>
        /// 分页获取产品礼包关联数据
        /// </summary>
        /// <param name="userId"></param>
        /// <param name="pageIndex"></param>
        /// <param name="pageSize"></param>
        /// <returns></returns>
        public List<ProductPackageRelationModel> GetProductPackageRelationPageListByUserId(string userId, int pageIndex, int pageSize, string seachStr)
        {
            return _iProductPackageRelationDAL.GetProductPackageRelationPageListByUserId(userId, pageIndex, pageSize, seachStr);
        }
    }
}
