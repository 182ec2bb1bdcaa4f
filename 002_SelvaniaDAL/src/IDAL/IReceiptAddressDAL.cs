/*
 * Declares region lookups and member address maintenance. ReceiptAddressDAL implements it over
 * HTTP and returns an empty list or null when a call fails.
 */
using System;
using System.Collections.Generic;
using Selvania.Model;

namespace Selvania.IDAL
{
    /// <summary>
    /// 收货地址
    /// </summary>
    public interface IReceiptAddressDAL
    {
        List<tb_prov_city_area_street> GetDistrictInterlock(int city);
        List<tb_prov_city_area_street> GetCityInterlock(int province);
        List<tb_prov_city_area_street> GetPCD(int level);
        bool OperateReceiptAddress(ReceiptAddressModel model, bool isDefault);
        ReceiptAddressModel GetReceiptAddressInfoByReceiptId(int receiptId);
        List<ReceiptAddressModel> GetReceiptAddressListByMemberId(int shopUserId);
        ReceiptAddressModel GetReceiptAddressInfoByOrderNum(string orderNum);
        /// <summary>
        /// Both calls take the member's shopUserId alongside the receipt id and report the outcome
        /// only as a bool.
        /// </summary>
        bool SetDefaultReceiptAddressByReceiptId(int receiptId, int shopUserId);
        bool DeleteReceiptAddressByReceiptId(int receiptId, int shopUserId);
        ReceiptAddressModel GetDefaultAddressInfoByMemberId(int shopUserId);
        ReceiptAddressModel GetReceiptAddressByReceiptId(int receiptId);
    }
}
