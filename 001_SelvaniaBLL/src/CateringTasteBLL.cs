/*
 * Manages taste options and their links to products or categories by forwarding each call to a
 * CateringTasteDAL created with the BLL. Besides create, update, delete, lookup, count and paging,
 * it returns the top tastes of a given type and the taste info the cashier needs for one product.
 * The relation queries take a type and a tasteId instead of a userId, so their scope comes from
 * the taste itself. Nothing is validated here, and defaults and nulls pass straight through.
 */
using System.Collections.Generic;
using Selvania.Model;
using Selvania.IBLL;
using Selvania.IDAL;
using Selvania.DAL;

namespace Selvania.BLL
{
    /// <summary>
    /// 口味 BLL
    /// </summary>
    public class CateringTasteBLL : ICateringTasteBLL
    {
        /// <summary>
        /// Built by the field initializer, so each BLL instance owns its own DAL.
        /// </summary>
        private ICateringTasteDAL _iCateringTasteDAL = new CateringTasteDAL();
      
        /// <summary>
        /// 添加或修改口味
        /// </summary>
        /// <param name="model"></param>
        public bool OperateCateringTaste(CateringTasteModel model)
        {
            // Insert versus update is decided by the DAL from the model.
            return _iCateringTasteDAL.OperateCateringTaste(model);
        }

        /// <summary>
        /// 删除口味
        /// </summary>
        /// <param name="tasteId"></param>
        /// <param name="userId"></param>
        public bool DeleteCateringTaste(int tasteId, string userId, int modified_by)
        {
            // modified_by goes with the delete so the DAL can record who made it.
            return _iCateringTasteDAL.DeleteCateringTaste(tasteId, userId, modified_by);
        }

        /// <summary>
        /// 根据口味标识获取口味
        /// </summary>
        /// <param name="tasteId"></param>
        /// <param name="userId"></param>
        public CateringTasteModel GetCateringCateringTasteModelByTasteId(int tasteId, string userId, bool isTasteRelationList = false)
        {
            // isTasteRelationList defaults to false. Passing true asks the DAL to include the
            // taste's relation list in the returned model.
            return _iCateringTasteDAL.GetCateringCateringTasteModelByTasteId(tasteId, userId, isTasteRelationList);
        }

        /// <summary>
        ///  获取口味的数量
        /// </summary>
        /// <param name="userId"></param>
        /// <returns></returns>
        public int GetCateringTasteTotal(string seachStr, string userId)
        {
            // seachStr comes before userId, and the page method below uses the same order.
            return _iCateringTasteDAL.GetCateringTasteTotal(seachStr,userId);
        }

        /// <summary>
        /// 分页查询的口味列表
        /// </summary>
        /// <param name="userId"></param>
        /// <param name="pageIndex"></param>
        /// <param name="pageSize"></param>
        /// <returns></returns>
        public List<CateringTasteModel> GetCateringTastePageListByUserId(int pageIndex, int pageSize, string seachStr, string userId)
        {
            // The paging values are forwarded without bounds checks.
            return _iCateringTasteDAL.GetCateringTastePageListByUserId(pageIndex, pageSize, seachStr, userId);
        }

        /// <summary>
        /// 根据名称判断口味是否存在
        /// </summary>
        /// <param name="tasteId"></param>
        /// <param name="userId"></param>
        public bool ExistsCateringTasteByName(string name, int tasteId, string userId)
        {
            // tasteId lets the DAL exclude the taste being edited from the name clash check.
            return _iCateringTasteDAL.ExistsCateringTasteByName(name, tasteId, userId);
        }

        /// <summary>
        /// 根据类型，取前N条配置的口味
        /// </summary>
        public List<CateringTasteTypeDataListModel> GetCateringTasteTypeDataList(EnumTasteRelationTypeModel type, string userId, int top = 15, string seachStr = null, int productCategory = 0)
        {
            // top defaults to 15, seachStr to null and productCategory to 0. All three pass
            // through unchanged, so the DAL decides what null or 0 means.
            return _iCateringTasteDAL.GetCateringTasteTypeDataList(type, userId, top, seachStr, productCategory);
        }

        /// <summary>
        /// 通过类型，标识，查询获取口味关联实体信息分页列表时获取总数
        /// </summary>
        public int GetTasteRelationTotalByType(EnumTasteRelationTypeModel type, int tasteId, string seachStr)
        {
            // Use the same type, tasteId and seachStr as GetTasteRelationListByType so that the
            // total matches the paged rows.
            return _iCateringTasteDAL.GetTasteRelationTotalByType(type, tasteId, seachStr);
        }

        /// <summary>
        /// 通过类型，标识，查询获取口味关联实体信息分页列表
        /// </summary>
        public List<CateringTasteRelationModel> GetTasteRelationListByType(EnumTasteRelationTypeModel type, int tasteId, int pageIndex, int pageSize, string seachStr)
        {
            // Returns one page of relation rows for a single taste of the given type.
            return _iCateringTasteDAL.GetTasteRelationListByType(type, tasteId, pageIndex, pageSize, seachStr);
        }

        /// <summary>
        /// 根据商品标识获收银台口味信息
        /// </summary>
        /// <param name="productId">商品id</param>
        /// <param name="productcategoryId">分类标识</param>
        /// <returns></returns>
        public CashierTasteInfoQueryModel GetCashierTasteInfoQueryByProductId(int productId, int productcategoryId)
        {
            // Both the product id and its category id are sent, which lets the DAL combine tastes
            // attached to the product with those attached to its category.
            return _iCateringTasteDAL.GetCashierTasteInfoQueryByProductId(productId, productcategoryId);
        }
    }
}
