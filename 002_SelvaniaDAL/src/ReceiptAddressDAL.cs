/*
 * Implements the address contract over HTTP. Each method builds a relative API path with the
 * session token as key and appends the arguments to the query string. List reads return an empty
 * list, and single reads return null, unless succeed is true and values is not null. In that case
 * values is turned into text and deserialized with Newtonsoft.Json. Writes report only the succeed
 * flag, and nothing is kept between calls.
 */
using System;
using System.Collections.Generic;
using DAL;
using Newtonsoft.Json;
using Selvania.Common;
using Selvania.IDAL;
using Selvania.Model;

namespace Selvania.DAL
{
    /// <summary>
    /// 收货地址
    /// </summary>
    public class ReceiptAddressDAL : IReceiptAddressDAL
    {
        public List<tb_prov_city_area_street> GetDistrictInterlock(int city)
        {
            // Integers concatenate as decimal text, so city 440300 yields &city=440300. The token
            // is read from Global.Setting on every call, so a changed token applies to the next
            // request.
            CheckResult result = HttpUtils.Get("/api/ReceiptAddress/GetDistrictInterlock?key=" + Global.Setting.Token + "&city=" + city);
            // Returning an empty list lets callers iterate without a null check, but a failed call
            // then looks the same as a successful empty result.
            return result.succeed && result.values != null ? JsonConvert.DeserializeObject<List<tb_prov_city_area_street>>(result.values.ToString()) : new List<tb_prov_city_area_street>();
        }

        public List<tb_prov_city_area_street> GetCityInterlock(int province)
        {
            CheckResult result = HttpUtils.Get("/api/ReceiptAddress/GetCityInterlock?key=" + Global.Setting.Token + "&province=" + province);
            return result.succeed && result.values != null ? JsonConvert.DeserializeObject<List<tb_prov_city_area_street>>(result.values.ToString()) : new List<tb_prov_city_area_street>();
        }

        public List<tb_prov_city_area_street> GetPCD(int level)
        {
            CheckResult result = HttpUtils.Get("/api/ReceiptAddress/GetPCD?key=" + Global.Setting.Token + "&level=" + level);
            return result.succeed && result.values != null ? JsonConvert.DeserializeObject<List<tb_prov_city_area_street>>(result.values.ToString()) : new List<tb_prov_city_area_street>();
        }

        public bool OperateReceiptAddress(ReceiptAddressModel model, bool isDefault)
        {
            // The model goes as a JSON body from JsonConvert.SerializeObject, while isDefault goes
            // in the query. A bool concatenates as True or False, so true gives &isDefault=True.
            return HttpUtils.Post("/api/ReceiptAddress/OperateReceiptAddress?key=" + Global.Setting.Token + "&isDefault=" + isDefault, JsonConvert.SerializeObject(model)).succeed;
        }

        public ReceiptAddressModel GetReceiptAddressInfoByReceiptId(int receiptId)
        {
            CheckResult result = HttpUtils.Get("/api/ReceiptAddress/GetReceiptAddressInfoByReceiptId?key=" + Global.Setting.Token + "&receiptId=" + receiptId);
            // Single reads give null rather than an empty model on failure or when values is null,
            // so callers must check before use.
            return result.succeed && result.values != null ? JsonConvert.DeserializeObject<ReceiptAddressModel>(result.values.ToString()) : null;
        }

        public List<ReceiptAddressModel> GetReceiptAddressListByMemberId(int shopUserId)
        {
            CheckResult result = HttpUtils.Get("/api/ReceiptAddress/GetReceiptAddressListByMemberId?key=" + Global.Setting.Token + "&shopUserId=" + shopUserId);
            return result.succeed && result.values != null ? JsonConvert.DeserializeObject<List<ReceiptAddressModel>>(result.values.ToString()) : new List<ReceiptAddressModel>();
        }

        public ReceiptAddressModel GetReceiptAddressInfoByOrderNum(string orderNum)
        {
            // Unlike the other lookups, this one keys on a string order number instead of an int
            // id.
            CheckResult result = HttpUtils.Get("/api/ReceiptAddress/GetReceiptAddressInfoByOrderNum?key=" + Global.Setting.Token + "&orderNum=" + orderNum);
            return result.succeed && result.values != null ? JsonConvert.DeserializeObject<ReceiptAddressModel>(result.values.ToString()) : null;
        }

        public bool SetDefaultReceiptAddressByReceiptId(int receiptId, int shopUserId)
        {
            // Both state changes go over GET rather than POST and return only succeed, so any
            // message in the CheckResult is dropped.
            return HttpUtils.Get("/api/ReceiptAddress/SetDefaultReceiptAddressByReceiptId?key=" + Global.Setting.Token + "&receiptId=" + receiptId + "&shopUserId=" + shopUserId).succeed;
        }

        public bool DeleteReceiptAddressByReceiptId(int receiptId, int shopUserId)
        {
            return HttpUtils.Get("/api/ReceiptAddress/DeleteReceiptAddressByReceiptId?key=" + Global.Setting.Token + "&receiptId=" + receiptId + "&shopUserId=" + shopUserId).succeed;
        }

        public ReceiptAddressModel GetDefaultAddressInfoByMemberId(int shopUserId)
        {
            CheckResult result = HttpUtils.Get("/api/ReceiptAddress/GetDefaultAddressInfoByMemberId?key=" + Global.Setting.Token + "&shopUserId=" + shopUserId);
            // This returns null when values comes back null, the same as a failed call, so a
            // caller cannot tell "no default" from an error.
            return result.succeed && result.values != null ? JsonConvert.DeserializeObject<ReceiptAddressModel>(result.values.ToString()) : null;
        }

        public ReceiptAddressModel GetReceiptAddressByReceiptId(int receiptId)
        {
            // This calls a different endpoint from GetReceiptAddressInfoByReceiptId, with the same
            // receiptId argument and the same null-on-failure mapping.
            CheckResult result = HttpUtils.Get("/api/ReceiptAddress/GetReceiptAddressByReceiptId?key=" + Global.Setting.Token + "&receiptId=" + receiptId);
            return result.succeed && result.values != null ? JsonConvert.DeserializeObject<ReceiptAddressModel>(result.values.ToString()) : null;
        }
    }
}
