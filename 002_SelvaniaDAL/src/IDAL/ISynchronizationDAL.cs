/*
 * Declares incremental sync reads. Every Get method except GetCashierTasteChargingInfoModel takes
 * a lastSynchronization time and returns a list. That one takes no arguments and returns a single
 * model.
 */
using System;
using System.Collections.Generic;
using Selvania.Model;

namespace Selvania.IDAL
{
    public interface ISynchronizationDAL
    {
        /// <summary>
        /// With no timestamp parameter, this read has no incremental form and is fetched whole each
        /// time.
        /// </summary>
        CashierTasteChargingInfoModel GetCashierTasteChargingInfoModel();
        /// <summary>
        /// lastSynchronization is a DateTime passed as given, so the caller chooses its kind and
        /// time zone, and the implementation sets the comparison bound.
        /// </summary>
        List<CateringRegionModel> GetCateringRegion(DateTime lastSynchronization);
        List<CateringTableModel> GetCateringTable(DateTime lastSynchronization);
        List<EmployeeModel> GetEmployee(DateTime lastSynchronization);
        List<GroupingModel> GetGrouping(DateTime lastSynchronization);
        List<sv_membergroup> GetMemberGroup(DateTime lastSynchronization);
        List<sv_memberlevel> GetMemberLevel(DateTime lastSynchronization);
        List<MemberRegisterModel> GetMemberregister(DateTime lastSynchronization);
        List<sv_memberwallet> GetMemberwallet(DateTime lastSynchronization);
        List<sv_productsubcategory> GetProductSubcategory(DateTime lastSynchronization);
        List<sv_productcategory> GetProductcategory(DateTime lastSynchronization);
        List<SalesclerkModel> GetSalesclerk(DateTime lastSynchronization);
        List<sv_userconfig> GetUserConfig(DateTime lastSynchronization);
        List<UserModuleConfigModel> GetUserModuleConfig(DateTime lastSynchronization);
        List<UserModuleConfigdetailModel> GetUserModuleConfigdetail(DateTime lastSynchronization);
        List<UserModuleConfiginfoModel> GetUserModuleConfiginfo(DateTime lastSynchronization);
    }
}
