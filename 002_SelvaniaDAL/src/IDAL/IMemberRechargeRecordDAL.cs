/*
 * Declares data access for member top-ups and counted cards. It covers listing, counting and
 * cancelling records, totals by member or by date range, Excel export, overdue card recharges, and
 * delay updates. It also includes temporary recharge records that are added, read and updated by
 * order number.
 */
using System;
using System.Collections.Generic;
using Selvania.Model;

namespace Selvania.IDAL
{
    /// <summary>
    /// 会员充值记录接口
    /// </summary>
    public interface IMemberRechargeRecordDAL
    {
        /// <summary>
        /// Defaults are page = 1 and user_id = "".
        /// </summary>
        List<intellitop_up> GetSavingsListview(string member_id, int page = 1, string user_id = "");
        string OutToExcel(List<SavingsModel> list);
        bool User_Siblings(sv_memberrechargerecord model);
        List<sv_memberrechargerecord> GetSavingsList(string where, int page);
        List<sv_membercardrecharge> GetChargeList(string where, int page);
        int GetChargeCount(string where);
        int GetSavingsCount(string where);
        bool User_acharge(sv_membercardrecharge model);
        List<sv_membercardcount> Getacharge(string where);
        Member_statistics GetUserTool(string User_id);
        int GetSavingsCountview(string where);
        int cancel_top_up(int id);
        int cancel_jici(int id);
        intellit_ToolTop getSumtop_up(string id);
        /// <summary>
        /// This overload adds a date range, user_id and key to the single-id form above.
        /// </summary>
        intellit_ToolTop getSumtop_up(string id, string beginDate, string endDate, string user_id, string key);
        List<inteligemeteringlog> GetchanfreListview(string where, int page);
        /// <summary>
        /// Returns several counts at once as an int array.
        /// </summary>
        int[] GetchanfreCountview(string where);
        List<sv_membercardcount> GetOverdueMemberCardreCharge(string user_id, DateTime Startdate, DateTime Enddate, int strtype);
        /// <summary>
        /// The temporary recharge record is stored first, then read and updated by its order
        /// number. GetMerchants_cfByOrderNumber also uses that number.
        /// </summary>
        bool AddMemberRechargeTemp(MemberRechargeTempModel model);
        MemberRechargeTempModel GetMemberRechargeTempInfoByOrderNumber(string orderNumber);
        bool UpdateMemberRechargeTempInfo(string orderNumber);
        Merchants_cfModel GetMerchants_cfByOrderNumber(string orderNumber);
        bool UpdateTimedelayDate(sv_membercardcount model);
        /// <summary>
        /// This overload pages by userId and memberId instead of a raw where string.
        /// </summary>
        List<sv_membercardrecharge> GetChargeList(string userId, string memberId, int pageIndex, int pageSize);
    }
}
