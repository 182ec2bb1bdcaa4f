/*
 * Declares data access for the products linked to a catering charge: paged listing and a total per
 * chargingId, fetch and delete by relation id, and a batch write.
 */
using System;
using System.Collections.Generic;
using Selvania.Model;

namespace Selvania.IDAL
{
    public interface ICateringChargingRelationDAL
    {
        bool DeleteCateringChargingRelation(int relationId, string userId, int modified_by);
        CateringChargingRelationModel GetCateringChargingRelationModelById(int relationId, string userId);
        List<CateringChargingRelationModel> GetCateringChargingRelationPageListByUserId(int chargingId, string userId, int pageIndex, int pageSize, string seachStr);
        int GetCateringChargingRelationTotal(int chargingId, string userId, string seachStr);
        /// <summary>
        /// Writes a whole list of relation models in one call and returns a CheckResult rather than
        /// a bool.
        /// </summary>
        CheckResult OperateCateringChargingRelation(List<CateringChargingRelationModel> productList);
    }
}
