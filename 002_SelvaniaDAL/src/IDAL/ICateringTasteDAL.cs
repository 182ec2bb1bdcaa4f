/*
 * Declares data access for tastes: the cashier lookup by product and category, create or update,
 * delete, fetch, paging, and duplicate-name checks. It also reads taste relations, filtered by
 * EnumTasteRelationTypeModel and paged by tasteId.
 */
using System;
using System.Collections.Generic;
using Selvania.Model;

namespace Selvania.IDAL
{
    public interface ICateringTasteDAL
    {
        CashierTasteInfoQueryModel GetCashierTasteInfoQueryByProductId(int productId, int productcategoryId);
        bool OperateCateringTaste(CateringTasteModel model);
        bool DeleteCateringTaste(int tasteId, string userId, int modified_by);
        /// <summary>
        /// isTasteRelationList is a caller-chosen flag passed with each lookup.
        /// </summary>
        CateringTasteModel GetCateringCateringTasteModelByTasteId(int tasteId, string userId, bool isTasteRelationList);
        int GetCateringTasteTotal(string seachStr, string userId);
        List<CateringTasteModel> GetCateringTastePageListByUserId(int pageIndex, int pageSize, string seachStr, string userId);
        bool ExistsCateringTasteByName(string name, int tasteId, string userId);
        /// <summary>
        /// Takes a type, userId, a top count, a search string and a product category id, and
        /// returns typed rows rather than taste models.
        /// </summary>
        List<CateringTasteTypeDataListModel> GetCateringTasteTypeDataList(EnumTasteRelationTypeModel type, string userId, int top, string seachStr, int productCategory);
        /// <summary>
        /// Pair this with GetTasteRelationListByType, passing the same type, tasteId and seachStr,
        /// so the total matches the paged rows.
        /// </summary>
        int GetTasteRelationTotalByType(EnumTasteRelationTypeModel type, int tasteId, string seachStr);
        List<CateringTasteRelationModel> GetTasteRelationListByType(EnumTasteRelationTypeModel type, int tasteId, int pageIndex, int pageSize, string seachStr);
    }
}
