/*
 * Adds display names to paged gift exchange records, and passes saving and counting straight to
 * the data layer. The list method fetches one page from the exchange data layer, then makes four
 * lookups up front: shop records for the member ids, shop records for the consumer ids, the
 * store's user list and its salesclerk list. It then fills each record's names from these lists in
 * memory, so the lookups run once per page rather than once per record. Saving and counting do no
 * work of their own.
 */
using System.Collections.Generic;
using System.Linq;

using Selvania.Common;
using Selvania.IDAL;
using Selvania.Model;
using Selvania.Utility;

namespace Selvania.BLL
{
    using Selvania.Common.Helper;
	using Selvania.Common.Date;
    using Selvania.IBLL;

    /// <summary>
    /// 礼品兑换BLL
    /// </summary>
    public class GiftexchangeBLL : IGiftexchangeBLL
    {
        /// <summary>
        /// The constructor sets these three data layers once: dal for the exchange records, udal
        /// for shop and user names, and sdal for salesclerks.
        /// </summary>
        private IGiftexchangeDAL dal;
        private IUserInfoDAL udal;
        private ISalesclerkDAL sdal;

        public GiftexchangeBLL(IGiftexchangeDAL idal, IUserInfoDAL iudal,
            ISalesclerkDAL isdal)
        {
            dal = idal;
            udal = iudal;
            sdal = isdal;
        }

        /// <summary>
        /// 批量保存礼品兑换记录
        /// </summary>
        /// <param name="list"></param>
        /// <param name="userid"></param>
        /// <param name="sv_operator"></param>
        /// <returns></returns>
        public bool AddGiftexchangeByListModel(List<GiftexchangeModel> list, string userid, string sv_operator)
        {
            // The whole list, the store id and the operator go to the data layer in one call, and
            // its result is returned unchanged.
            return dal.AddGiftexchangeByListModel(list, userid, sv_operator);
        }

        /// <summary>
        /// 查询礼品兑换记录列表
        /// </summary>
        /// <param name="user_id"></param>
        /// <param name="member_id"></param>
        /// <param name="seach"></param>
        /// <param name="pageIndex"></param>
        /// <param name="pageSize"></param>
        /// <param name="dateday"></param>
        /// <param name="sv_operator"></param>
        /// <param name="Startdate"></param>
        /// <param name="Enddate"></param>
        /// <param name="type"></param>
        /// <returns></returns>
        public List<MemberGiftexchangeModel> GetGiftexchangePageList(string user_id, string member_id, string seach, int pageIndex, int pageSize,
            int dateday = 0, string sv_operator = "", string Startdate = "", string Enddate = "", int type = 0)
        {
            // The page and every filter are passed on unchanged. A null or empty result skips all
            // name lookups and is returned as it came.
            List<MemberGiftexchangeModel> list = dal.GetGiftexchangePageList(user_id, member_id, seach, pageIndex, pageSize, dateday, sv_operator, Startdate, Enddate, type);
            if (list != null && list.Count > 0)
            {
                // Distinct non-null member ids are joined with a "','" separator, so ids a and b
                // become the single string a','b for one batch lookup.
                string usererid = string.Join("','", list.Where(x => x.user_id != null).Select(x => x.user_id)
                    .Distinct().ToArray());
                List<sv_usershop> userinfolist = udal.getGetMoveUserShoplist(usererid);

                // Consumer ids are joined the same way, but without the null filter.
                string useridy = string.Join("','", list.Select(x => x.consumeuserid)
                    .Distinct().ToArray());
                List<sv_usershop> Sv_Usershoplist = udal.getGetMoveUserShoplist(useridy);

                // These are the users of the store given by user_id, searched later by operator
                // id.
                var userar = udal.getuserinfolist(user_id);

                // Both paging arguments are passed as -1 here. The result may be null, and the
                // loop checks for that.
                var saleslist = sdal.GetSalesclerkPageList(user_id, -1, -1);
                foreach (var item in list)
                {
                    if (!string.IsNullOrWhiteSpace(item.user_id))
                    {
                        // A member id with no shop record gets an empty name.
                        item.memberuserName =
                            userinfolist.FirstOrDefault(m => m.user_id == item.user_id)?.sv_us_name ?? "";
                    }
                    else
                    {
                        item.memberuserName ="";
                    }

                    if (!string.IsNullOrWhiteSpace(item.consumeuserid))
                    {
                        // As above, a consumer id with no shop record gets an empty name.
                        item.consumeusername =
                            Sv_Usershoplist.FirstOrDefault(c => c.user_id == item.consumeuserid)?.sv_us_name ?? "";
                    }
                    else
                    {
                        // With no consumer id, the member's name stands in for the consumer name.
                        item.consumeusername = item.memberuserName;
                    }

                    // The operator id is first matched as text against salesclerk ids, then
                    // against store user ids. A user match is written last, so it wins. For
                    // example, operator "15" that matches salesclerk 15 and no user gets the
                    // salesclerk's employee name. If neither matches, sv_operatorname keeps
                    // whatever value the data layer gave it.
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

                        if (userar != null && userar.Count > 0)
                        {
                            var audar = userar.FirstOrDefault(x => x.user_id == item.sv_operator);
                            if (audar != null && audar.user_id == item.sv_operator)
                            {
                                item.sv_operatorname = audar.sv_ul_name;
                            }
                        }
                    }
                }
            }

            return list;
        }

        /// <summary>
        /// 查询礼品兑换记录记录数
        /// </summary>
        /// <param name="user_id"></param>
        /// <param name="member_id"></param>
        /// <param name="seach"></param>
        /// <param name="dateday"></param>
        /// <param name="sv_operator"></param>
        /// <param name="Startdate"></param>
        /// <param name="Enddate"></param>
        /// <param name="type"></param>
        /// <returns></returns>
        public int GetGiftexchangeTotal(string user_id, string member_id, string seach, string sv_operator,
            int dateday = 0, string Startdate = "", string Enddate = "", int type = 0)
        {
            // Takes the same filters as the list method except paging, but sv_operator comes
            // before dateday in the argument order.
            return dal.GetGiftexchangeTotal(user_id, member_id, seach, sv_operator, dateday, Startdate, Enddate, type);
        }

    }
}
