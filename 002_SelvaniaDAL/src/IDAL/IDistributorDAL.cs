/*
 * Declares data access for distributors. It covers region lookups, site configuration, levels,
 * distributor accounts, orders with their statuses, wallet costs and discounts. Detail reads and
 * writes are keyed by distributor_id, mobile number, domain, or order id and code. The list calls
 * return *_total wrapper types from a name filter and page/count arguments.
 */
using System;
using System.Collections.Generic;
using Selvania.Model;

namespace Selvania.IDAL
{
    /// <summary>
    /// 分销商
    /// </summary>
    public interface IDistributorDAL
    {
        /// <summary>
        /// The three region lookups work at different depths: districts by city, cities by
        /// province, and entries by level.
        /// </summary>
        List<Model.tb_prov_city_area_street> GetDistrictInterlock(int city);
        List<Model.tb_prov_city_area_street> GetCityInterlock(int province);
        List<Model.tb_prov_city_area_street> GetPCD(int level);
        int OperateDistributorConfig(sv_distributorconfig dc);
        sv_distributorconfig GetDistributorConfigDetail(int distributor_id);
        int Getdistributor_idBySv_dc_domain(string sv_dc_domain);
        /// <summary>
        /// Like the other list calls, it takes a name filter and page/count and returns a *_total
        /// wrapper, not a bare list.
        /// </summary>
        sv_distributorconfig_total GetDistributorConfigList(string name, int page, int count);
        int IsSameMobile(int distributor_id, string mobile);
        sv_distributorwalletcost GetDistributorWalletCostDetail(int cost_id);
        /// <summary>
        /// This overload returns wallet costs. The overload with an extra status argument below
        /// returns orders.
        /// </summary>
        sv_distributorwalletcost_total GetDistributorOrderList(string name, int page, int count);
        List<sv_distributororderstatus> GetDistributorOrderStatus();
        sv_distributororder GetDistributorOrderDetail(string order_id);
        sv_distributororder_total GetDistributorOrderList(string name, int status, int page, int count);
        int OperateDistributorLevel(sv_distributorlevel dl);
        sv_distributorlevel GetDistributorLevelDetail(int distributorlevel_id);
        sv_distributorlevel_total GetDistributorLevelList(string name, int page, int count);
        int RetrieveDistributor(int distributor_id);
        int DeleteDistributor(int distributor_id);
        string OperateDistributor(sv_distributor distributor);
        sv_distributor GetDistributorDetail(int distributor_id);
        sv_distributor_total GetDistributorList(string name, int status, int page, int count);
        /// <summary>
        /// Takes an order, an int cost and a cost title, and returns an int.
        /// </summary>
        int pay(sv_distributororder s, int cost, string costTitle);
        /// <summary>
        /// This overload takes order type, source and an IsAddShop flag. The overload further down
        /// takes only the order.
        /// </summary>
        int DistributorOrderOperation(sv_distributororder orderinfo, string Ordertype, string OrderSource, int IsAddShop);
        List<sv_distributororder> orlist(string sv_d_mobile);
        List<sv_distributororder> GetOrderList(int distributorid);
        List<sv_distributororderdata> getdistributororderdata(int distributor_id);
        /// <summary>
        /// This method is named distributor_id. It takes a mobile number and login password and
        /// returns an int.
        /// </summary>
        int distributor_id(string sv_d_mobile, string sv_d_loginpwd);
        List<sv_distributor> TheUserBasicInformation(string co);
        /// <summary>
        /// The check and the update both take the same mobile and new domain, so one can be called
        /// before the other.
        /// </summary>
        bool CheckDistributorDomain(string sv_d_mobile, string newdomaind);
        bool UpdateDistributorDomain(string sv_d_mobile, string newdomaind);
        sv_distributororder GetorderByordercode(string ordercode);
        bool UpdateDistributorLogo(int distributor_id, string logoUrl);
        int DistributorOrderOperation(sv_distributororder sd);
        sv_distributorwalletModel getdistributorwalletinfo(int distributor_id);
        decimal DistributorDiscount(int Distributor);
    }
}
