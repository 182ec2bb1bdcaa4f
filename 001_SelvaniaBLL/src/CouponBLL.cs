/*
 * Business-layer wrapper over coupon storage. It keeps the ICouponDAL supplied to the constructor,
 * and every method forwards its arguments unchanged to the matching data-layer call and returns
 * that result. Paging takes two separate calls: GetCouponTotal for the count and
 * GetCouponPageListByUserId for one page. Both filter by userId and search text, so callers must
 * pass identical values to both for the page count to match the rows returned.
 */
using Selvania.IBLL;
using Selvania.IDAL;
using Selvania.Model;
using System.Collections.Generic;

namespace Selvania.BLL
{
    public class CouponBLL : ICouponBLL
    {
        /// <summary>
        /// This field is set only in the constructor. A null argument is stored as is and fails
        /// with a NullReferenceException on the first method call.
        /// </summary>
        private ICouponDAL _iCouponDAL;

        public CouponBLL(ICouponDAL iCouponDAL)
        {
            _iCouponDAL = iCouponDAL;
        }

        /// <summary>
        /// 新增或修改优惠券
        /// </summary>
        public bool OperateCoupon(CouponModel model)
        {
            // A single entry point serves both insert and update. The data layer decides which one
            // happens for the given model.
            return _iCouponDAL.OperateCoupon(model);
        }

        /// <summary>
        /// 删除优惠券
        /// </summary>
        public bool DeleteCoupon(int couponId, string userId, int modified_by)
        {
            // modified_by is forwarded with the coupon and user ids, so the data layer receives
            // who made the deletion.
            return _iCouponDAL.DeleteCoupon(couponId, userId, modified_by);
        }

        /// <summary>
        /// 获取优惠券详情
        /// </summary>
        public CouponModel GetCouponModelById(int couponId, string userId)
        {
            return _iCouponDAL.GetCouponModelById(couponId, userId);
        }

        /// <summary>
        /// 计算优惠券总记录数
        /// </summary>
        /// <param name="userId"></param>
        /// <returns></returns>
        public int GetCouponTotal(string userId, string seachStr)
        {
            return _iCouponDAL.GetCouponTotal(userId, seachStr);
        }

        /// <summary>
        /// 分页获取优惠卷数据
        /// </summary>
        /// <param name="userId"></param>
        /// <param name="pageIndex"></param>
        /// <param name="pageSize"></param>
        /// <returns></returns>
        public List<CouponModel> GetCouponPageListByUserId(string userId, int pageIndex, int pageSize, string seachStr)
        {
            return _iCouponDAL.GetCouponPageListByUserId(userId, pageIndex, pageSize, seachStr);
        }


        /// <summary>
        /// 判断优惠券名称是否存在
        /// </summary>
        /// <param name="userId"></param>
        /// <param name="couponId"></param>
        /// <param name="name"></param>
        /// <returns></returns>
        public bool ExistsCouponByName(int couponId, string userId, string name)
        {
            // The coupon id travels with userId and name. Callers editing an existing coupon can
            // therefore pass its own id alongside the name being checked.
            return _iCouponDAL.ExistsCouponByName(couponId, userId, name);
        }


        /// <summary>
        /// 获取可用优惠卷数据列表
        /// </summary>
        /// <param name="userId">商家编号(账套)可用为null</param>
        /// <param name="memberId">会员编号(可用为null)与couponCode只能有一个有效</param>
        /// <param name="couponCode">优惠券凭证(与memberId只能有一个有效)</param>
        /// <param name="queryType">查询类型(会员默认为0),1(公众号发送优惠券显示旧可用优惠券)</param>
        /// <returns></returns>
        public List<CouponModel> GetCouponListByMemberIdOrCouponCode(string userId, string memberId, string couponCode, int queryType = 0)
        {
            // When queryType is omitted, the default of 0 is filled in at the call site and then
            // passed explicitly to the data layer.
            return _iCouponDAL.GetCouponListByMemberIdOrCouponCode(userId, memberId, couponCode, queryType);
        }


    }
}
