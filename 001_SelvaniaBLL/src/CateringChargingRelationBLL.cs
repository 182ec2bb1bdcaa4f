/*
 * Manages links between a charging item and products by forwarding every call to an
 * ICateringChargingRelationDAL supplied through the constructor. No validation happens in this
 * class, so lists, ids, page numbers and search text reach the DAL unchanged. The count and page
 * methods take the same chargingId, userId and seachStr, so a caller can compute a total and a
 * page over one filter.
 */
using System.Collections.Generic;
using Selvania.Model;
using Selvania.IBLL;
using Selvania.IDAL;

namespace Selvania.BLL
{
    /// <summary>
    /// 计费关联 BLL
    /// </summary>
    public class CateringChargingRelationBLL : ICateringChargingRelationBLL   
    {
        /// <summary>
        /// Set once in the constructor and not reassigned anywhere in this class.
        /// </summary>
        private ICateringChargingRelationDAL _iCateringChargingRelationDAL;
        /// <summary>
        /// No null check is made, so a null DAL fails only when a method is first called.
        /// </summary>
        public CateringChargingRelationBLL(ICateringChargingRelationDAL iCateringChargingRelationDAL)
        {
            _iCateringChargingRelationDAL = iCateringChargingRelationDAL;
        }

        /// <summary>
        /// 添加或修改计费关联
        /// </summary>
        /// <param name="productList"></param>
        public CheckResult OperateCateringChargingRelation(List<CateringChargingRelationModel> productList)
        {
            // The whole list is sent in a single call, and a CheckResult rather than a bool
            // reports the outcome.
            return _iCateringChargingRelationDAL.OperateCateringChargingRelation(productList);
        }

        /// <summary>
        /// 删除计费关联
        /// </summary>
        /// <param name="relationId"></param>
        /// <param name="userId"></param>
        public bool DeleteCateringChargingRelation(int relationId, string userId,int modified_by)
        {
            // modified_by is passed through to record who deleted the link. It is not compared
            // with userId here.
            return _iCateringChargingRelationDAL.DeleteCateringChargingRelation(relationId, userId,modified_by);
        }

        /// <summary>
        /// 根据记录标识获取计费关联
        /// </summary>
        /// <param name="relationId"></param>
        /// <param name="userId"></param>
        public CateringChargingRelationModel GetCateringChargingRelationModelById(int relationId, string userId)
        {
            return _iCateringChargingRelationDAL.GetCateringChargingRelationModelById(relationId, userId);
        }

        /// <summary>
        ///  获取计费关联的数量
        /// </summary>
        /// <param name="userId"></param>
        /// <returns></returns>
        public int GetCateringChargingRelationTotal(int chargingId, string userId, string seachStr)
        {
            // Pass the same chargingId and seachStr as the page method below so that the total
            // matches the listed rows.
            return _iCateringChargingRelationDAL.GetCateringChargingRelationTotal(chargingId, userId, seachStr);
        }

        /// <summary>
        /// 分页查询的计费关联列表
        /// </summary>
        /// <param name="userId"></param>
        /// <param name="pageIndex"></param>
        /// <param name="pageSize"></param>
        /// <param name="seachStr"></param>
        /// <returns></returns>
        public List<CateringChargingRelationModel> GetCateringChargingRelationPageListByUserId(int chargingId, string userId, int pageIndex, int pageSize, string seachStr)
        {
            // pageIndex and pageSize are not range-checked here, so zero or negative values go to
            // the DAL as given.
            return _iCateringChargingRelationDAL.GetCateringChargingRelationPageListByUserId(chargingId, userId, pageIndex, pageSize,seachStr);
        }

    }
}
