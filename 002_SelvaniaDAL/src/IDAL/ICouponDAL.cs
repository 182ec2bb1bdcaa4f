/*
 * Declares data access for coupons scoped by userId: create or update, delete with the modifier's
 * id, fetch by id, duplicate-name checks, and paging with a total.
 */
using System;
using System.Collections.Generic;
using Selvania.Model;

namespace Selvania.IDAL
{
    public interface ICouponDAL
    {
        bool OperateCoupon(CouponModel model);
        bool DeleteCoupon(int couponId, string userId, int modified_by);
        CouponModel GetCouponModelById(int couponId, string userId);
        int GetCouponTotal(string userId, string seachStr);
        List<CouponModel> GetCouponPageListByUserId(string userId, int pageIndex, int pageSize, string seachStr);
        bool ExistsCouponByName(int couponId, string userId, string name);
        /// <summary>
        /// The lookup takes both a memberId and a couponCode, and the int queryType selects which
        /// one is used.
        /// </summary>
        List<CouponModel> GetCouponListByMemberIdOrCouponCode(string userId, string memberId, string couponCode, int queryType);
    }
}
