/*
 * Declares data access for issued coupon records. It picks target members by level or group,
 * writes a record and returns a CheckResult, then deletes, fetches, pages and checks usage. There
 * are two paged-list overloads.
 */
using System;
using System.Collections.Generic;
using Selvania.Model;

namespace Selvania.IDAL
{
    public interface ICouponRecordDAL
    {
        /// <summary>
        /// levelIdOrGroupId holds either id, and type tells which one it is.
        /// </summary>
        int GetMemberIdTotal(string userId, int levelIdOrGroupId, int type, string seachStr);
        List<GenerateCouponUseInfoModel> GetMemberIdList(string userId, int levelIdOrGroupId, int type, int pageIndex, int top, string seachStr);
        CheckResult OperateCouponRecord(CouponRecordModel model);
        bool DeleteCouponRecord(int recordId, string userId, int modified_by);
        CouponRecordModel GetCouponRecordModelById(int recordId, string userId);
        int GetCouponRecordTotal(string userId, string seachStr, int couponId);
        /// <summary>
        /// The per-coupon page overload returns a plain list. The overload below takes a
        /// QueryCouponRecordModel and returns a result wrapper model instead.
        /// </summary>
        List<CouponRecordModel> GetCouponRecordPageListByUserId(string userId, int pageIndex, int pageSize, string seachStr, int couponId);
        QueryCouponRecordResultInfoModel GetCouponRecordPageListByUserId(QueryCouponRecordModel queryModel);
        bool CouponWhetherToUse(int recordId, string userId);
    }
}
