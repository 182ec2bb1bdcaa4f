/*
 * Declares data access for catering charges scoped by userId: create or update through one Operate
 * call, delete with the modifying user's id, fetch by id, check for duplicate names, and page
 * through results with a matching total.
 */
using System;
using System.Collections.Generic;
using Selvania.Model;

namespace Selvania.IDAL
{
    /// <summary>
    /// 菜单减费
    /// </summary>
    public interface ICateringChargingDAL
    {
        bool DeleteCateringCharging(int chargingId, string userId, int modified_by);
        bool ExistsCateringChargingByName(int chargingId, string userId, string name);
        CateringChargingModel GetCateringChargingModelById(int chargingId, string userId);
        /// <summary>
        /// The paged list and GetCateringChargingTotal accept the same userId, search string and
        /// queryType, which defaults to EnumChargingAddType.全部. Pass the same filters to both so
        /// the page count agrees with the rows.
        /// </summary>
        List<CateringChargingModel> GetCateringChargingPageListByUserId(string userId, int pageIndex, int pageSize, string seachStr, EnumChargingAddType queryType = EnumChargingAddType.全部);
        int GetCateringChargingTotal(string userId, string seachStr, EnumChargingAddType queryType=EnumChargingAddType.全部);
        bool OperateCateringCharging(CateringChargingModel model);
    }
}
