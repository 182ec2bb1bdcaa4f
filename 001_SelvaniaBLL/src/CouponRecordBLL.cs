/*
 * Business-layer wrapper over coupon records. Every method hands its arguments unchanged to the
 * ICouponRecordDAL given to the constructor and returns what it returns. It covers several
 * operations: counting and listing the members or member tags linked to a coupon, create-or-update
 * and delete of single records, paged record queries, and marking a record as used. Two query
 * styles exist: a count-plus-page pair that takes loose parameters, and an overload that takes one
 * QueryCouponRecordModel and returns one result model.
 */
using Selvania.IBLL;
using Selvania.IDAL;
using Selvania.Model;
using System.Collections.Generic;

namespace Selvania.BLL
{
    public class CouponRecordBLL : ICouponRecordBLL
    {
        /// <summary>
        /// This field is assigned once in the constructor and is the only route to storage. A null
        /// argument here surfaces as a NullReferenceException on the first call.
        /// </summary>
        private ICouponRecordDAL _iCouponRecordDAL;

        public CouponRecordBLL(ICouponRecordDAL iCouponRecordDAL)
        {
            _iCouponRecordDAL = iCouponRecordDAL;
        }

        /// <summary>
        /// 获取使用该优惠券的会员总数或会员标签总数
        /// </summary>
        /// <param name="userId"></param>
        /// <param name="levelIdOrGroupId"></param>
        /// <param name="type">优惠券应用范围</param>
        /// <returns></returns>
        public int GetMemberIdTotal(string userId, int levelIdOrGroupId, int type = 0, string seachStr = null)
        {
            // Omitted optional arguments become type 0 and a null seachStr. These defaults are
            // applied at the call site and forwarded as explicit values.
            return _iCouponRecordDAL.GetMemberIdTotal(userId, levelIdOrGroupId, type, seachStr);
        }

        /// <summary>
        /// 获取使用该优惠券的会员列表或会员标签列表
        /// </summary>
        /// <param name="userId"></param>
        /// <param name="levelIdOrGroupId"></param>
        /// <param name="type"></param>
        /// <param name="pageIndex"></param>
        /// <param name="top"></param>
        /// <returns></returns>
        public List<GenerateCouponUseInfoModel> GetMemberIdList(string userId, int levelIdOrGroupId, int type = 0, int pageIndex = 1, int top = 30, string seachStr = null)
        {
            // If omitted, pageIndex is 1 and top is 30. Pass the same userId, levelIdOrGroupId,
            // type and seachStr as to GetMemberIdTotal, so the total and the pages describe the
            // same set.
            return _iCouponRecordDAL.GetMemberIdList(userId, levelIdOrGroupId, type, pageIndex, top,seachStr);
        }

        /// <summary>
        /// 新增或修改优惠券记录
        /// </summary>
        public CheckResult OperateCouponRecord(CouponRecordModel model)
        {
            // This returns the data layer's CheckResult object instead of a plain bool. Callers
            // receive whatever outcome detail that object carries.
            return _iCouponRecordDAL.OperateCouponRecord(model);
        }

        /// <summary>
        /// 删除优惠券记录
        /// </summary>
        public bool DeleteCouponRecord(int recordId, string userId, int modified_by)
        {
            return _iCouponRecordDAL.DeleteCouponRecord(recordId, userId, modified_by);
        }

        /// <summary>
        /// 获取优惠券记录详情
        /// </summary>
        public CouponRecordModel GetCouponRecordModelById(int recordId, string userId)
        {
            return _iCouponRecordDAL.GetCouponRecordModelById(recordId, userId);
        }

        /// <summary>
        /// 计算优惠券记录总记录数
        /// </summary>
        /// <param name="userId"></param>
        /// <returns></returns>
        public int GetCouponRecordTotal(string userId, string seachStr, int couponId)
        {
            // couponId narrows the count to one coupon. Give GetCouponRecordPageListByUserId the
            // same userId, seachStr and couponId so the count lines up with the pages.
            return _iCouponRecordDAL.GetCouponRecordTotal(userId, seachStr, couponId);
        }

        /// <summary>
        /// 分页获取优惠卷记录数据
        /// </summary>
        /// <param name="userId"></param>
        /// <param name="pageIndex"></param>
        /// <param name="pageSize"></param>
        /// <returns></returns>
        public List<CouponRecordModel> GetCouponRecordPageListByUserId(string userId, int pageIndex, int pageSize, string seachStr, int couponId)
        {
            return _iCouponRecordDAL.GetCouponRecordPageListByUserId(userId, pageIndex, pageSize, seachStr, couponId);
        }


        /// <summary>
        /// 查询券流水记录
        /// </summary>
        public QueryCouponRecordResultInfoModel GetCouponRecordPageListByUserId(QueryCouponRecordModel queryModel)
        {
            // The argument type selects this overload. It takes a single query model, and the
            // returned result model replaces the separate count and list calls.
            return _iCouponRecordDAL.GetCouponRecordPageListByUserId(queryModel);
        }


        /// <summary>
        /// 优惠券改在已使用状态
        /// </summary>
        /// <param name="recordId"></param>
        /// <param name="userId"></param>
        /// <returns></returns>
        public bool CouponWhetherToUse(int recordId, string userId)
        {
            // Only the record id and userId are forwarded. The data layer performs the change to
            // the used state and reports success as a bool.
            return _iCouponRecordDAL.CouponWhetherToUse(recordId, userId);
        }
    }
}
