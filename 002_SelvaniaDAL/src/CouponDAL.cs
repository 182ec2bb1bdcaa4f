/*
 * Wraps the Coupon web API. Each call adds the session token as key, sends the request through
 * HttpUtils and maps the CheckResult to a bool, count, model or list. Saving a coupon uses one
 * POST endpoint; delete, lookup, counting, paging and name checks use GET query strings.
 * GetCouponTotal and GetCouponPageListByUserId take the same search text, so a paged view can pair
 * a total with one page.
 */
using Selvania.IDAL;
using Selvania.Model;
using System;
using System.Collections.Generic;
using DAL;
using Newtonsoft.Json;
using Selvania.Common;

namespace Selvania.DAL
{
    public partial class CouponDAL : ICouponDAL
    {
        public bool OperateCoupon(CouponModel model)
        {
            // One POST carries the whole model, and only succeed is returned to the caller.
            return HttpUtils.Post("/api/Coupon/OperateCoupon?key=" + Global.Setting.Token, JsonConvert.SerializeObject(model)).succeed;
        }

        public bool DeleteCoupon(int couponId, string userId, int modified_by)
        {
            return HttpUtils.Get("/api/Coupon/DeleteCoupon?key=" + Global.Setting.Token + "&couponId=" + couponId + "&userId=" + userId + "&modified_by=" + modified_by).succeed;
        }

        public CouponModel GetCouponModelById(int couponId, string userId)
        {
            CheckResult result = HttpUtils.Get("/api/Coupon/GetCouponModelById?key=" + Global.Setting.Token + "&couponId=" + couponId + "&userId=" + userId);
            return result.succeed && result.values != null ? JsonConvert.DeserializeObject<CouponModel>(result.values.ToString()) : null;
        }

        public int GetCouponTotal(string userId, string seachStr)
        {
            CheckResult result = HttpUtils.Get("/api/Coupon/GetCouponTotal?key=" + Global.Setting.Token + "&userId=" + userId + "&seachStr=" + seachStr);
            // Convert.ToInt32 turns a numeric payload such as 12 or "12" into 12. A result of 0
            // stands for both no coupons and a failed call.
            return result.succeed && result.values != null ? Convert.ToInt32(result.values) : 0;
        }

        public List<CouponModel> GetCouponPageListByUserId(string userId, int pageIndex, int pageSize, string seachStr)
        {
            CheckResult result = HttpUtils.Get("/api/Coupon/GetCouponPageListByUserId?key=" + Global.Setting.Token + "&userId=" + userId + "&pageIndex=" + pageIndex + "&pageSize=" + pageSize + "&seachStr=" + seachStr);
            return result.succeed && result.values != null ? JsonConvert.DeserializeObject<List<CouponModel>>(result.values.ToString()) : new List<CouponModel>();
        }

        public bool ExistsCouponByName(int couponId, string userId, string name)
        {
            // The result is succeed alone, so a failed request cannot be told apart from the
            // answer false.
            return HttpUtils.Get("/api/Coupon/ExistsCouponByName?key=" + Global.Setting.Token + "&couponId=" + couponId + "&userId=" + userId + "&name=" + name).succeed;
        }

        public List<CouponModel> GetCouponListByMemberIdOrCouponCode(string userId, string memberId, string couponCode, int queryType)
        {
            // memberId, couponCode and queryType are all sent on each call; an empty list is
            // returned on failure.
            CheckResult result = HttpUtils.Get("/api/Coupon/GetCouponListByMemberIdOrCouponCode?key=" + Global.Setting.Token + "&userId=" + userId + "&memberId=" + memberId + "&couponCode=" + couponCode + "&queryType=" + queryType);
            return result.succeed && result.values != null ? JsonConvert.DeserializeObject<List<CouponModel>>(result.values.ToString()) : new List<CouponModel>();
        }
    }
}
