/*
 * Data access for distributors, their levels, orders and wallets, done by calling server endpoints
 * under /api/Distributor through HttpUtils. Every distributor call appends Global.Setting.Token as
 * the key query parameter, so the session token must be set before any method is used. Each method
 * unwraps the CheckResult the same way. When succeed is true and values is non-null, values is
 * converted to a number, or its text is deserialized from JSON. Otherwise it returns a default: 0
 * for integers and decimals, null for single objects, an empty list for lists, and an empty string
 * for OperateDistributor. The three region lookups delegate to ReceiptAddressDAL instead.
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
    /// 分销商
    /// </summary>
    public class DistributorDAL : IDistributorDAL
    {
        /// <summary>
        /// Each region lookup creates a fresh ReceiptAddressDAL and passes its argument through
        /// unchanged; this class itself holds no fields.
        /// </summary>
        public List<Model.tb_prov_city_area_street> GetDistrictInterlock(int city)
        {
            return new ReceiptAddressDAL().GetDistrictInterlock(city);
        }

        public List<Model.tb_prov_city_area_street> GetCityInterlock(int province)
        {
            return new ReceiptAddressDAL().GetCityInterlock(province);
        }

        public List<Model.tb_prov_city_area_street> GetPCD(int level)
        {
            return new ReceiptAddressDAL().GetPCD(level);
        }

        public int OperateDistributorConfig(sv_distributorconfig dc)
        {
            // dc travels as the JSON body. Convert.ToInt32 accepts the Int64 or numeric string
            // that values may hold, but a non-numeric value throws here instead of returning 0.
            CheckResult result = HttpUtils.Post("/api/Distributor/OperateDistributorConfig?key=" + Global.Setting.Token, JsonConvert.SerializeObject(dc));
            return result.succeed && result.values != null ? Convert.ToInt32(result.values) : 0;
        }

        public sv_distributorconfig GetDistributorConfigDetail(int distributor_id)
        {
            CheckResult result = HttpUtils.Get("/api/Distributor/GetDistributorConfigDetail?key=" + Global.Setting.Token + "&distributor_id=" + distributor_id);
            // Whether values holds a parsed JSON object or a JSON string, ToString yields text
            // that DeserializeObject reads into the typed model; a failed call gives null.
            return result.succeed && result.values != null ? JsonConvert.DeserializeObject<sv_distributorconfig>(result.values.ToString()) : null;
        }

        public int Getdistributor_idBySv_dc_domain(string sv_dc_domain)
        {
            // 0 covers both an unknown domain and a failed request, so callers cannot tell these
            // apart.
            CheckResult result = HttpUtils.Get("/api/Distributor/Getdistributor_idBySv_dc_domain?key=" + Global.Setting.Token + "&sv_dc_domain=" + sv_dc_domain);
            return result.succeed && result.values != null ? Convert.ToInt32(result.values) : 0;
        }

        public sv_distributorconfig_total GetDistributorConfigList(string name, int page, int count)
        {
            // name, page and count are appended to the query exactly as given; a failed call
            // yields null rather than an empty page.
            CheckResult result = HttpUtils.Get("/api/Distributor/GetDistributorConfigList?key=" + Global.Setting.Token + "&name=" + name + "&page=" + page + "&count=" + count);
            return result.succeed && result.values != null ? JsonConvert.DeserializeObject<sv_distributorconfig_total>(result.values.ToString()) : null;
        }

        public int IsSameMobile(int distributor_id, string mobile)
        {
            // Returns the server's integer verdict for the mobile number, or 0 when the call fails
            // or values is missing.
            CheckResult result = HttpUtils.Get("/api/Distributor/IsSameMobile?key=" + Global.Setting.Token + "&distributor_id=" + distributor_id + "&mobile=" + mobile);
            return result.succeed && result.values != null ? Convert.ToInt32(result.values) : 0;
        }

        public sv_distributorwalletcost GetDistributorWalletCostDetail(int cost_id)
        {
            // The cost record is looked up by id; null means either a failed request or no data.
            CheckResult result = HttpUtils.Get("/api/Distributor/GetDistributorWalletCostDetail?key=" + Global.Setting.Token + "&cost_id=" + cost_id);
            return result.succeed && result.values != null ? JsonConvert.DeserializeObject<sv_distributorwalletcost>(result.values.ToString()) : null;
        }

        public sv_distributorwalletcost_total GetDistributorOrderList(string name, int page, int count)
        {
            // Shares its endpoint with the four-parameter overload below, but omits status and
            // reads the reply as wallet-cost totals.
            CheckResult result = HttpUtils.Get("/api/Distributor/GetDistributorOrderList?key=" + Global.Setting.Token + "&name=" + name + "&page=" + page + "&count=" + count);
            return result.succeed && result.values != null ? JsonConvert.DeserializeObject<sv_distributorwalletcost_total>(result.values.ToString()) : null;
        }

        public List<sv_distributororderstatus> GetDistributorOrderStatus()
        {
            CheckResult result = HttpUtils.Get("/api/Distributor/GetDistributorOrderStatus?key=" + Global.Setting.Token);
            // List methods fall back to an empty list, so callers can iterate without a null
            // check.
            return result.succeed && result.values != null ? JsonConvert.DeserializeObject<List<sv_distributororderstatus>>(result.values.ToString()) : new List<sv_distributororderstatus>();
        }

        public sv_distributororder GetDistributorOrderDetail(string order_id)
        {
            // The order id is sent as a string, unlike the integer ids used elsewhere in this
            // class.
            CheckResult result = HttpUtils.Get("/api/Distributor/GetDistributorOrderDetail?key=" + Global.Setting.Token + "&order_id=" + order_id);
            return result.succeed && result.values != null ? JsonConvert.DeserializeObject<sv_distributororder>(result.values.ToString()) : null;
        }

        public sv_distributororder_total GetDistributorOrderList(string name, int status, int page, int count)
        {
            // Adds status to the same query as the overload above and reads the reply as order
            // totals.
            CheckResult result = HttpUtils.Get("/api/Distributor/GetDistributorOrderList?key=" + Global.Setting.Token + "&name=" + name + "&status=" + status + "&page=" + page + "&count=" + count);
            return result.succeed && result.values != null ? JsonConvert.DeserializeObject<sv_distributororder_total>(result.values.ToString()) : null;
        }

        public int OperateDistributorLevel(sv_distributorlevel dl)
        {
            // Same write pattern as OperateDistributorConfig: the JSON body goes in and an integer
            // comes back, with 0 on failure.
            CheckResult result = HttpUtils.Post("/api/Distributor/OperateDistributorLevel?key=" + Global.Setting.Token, JsonConvert.SerializeObject(dl));
            return result.succeed && result.values != null ? Convert.ToInt32(result.values) : 0;
        }

        public sv_distributorlevel GetDistributorLevelDetail(int distributorlevel_id)
        {
            CheckResult result = HttpUtils.Get("/api/Distributor/GetDistributorLevelDetail?key=" + Global.Setting.Token + "&distributorlevel_id=" + distributorlevel_id);
            // Returns the level detail, or null when the request fails or values is null.
            return result.succeed && result.values != null ? JsonConvert.DeserializeObject<sv_distributorlevel>(result.values.ToString()) : null;
        }

        public sv_distributorlevel_total GetDistributorLevelList(string name, int page, int count)
        {
            CheckResult result = HttpUtils.Get("/api/Distributor/GetDistributorLevelList?key=" + Global.Setting.Token + "&name=" + name + "&page=" + page + "&count=" + count);
            // A paged level list; null on failure, as with the other paged lookups.
            return result.succeed && result.values != null ? JsonConvert.DeserializeObject<sv_distributorlevel_total>(result.values.ToString()) : null;
        }

        public int RetrieveDistributor(int distributor_id)
        {
            // Returns the server's integer for the distributor id, with 0 on failure or when
            // values is null.
            CheckResult result = HttpUtils.Get("/api/Distributor/RetrieveDistributor?key=" + Global.Setting.Token + "&distributor_id=" + distributor_id);
            return result.succeed && result.values != null ? Convert.ToInt32(result.values) : 0;
        }

        public int DeleteDistributor(int distributor_id)
        {
            // Deletion is sent as a GET request; the server's integer is passed back, with 0 when
            // the request fails or values is null.
            CheckResult result = HttpUtils.Get("/api/Distributor/DeleteDistributor?key=" + Global.Setting.Token + "&distributor_id=" + distributor_id);
            return result.succeed && result.values != null ? Convert.ToInt32(result.values) : 0;
        }

        public string OperateDistributor(sv_distributor distributor)
        {
            CheckResult result = HttpUtils.Post("/api/Distributor/OperateDistributor?key=" + Global.Setting.Token, JsonConvert.SerializeObject(distributor));
            // This is the only string result: the text form of values is returned, or an empty
            // string on failure.
            return result.succeed && result.values != null ? result.values.ToString() : "";
        }

        public sv_distributor GetDistributorDetail(int distributor_id)
        {
            CheckResult result = HttpUtils.Get("/api/Distributor/GetDistributorDetail?key=" + Global.Setting.Token + "&distributor_id=" + distributor_id);
            // The distributor is read from values' JSON text; null when nothing came back.
            return result.succeed && result.values != null ? JsonConvert.DeserializeObject<sv_distributor>(result.values.ToString()) : null;
        }

        public sv_distributor_total GetDistributorList(string name, int status, int page, int count)
        {
            CheckResult result = HttpUtils.Get("/api/Distributor/GetDistributorList?key=" + Global.Setting.Token + "&name=" + name + "&status=" + status + "&page=" + page + "&count=" + count);
            // name and status filter the list and page/count page it; null on failure.
            return result.succeed && result.values != null ? JsonConvert.DeserializeObject<sv_distributor_total>(result.values.ToString()) : null;
        }

        public int pay(sv_distributororder s, int cost, string costTitle)
        {
            // cost and costTitle travel in the query string, while the order itself travels as the
            // JSON body.
            CheckResult result = HttpUtils.Post("/api/Distributor/pay?key=" + Global.Setting.Token + "&cost=" + cost + "&costTitle=" + costTitle, JsonConvert.SerializeObject(s));
            return result.succeed && result.values != null ? Convert.ToInt32(result.values) : 0;
        }

        public int DistributorOrderOperation(sv_distributororder orderinfo, string Ordertype, string OrderSource, int IsAddShop)
        {
            // This overload adds Ordertype, OrderSource and IsAddShop as query parameters; the
            // one-argument overload further down posts to the same endpoint with only the body.
            CheckResult result = HttpUtils.Post("/api/Distributor/DistributorOrderOperation?key=" + Global.Setting.Token + "&Ordertype=" + Ordertype + "&OrderSource=" + OrderSource + "&IsAddShop=" + IsAddShop, JsonConvert.SerializeObject(orderinfo));
            return result.succeed && result.values != null ? Convert.ToInt32(result.values) : 0;
        }

        public List<sv_distributororder> orlist(string sv_d_mobile)
        {
            CheckResult result = HttpUtils.Get("/api/Distributor/orlist?key=" + Global.Setting.Token + "&sv_d_mobile=" + sv_d_mobile);
            // Orders are looked up by mobile number; an empty list is returned on failure.
            return result.succeed && result.values != null ? JsonConvert.DeserializeObject<List<sv_distributororder>>(result.values.ToString()) : new List<sv_distributororder>();
        }

        public List<sv_distributororder> GetOrderList(int distributorid)
        {
            CheckResult result = HttpUtils.Get("/api/Distributor/GetOrderList?key=" + Global.Setting.Token + "&distributorid=" + distributorid);
            // Orders are looked up by distributor id through a different endpoint from orlist; an
            // empty list is returned on failure.
            return result.succeed && result.values != null ? JsonConvert.DeserializeObject<List<sv_distributororder>>(result.values.ToString()) : new List<sv_distributororder>();
        }

        public List<sv_distributororderdata> getdistributororderdata(int distributor_id)
        {
            CheckResult result = HttpUtils.Get("/api/Distributor/getdistributororderdata?key=" + Global.Setting.Token + "&distributor_id=" + distributor_id);
            // Order data rows for one distributor, or an empty list when the server returns
            // nothing.
            return result.succeed && result.values != null ? JsonConvert.DeserializeObject<List<sv_distributororderdata>>(result.values.ToString()) : new List<sv_distributororderdata>();
        }

        public int distributor_id(string sv_d_mobile, string sv_d_loginpwd)
        {
            CheckResult result = HttpUtils.Get("/api/Distributor/distributor_id?key=" + Global.Setting.Token + "&sv_d_mobile=" + sv_d_mobile + "&sv_d_loginpwd=" + sv_d_loginpwd);
            // Looks up an id from the mobile number and password; returns 0 when the server sends
            // no value or the call fails.
            return result.succeed && result.values != null ? Convert.ToInt32(result.values) : 0;
        }

        public List<sv_distributor> TheUserBasicInformation(string co)
        {
            CheckResult result = HttpUtils.Get("/api/Distributor/TheUserBasicInformation?key=" + Global.Setting.Token + "&co=" + co);
            // The co value is passed through as-is; the reply is read as a list of distributors.
            return result.succeed && result.values != null ? JsonConvert.DeserializeObject<List<sv_distributor>>(result.values.ToString()) : new List<sv_distributor>();
        }

        public bool CheckDistributorDomain(string sv_d_mobile, string newdomaind)
        {
            // Only succeed is used and any values is ignored, so a network error reads the same as
            // a rejected domain.
            return HttpUtils.Get("/api/Distributor/CheckDistributorDomain?key=" + Global.Setting.Token + "&sv_d_mobile=" + sv_d_mobile + "&newdomaind=" + newdomaind).succeed;
        }

        public bool UpdateDistributorDomain(string sv_d_mobile, string newdomaind)
        {
            // Like the check above, returns true only when the server reports success.
            return HttpUtils.Get("/api/Distributor/UpdateDistributorDomain?key=" + Global.Setting.Token + "&sv_d_mobile=" + sv_d_mobile + "&newdomaind=" + newdomaind).succeed;
        }

        public sv_distributororder GetorderByordercode(string ordercode)
        {
            CheckResult result = HttpUtils.Get("/api/Distributor/GetorderByordercode?key=" + Global.Setting.Token + "&ordercode=" + ordercode);
            // Looks up a single order by its code; null when not found or on failure.
            return result.succeed && result.values != null ? JsonConvert.DeserializeObject<sv_distributororder>(result.values.ToString()) : null;
        }

        public bool UpdateDistributorLogo(int distributor_id, string logoUrl)
        {
            // The logo address goes into the query string; the result is just the server's succeed
            // flag.
            return HttpUtils.Get("/api/Distributor/UpdateDistributorLogo?key=" + Global.Setting.Token + "&distributor_id=" + distributor_id + "&logoUrl=" + logoUrl).succeed;
        }

        public int DistributorOrderOperation(sv_distributororder sd)
        {
            // Posts only the order body to DistributorOrderOperation, with none of the extra query
            // parameters the four-argument overload sends.
            CheckResult result = HttpUtils.Post("/api/Distributor/DistributorOrderOperation?key=" + Global.Setting.Token, JsonConvert.SerializeObject(sd));
            return result.succeed && result.values != null ? Convert.ToInt32(result.values) : 0;
        }

        public sv_distributorwalletModel getdistributorwalletinfo(int distributor_id)
        {
            CheckResult result = HttpUtils.Get("/api/Distributor/getdistributorwalletinfo?key=" + Global.Setting.Token + "&distributor_id=" + distributor_id);
            // The wallet model is deserialized from values; null on failure.
            return result.succeed && result.values != null ? JsonConvert.DeserializeObject<sv_distributorwalletModel>(result.values.ToString()) : null;
        }

        public decimal DistributorDiscount(int Distributor)
        {
            CheckResult result = HttpUtils.Get("/api/Distributor/DistributorDiscount?key=" + Global.Setting.Token + "&Distributor=" + Distributor);
            // Convert.ToDecimal reads values; the 0 fallback cannot be told apart from a real zero
            // discount.
            return result.succeed && result.values != null ? Convert.ToDecimal(result.values) : 0;
        }
    }
}
