/*
 * Enriches paged member point records with display names, and passes the count and point-change
 * calls through to the data layer. The list method reads one page for a date range. It then makes
 * four up-front lookups: shop records for the record owners, shop records for the consumers, the
 * store's users and its salesclerks. It fills each record's names from these in memory. For the
 * operator name, a store user match overrides a salesclerk match.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using Selvania.Common;
using Selvania.IDAL;
using Selvania.Model;
using Selvania.Utility;

namespace Selvania.BLL
{
    using Selvania.Common.Date;
    using Selvania.Common.Helper;
    using Selvania.IBLL;

    /// <summary>
    /// MemberPointRecordBLL
    /// </summary>
    public class MemberPointRecordBLL : IMemberPointRecordBLL
    {
        /// <summary>
        /// The constructor sets these dependencies once: point records, shop and user names, and
        /// salesclerks.
        /// </summary>
        private IMemberPointRecordDAL dal;
        private readonly IUserInfoDAL udal;
        private ISalesclerkDAL sdal;

        public MemberPointRecordBLL(IMemberPointRecordDAL idal, IUserInfoDAL iudal,
            ISalesclerkDAL isdal )
        {
            dal = idal;
            udal = iudal;
            sdal = isdal;
        }



        /// <summary>
        /// 查询会员积分列表
        /// </summary>
        /// <param name="userid"></param>
        /// <param name="member_id"></param>
        /// <param name="seach"></param>
        /// <param name="pageIndex"></param>
        /// <param name="pageSize"></param>
        /// <param name="_StartDate"></param>
        /// <param name="_EndDate"></param>
        /// <returns></returns>
        public List<MemberRegisterModel> GetMemberPointrecordPageList(string userid, string member_id, string seach, int pageIndex, int pageSize,
            DateTime _StartDate, DateTime _EndDate  )
        {
            // Both dates and the paging values pass unchanged to the data layer, which alone
            // decides how the range and the page are applied.
            List<MemberRegisterModel> list = dal.GetMemberPointrecordPageList(userid, member_id, seach, pageIndex, pageSize,
            _StartDate,  _EndDate );
            if (list != null && list.Count > 0)
            {
                // Distinct non-null owner ids are joined with "','", so u1 and u2 become u1','u2
                // for one batch lookup.
                string userids = string.Join("','", list.Where(x => x.user_id != null).Select(x => x.user_id)
                    .Distinct().ToArray());
                List<sv_usershop> userinfolist = udal.getGetMoveUserShoplist(userids);

                // Consumer ids are joined the same way, but without a null filter.
                string consumeuserids = string.Join("','", list.Select(x => x.consumeuserid)
                    .Distinct().ToArray());
                List<sv_usershop> Sv_Usershoplist = udal.getGetMoveUserShoplist(consumeuserids);

                var operatorlist = udal.getuserinfolist(userid);

                var saleslist = sdal.GetSalesclerkPageList(userid, -1, -1);

                foreach (var item in list)
                {
                    if (!string.IsNullOrWhiteSpace(item.user_id))
                    {
                        // A user id with no shop record leaves the name null.
                        item.userName =
                            userinfolist.FirstOrDefault(m => m.user_id == item.user_id)?.sv_us_name;
                    }
                    else
                    {
                        item.userName = "";
                    }

                    if (!string.IsNullOrWhiteSpace(item.consumeuserid))
                    {
                        // An unmatched consumer id also leaves the name null rather than empty.
                        item.consumeusername =
                            Sv_Usershoplist.FirstOrDefault(c => c.user_id == item.consumeuserid)?.sv_us_name;
                    }
                    else
                    {
                        // With no consumer id, the owner's name is copied. That name is null when
                        // the owner id had no shop record.
                        item.consumeusername = item.userName;
                    }

                    // Salesclerk ids are compared as text, so operator "7" matches sp_salesclerkid
                    // 7. A matching store user then replaces that name. With no match at all, the
                    // name keeps the data layer's value.
                    if (!string.IsNullOrWhiteSpace(item.sv_operator))
                    {
                        SalesclerkModel salesclerkModel = null;
                        if (saleslist != null)
                        {
                            salesclerkModel = saleslist.FirstOrDefault(x => x.sp_salesclerkid.ToString() == item.sv_operator);
                        }
                        if (salesclerkModel != null)
                        {
                            item.sv_operatorname = salesclerkModel.sv_employee_name;
                        }

                        if (operatorlist != null && operatorlist.Count > 0)
                        {
                            var operatorinfo = operatorlist.FirstOrDefault(x => x.user_id == item.sv_operator);
                            if (operatorinfo != null)
                            {
                                item.sv_operatorname = operatorinfo.sv_ul_name;
                            }
                        }
                    }

                }
            }


            return list;
        }

        /// <summary>
        /// 获取会员积分列表数量
        /// </summary>
        /// <param name="userid"></param>
        /// <param name="member_id"></param>
        /// <param name="seach"></param>
        /// <param name="_StartDate"></param>
        /// <param name="_EndDate"></param>
        /// <returns></returns>
        public int GetMemberPointrecordTotal(string userid, string member_id, string seach,
            DateTime _StartDate , DateTime _EndDate  )
        {
            // Uses the same member, search and date filters as the list, so a page and its total
            // are counted over the same records.
            return dal.GetMemberPointrecordTotal(userid, member_id, seach, _StartDate, _EndDate);
        }

        /// <summary>
        /// 会员积分
        /// </summary>
        /// <param name="type"></param>
        /// <param name="member_id"></param>
        /// <param name="integral"></param>
        /// <param name="userId"></param>
        /// <param name="sv_operator"></param>
        /// <param name="sv_mpr_reason"></param>
        /// <param name="rankDemotion"></param>
        /// <returns></returns>
        public bool UpdateIntegral(int type, string member_id, int integral, string userId,
            string sv_operator, string sv_mpr_reason = "",  bool rankDemotion = false,bool availableIntegralSwitch = true,bool isPromote=false)
        {
            // Every argument goes to the data layer unchanged, including the optional demotion,
            // available-points and promotion switches. The defaults are an empty reason, no
            // demotion, the switch on and no promotion.
            return dal.UpdateIntegral(type, member_id, integral, userId, sv_operator, sv_mpr_reason,
                rankDemotion, availableIntegralSwitch,isPromote);
        }
    }
}
