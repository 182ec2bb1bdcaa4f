/*
 * Business layer for member recharge, stored-value and meter-log records, backed by a
 * MemberRechargeRecordDAL for record data and a UserInfoDAL for shop names. Most methods forward
 * straight to the DAL. The list methods GetSavingsList, GetChargeList and both GetchanfreListview
 * overloads add a step after loading rows. They collect the distinct user_id and consumeuserid
 * values, fetch the matching sv_usershop rows in two batched calls, and fill memberuserName and
 * consumeusername on each row. The name lookup happens only when rows exist, so an empty or null
 * list is returned without any shop query.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Selvania.IBLL;
using Selvania.Model;
using Selvania.Common;
using Selvania.IDAL;
using System.Data;

namespace Selvania.BLL
{
    public class memberrechargerecord : Imemberrechargerecord
    {
        /// <summary>
        /// Used only to look up shop names by user id for the list methods.
        /// </summary>
        private readonly IUserInfoDAL udal = new DAL.UserInfoDAL();
        private readonly IMemberRechargeRecordDAL dal = new DAL.MemberRechargeRecordDAL();

        /// <summary>
        /// 判断是否重复单号
        /// </summary>
        /// <param name="model"></param>
        /// <returns></returns>
        public bool User_Siblings(sv_memberrechargerecord model)
        {
            return dal.User_Siblings(model);
        }

        #region 优惠价记录
        public List<sv_memberrechargerecord> GetSavingsList(string where, int page)
        {
            List<sv_memberrechargerecord> list = dal.GetSavingsList(where, page);
            if (list != null && list.Count > 0)
            {
                // Builds a single string from distinct non-null user ids joined by "','". For
                // example, ids a, b, a give a','b, which is passed to the DAL as one argument.
                string uids = string.Join("','", list.Where(x =>x.user_id!=null).Select(x => x.user_id).Distinct().ToArray());
                List<sv_usershop> userinfolist = udal.getGetMoveUserShoplist(uids);
                // Unlike uids, null consumeuserid values are not filtered out. string.Join renders
                // a null as an empty string, so a null id adds an empty segment.
                string cusertids = string.Join("','", list.Select(x => x.consumeuserid).Distinct().ToArray());
                List<sv_usershop> cuserinfolist = udal.getGetMoveUserShoplist(cusertids);
                foreach (var item in list)
                {
                    // An item without a user_id, or a null shop list, gets an empty name. If
                    // several shops share an id, the first match wins, and a missing match also
                    // yields "".
                    if (!string.IsNullOrWhiteSpace(item.user_id) && userinfolist != null)
                    {
                        item.memberuserName = userinfolist.FirstOrDefault(m => m.user_id == item.user_id)?.sv_us_name ?? "";
                    }
                    else
                    {
                        item.memberuserName = "";
                    }
                    // When a row has no consumeuserid, the consuming shop name falls back to the
                    // member's shop name just assigned above.
                    if (!string.IsNullOrWhiteSpace(item.consumeuserid))
                        item.consumeusername = cuserinfolist?.FirstOrDefault(c => c.user_id == item.consumeuserid)?.sv_us_name ?? "";
                    else
                        item.consumeusername = item.memberuserName;
                }
            }
            return list;
        }
        #endregion
        #region 储值记录
        public List<sv_membercardrecharge> GetChargeList(string where, int page)
        {
            // The same enrichment as GetSavingsList, applied to stored-value rows. Here a null
            // shop list is handled through ?. instead of an explicit check.
            List<sv_membercardrecharge> list = dal.GetChargeList(where, page);
            if (list != null && list.Count > 0)
            {
                string uids = string.Join("','", list.Where(x => (x.user_id != null)).Select(x => x.user_id).Distinct().ToArray());
                List<sv_usershop> userinfolist = udal.getGetMoveUserShoplist(uids);
                string cusertids = string.Join("','", list.Select(x => x.consumeuserid).Distinct().ToArray());
                List<sv_usershop> cuserinfolist = udal.getGetMoveUserShoplist(cusertids);
                foreach (var item in list)
                {
                    // The result of a blank user_id and of an unmatched one is the same: an empty
                    // memberuserName.
                    if (!string.IsNullOrWhiteSpace(item.user_id))
                    {
                        item.memberuserName = userinfolist?.FirstOrDefault(m => m.user_id == item.user_id)?.sv_us_name ?? "";
                    }
                    else
                    {
                        item.memberuserName = "";
                    }

                    if (!string.IsNullOrWhiteSpace(item.consumeuserid))
                        item.consumeusername = cuserinfolist?.FirstOrDefault(c => c.user_id == item.consumeuserid)?.sv_us_name ?? "";
                    else
                        item.consumeusername = item.memberuserName;
                }
            }
            return list;
        }

        public int GetChargeCount(string where)
        {
            return dal.GetChargeCount(where);
        }

        #endregion

        public int GetSavingsCount(string where)
        {
            return dal.GetSavingsCount(where);
        }

        #region 储值扣款
        public bool User_acharge(sv_membercardrecharge model)
        {
            return dal.User_acharge(model);
        }
        #endregion

        #region 统计储值记录总和
        public List<sv_membercardcount> Getacharge(string where)
        {
            return dal.Getacharge(where);
        }
        #endregion

        #region 查询会员记录(工具)
        public Member_statistics GetUserTool(string User_id)
        {
            return dal.GetUserTool(User_id);
        }
        #endregion

        #region 会员分页
        /// <summary>
        /// Paging and filtering are done in the DAL. user_id defaults to "" when a caller passes
        /// only the member and page.
        /// </summary>
        public List<intellitop_up> GetSavingsListview(string member_id, int page, string user_id = "")
        {
            List<intellitop_up> list = dal.GetSavingsListview(member_id, page, user_id);
            return list;
        }
        #endregion

        #region 计算分页总数
        public int GetSavingsCountview(string where)
        {
            return dal.GetSavingsCountview(where);
        }
        #endregion

        /// <summary>
        /// 智能控电取消充值
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        public int cancel_top_up(int id)
        {
            return dal.cancel_top_up(id);
        }


        /// <summary>
        /// 智能控电取消冲量
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        public int cancel_jici(int id)
        {
            return dal.cancel_jici(id);
        }

        #region 统计储值记录总和
        public intellit_ToolTop getSumtop_up(string id)
        {
            return dal.getSumtop_up(id);
        }

        /// <summary>
        /// 查询充值理论消耗余额
        /// </summary>
        /// <param name="id"></param>
        /// <param name="beginDate"></param>
        /// <param name="endDate"></param>
        /// <returns></returns>
        public intellit_ToolTop getSumtop_up(string id, string beginDate, string endDate, string user_id, string key)
        {
            return dal.getSumtop_up(id, beginDate, endDate,user_id,key);
        }

        #endregion

        #region 智能抄表日志分页
        public List<inteligemeteringlog> GetchanfreListview(string where, int page = 1)
        {
            // Default page is 1. Rows are enriched with shop names exactly as in GetChargeList
            // before being returned.
            List<inteligemeteringlog> list = dal.GetchanfreListview(where, page);
            if (list != null && list.Count > 0)
            {
                string uids = string.Join("','", list.Where(x => (x.user_id != null)).Select(x => x.user_id).Distinct().ToArray());
                List<sv_usershop> userinfolist = udal.getGetMoveUserShoplist(uids);
                string cusertids = string.Join("','", list.Select(x => x.consumeuserid).Distinct().ToArray());
                List<sv_usershop> cuserinfolist = udal.getGetMoveUserShoplist(cusertids);
                foreach (var item in list)
                {
                    if (!string.IsNullOrWhiteSpace(item.user_id)) 
                    {
                        item.memberuserName = userinfolist?.FirstOrDefault(m => m.user_id == item.user_id)?.sv_us_name ?? "";
                    }
                    else
                    {
                        item.memberuserName = "";
                    }
                    if (!string.IsNullOrWhiteSpace(item.consumeuserid))
                        item.consumeusername = cuserinfolist?.FirstOrDefault(c => c.user_id == item.consumeuserid)?.sv_us_name ?? "";
                    else
                        item.consumeusername = item.memberuserName;
                }
            }
            return list;
        }

        public List<ChangModel> GetchanfreListview(string where)
        {
            // Calls the paged DAL method with page -1 instead of a real page number. The rows are
            // then copied into flat ChangModel objects.
            List<inteligemeteringlog> list = dal.GetchanfreListview(where,-1);
            List<ChangModel> clist = new List<ChangModel>();
            if (list != null && list.Count > 0)
            {
                string uids = string.Join("','", list.Where(x => (x.user_id != null)).Select(x => x.user_id).Distinct().ToArray());
                List<sv_usershop> userinfolist = udal.getGetMoveUserShoplist(uids);
                string cusertids = string.Join("','", list.Select(x => x.consumeuserid).Distinct().ToArray());
                List<sv_usershop> cuserinfolist = udal.getGetMoveUserShoplist(cusertids);
                foreach (var item in list)
                {
                    // A new ChangModel is built for each log row, so clist has exactly as many
                    // entries as list, and an empty list gives an empty clist.
                    ChangModel citem = new ChangModel();
                    if (!string.IsNullOrWhiteSpace(item.user_id))
                    {
                        citem.memberuserName = userinfolist?.FirstOrDefault(m => m.user_id == item.user_id)?.sv_us_name ?? "";
                    }
                    else
                    {
                        citem.memberuserName = "";
                    }
                    if (!string.IsNullOrWhiteSpace(item.consumeuserid))
                    {
                        citem.consumeusername = cuserinfolist?.FirstOrDefault(c => c.user_id == item.consumeuserid)?.sv_us_name ?? "";
                    }
                    else
                    {
                        // The fallback reads memberuserName from the log row itself, not from
                        // citem.
                        citem.consumeusername = item.memberuserName;
                    }
                    citem.sv_mcr_count = item.sv_mcr_count;
                    // The date becomes a fixed text form: four-digit year, zero-padded month, day,
                    // hour on a 24-hour clock, minutes and seconds.
                    citem.sv_mcr_date = item.sv_mcr_date.ToString("yyyy-MM-dd HH:mm:ss");
                    citem.sv_mcr_money = item.sv_mcr_money;
                    citem.sv_mcr_desc = item.sv_mcr_desc;
                    citem.sv_mcr_operator = item.sv_mcr_operator;
                    citem.sv_mcr_payment = item.sv_mcr_payment;
                    citem.sv_mcr_productname = item.sv_mcr_productname;
                    citem.sv_mr_cardno= item.sv_mr_cardno;
                    citem.sv_mr_name = item.sv_mr_name;
                    citem.sv_employee_name = item.sv_employee_name;
                    clist.Add(citem);
                }
            }
            // Never null: an empty list is returned when the DAL returns nothing.
            return clist;
        }

        /// <summary>
        /// Returns the DAL's int array unchanged; how its elements are ordered is set by the DAL.
        /// </summary>
        public int[] GetchanfreCountview(string where)
        {
            return dal.GetchanfreCountview(where);
        }
        #endregion

        /// <summary>
        /// 列表统计
        /// </summary>
        /// <param name="user_id"></param>
        /// <param name="Startdate"></param>
        /// <param name="Enddate"></param>
        /// <param name="strtype"></param>
        /// <returns></returns>
        public List<sv_membercardcount> GetOverdueMemberCardreCharge(string user_id, DateTime Startdate, DateTime Enddate, int strtype)
        {
            return dal.GetOverdueMemberCardreCharge(user_id, Startdate, Enddate,strtype);
        }


        public bool AddMemberRechargeTemp(MemberRechargeTempModel model)
        {
            return dal.AddMemberRechargeTemp(model);
        }

        public MemberRechargeTempModel GetMemberRechargeTempInfoByOrderNumber(string orderNumber)
        {
            return dal.GetMemberRechargeTempInfoByOrderNumber(orderNumber);
        }
        public bool UpdateMemberRechargeTempInfo(string orderNumber)
        {
            return dal.UpdateMemberRechargeTempInfo(orderNumber);
        }

        public Merchants_cfModel GetMerchants_cfByOrderNumber(string orderNumber)
        {
            return dal.GetMerchants_cfByOrderNumber(orderNumber);
        }

        public bool UpdateTimedelayDate(sv_membercardcount model)
        {
            return dal.UpdateTimedelayDate(model);
        }

        public List<sv_membercardrecharge> GetChargeList(string userId, string memberId, int pageIndex, int pageSize)
        {
            return dal.GetChargeList(userId, memberId, pageIndex, pageSize);
        }


        public string OutToExcel(List<SavingsModel> list)
        {
            // The DAL export is called only for a non-empty list. Null or empty input returns ""
            // without touching the DAL.
            if (list != null && list.Count > 0)
            {
                return dal.OutToExcel(list);
            }
            return "";
        }
    }
}
