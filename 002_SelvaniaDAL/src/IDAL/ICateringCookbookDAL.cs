/*
 * Declares data access for cookbook entries scoped by userId: create or update through one Operate
 * call, delete with the modifier's id, fetch by id, check for duplicate names, and page through
 * results with a matching total.
 */
using System;
using System.Collections.Generic;
using Selvania.Model;

namespace Selvania.IDAL
{
    /// <summary>
    /// 菜谱
    /// </summary>
    public interface ICateringCookbookDAL
    {
        bool OperateCateringCookbook(CateringCookbookModel model);
        bool DeleteCateringCookbook(int cookbookId, string userId, int modified_by);
        CateringCookbookModel GetCateringCookbookModelById(int cookbookId, string userId);
        int GetCateringCookbookTotal(string userId, string seachStr);
        /// <summary>
        /// Pair this with GetCateringCookbookTotal using the same userId and seachStr to build
        /// paging.
        /// </summary>
        List<CateringCookbookModel> GetCateringCookbookPageListByUserId(string userId, int pageIndex, int pageSize, string seachStr);
        bool ExistsCateringCookbookByName(int cookbookId, string userId, string name);
    }
}
