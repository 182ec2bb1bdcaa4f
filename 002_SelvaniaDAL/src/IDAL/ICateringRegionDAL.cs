/*
 * Declares data access for dining regions scoped by userId: create or update, delete with the
 * modifier's id, fetch by region id, duplicate-name checks, a verification call, and paging with a
 * total.
 */
using System;
using System.Collections.Generic;
using Selvania.Model;

namespace Selvania.IDAL
{
    /// <summary>
    /// 开台区域
    /// </summary>
    public interface ICateringRegionDAL
    {
        bool DeleteCateringRegion(int regionId, string userId, int modified_by);
        /// <summary>
        /// The argument order is name, regionId, userId. Other name checks in this layer put the id
        /// first, so check the order at each call site.
        /// </summary>
        bool ExistsCateringRegionByName(string name, int regionId, string userId);
        CateringRegionModel GetCateringRegionModelByRegionId(int regionId, string userId);
        /// <summary>
        /// Here pageIndex and pageSize come before seachStr and userId, which is the reverse of the
        /// cookbook and coupon DALs.
        /// </summary>
        List<CateringRegionModel> GetCateringRegionPageListByUserId(int pageIndex, int pageSize, string seachStr, string userId);
        int GetCateringRegionTotal(string seachStr, string userId);
        bool OperateCateringRegion(CateringRegionModel model);
        bool VerificationCateringRegion(string userId, int regionId);
    }
}
