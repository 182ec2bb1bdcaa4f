/*
 * Business layer for distributors, working through the injected IDistributorDAL for area lookups,
 * configuration, distributor records, levels, recharge records and orders. One group of methods
 * turns the data layer's answer into a CheckResult: it sets succeed, a Distributor message and,
 * for reads, values. Its catch blocks either rethrow when DebugHelper.debug_flag is set or log
 * through AppLogger and report a failure message. The other group returns the data layer's value
 * directly with no catch. In that group, pay first prices an order from a plan letter, and
 * GetorderByordercode reduces an order to its status id. OperateDistributor generates and hashes a
 * login password before saving.
 */
using Selvania.IBLL;
using Selvania.IDAL;
using Selvania.Model;
using System;
using System.Collections.Generic;
using System.Security.Cryptography;
using System.Text;
using static Selvania.Model.PublicEnum;
using Selvania.Common;

namespace Selvania.BLL
{
    public class DistributorBLL : IDistributorBLL
    {
        /// <summary>
        /// Injected through the constructor and shared by every method. It is not null-checked.
        /// </summary>
        IDistributorDAL dal;
        public DistributorBLL(IDistributorDAL idal)
        {
            this.dal = idal;
        }

        /// <summary>
        /// The three area lookups (by city, by province, by level) forward straight to the data
        /// layer with no wrapping or catch.
        /// </summary>
        public List<Model.tb_prov_city_area_street> GetDistrictInterlock(int city)
        {
            return dal.GetDistrictInterlock(city);
        }
        public List<Model.tb_prov_city_area_street> GetCityInterlock(int province)
        {
            return dal.GetCityInterlock(province);
        }
        public List<Model.tb_prov_city_area_street> GetPCD(int level)
        {
            return dal.GetPCD(level);
        }

        #region 经销商配置

        /// <summary>
        /// 经销商配置操作
        /// </summary>
        /// <param name="dc"></param>
        /// <returns></returns>
        public CheckResult OperateDistributorConfig(sv_distributorconfig dc)
        {
            // Created before the try so the catch can fill in the same object. When num below is
            // neither 1 nor 0, no field is assigned, and the caller gets the object exactly as the
            // CheckResult constructor left it.
            CheckResult result = new CheckResult();
            try
            {
                int num = dal.OperateDistributorConfig(dc);
                // The data layer's integer decides the outcome: 1 reports success and 0 reports
                // failure. Any other value falls to the empty default case.
                switch (num)
                {
                    case 1:
                        result.succeed = true;
                        result.errmsg = Distributor.操作配置信息成功;
                        break;
                    case 0:
                        result.succeed = false;
                        result.errmsg = Distributor.操作配置信息失败;
                        break;
                    default:
                        break;
                }
            }
            catch (Exception ex)
            {
                // With the debug flag on, the error escapes as a new Exception that carries only
                // the original message, so the original type and stack trace are not passed on and
                // nothing is logged. With the flag off, the failure becomes a result and is
                // logged.
                if (DebugHelper.debug_flag)
                {
                    throw new Exception(ex.Message);
                }
                result.succeed = false;
                result.errmsg = Distributor.操作配置信息异常;
                // The log entry keeps the full exception, while the caller only sees the
                // Distributor message in errmsg.
                AppLogger.Error("操作配置信息异常", ex);
            }
            return result;
        }
        /// <summary>
        /// 获取配置信息详情
        /// </summary>
        /// <param name="distributor_id"></param>
        /// <returns></returns>
        public CheckResult GetDistributorConfigDetail(int distributor_id)
        {
            CheckResult result = new CheckResult();
            try
            {
                // succeed becomes true whenever the call returns, even if it returns null for an
                // unknown id, so callers must inspect values to tell a missing record apart.
                sv_distributorconfig dc = dal.GetDistributorConfigDetail(distributor_id);
                result.succeed = true;
                result.errmsg = Distributor.获取配置信息详情成功;
                result.values = dc;
            }
            catch (Exception ex)
            {
                if (DebugHelper.debug_flag)
                {
                    throw new Exception(ex.Message);
                }
                result.succeed = false;
                result.errmsg = Distributor.获取配置信息详情异常;
                AppLogger.Error("获取配置信息详情异常", ex);
            }
            return result;
        }

        /// <summary>
        /// 根据域名查询获取经销商id
        /// </summary>
        /// <param name="sv_dc_domain"></param>
        /// <returns></returns>
        public int Getdistributor_idBySv_dc_domain(string sv_dc_domain)
        {
            // Unlike the wrapped methods around it, this id comes straight from the data layer,
            // and any exception propagates to the caller.
            return dal.Getdistributor_idBySv_dc_domain(sv_dc_domain);
        }
        /// <summary>
        /// 获取配置信息列表
        /// </summary>
        /// <param name="name"></param>
        /// <param name="page"></param>
        /// <param name="count"></param>
        /// <returns></returns>
        public CheckResult GetDistributorConfigList(string name, int page, int count)
        {
            CheckResult result = new CheckResult();
            try
            {
                // values carries the total object from the data layer. name, page and count are
                // passed through unchecked, so their ranges are whatever the data layer accepts.
                sv_distributorconfig_total dctotal = dal.GetDistributorConfigList(name, page, count);
                result.succeed = true;
                result.errmsg = Distributor.获取配置信息列表成功;
                result.values = dctotal;
            }
            catch (Exception ex)
            {
                if (DebugHelper.debug_flag)
                {
                    throw new Exception(ex.Message);
                }
                result.succeed = false;
                result.errmsg = Distributor.获取配置信息列表异常;
                AppLogger.Error("获取配置信息列表异常", ex);
            }
            return result;
        }
        #endregion

        #region 经销商信息
        /// <summary>
        /// 判断手机号码是否存在
        /// </summary>
        /// <param name="mobile"></param>
        /// <returns></returns>
        public CheckResult IsSameMobile(int distributor_id, string mobile)
        {
            CheckResult result = new CheckResult();
            try
            {
                int num = dal.IsSameMobile(distributor_id, mobile);
                // Here succeed is inverted compared with the other methods. num of 1 or more means
                // the mobile is already taken under this distributor, so succeed is false. num of
                // 0 or less means it is free, so succeed is true.
                if (num > 0)
                {
                    result.succeed = false;
                    result.errmsg = Distributor.手机号码重复;
                }
                else
                {
                    result.succeed = true;
                    result.errmsg = Distributor.手机号码不重复;
                }
            }
            catch (Exception ex)
            {
                if (DebugHelper.debug_flag)
                {
                    throw new Exception(ex.Message);
                }
                result.succeed = false;
                result.errmsg = Distributor.判断手机号码是否重复异常;
                AppLogger.Error("判断手机号码是否重复异常", ex);
            }
            return result;
        }

        /// <summary>
        /// 获取充值记录详情
        /// </summary>
        /// <param name="cost_id"></param>
        /// <returns></returns>
        public CheckResult GetDistributorWalletCostDetail(int cost_id)
        {
            CheckResult result = new CheckResult();
            try
            {
                // Same read pattern as the configuration detail: success is reported for whatever
                // record, or null, comes back for cost_id.
                sv_distributorwalletcost dc = dal.GetDistributorWalletCostDetail(cost_id);
                result.succeed = true;
                result.errmsg = Distributor.获取充值记录详情成功;
                result.values = dc;
            }
            catch (Exception ex)
            {
                if (DebugHelper.debug_flag)
                {
                    throw new Exception(ex.Message);
                }
                result.succeed = false;
                result.errmsg = Distributor.获取充值记录详情异常;
                AppLogger.Error("获取充值记录详情异常", ex);
            }
            return result;
        }
        /// <summary>
        /// 获取充值记录列表
        /// </summary>
        /// <param name="name"></param>
        /// <param name="page"></param>
        /// <param name="count"></param>
        /// <returns></returns>
        public CheckResult GetDistributorOrderList(string name, int page, int count)
        {
            CheckResult result = new CheckResult();
            try
            {
                // This three-argument overload reads recharge (wallet cost) records into
                // sv_distributorwalletcost_total. The four-argument overload further down, told
                // apart by its extra status argument, reads distributor orders instead.
                sv_distributorwalletcost_total statustotal = dal.GetDistributorOrderList(name, page, count);
                result.succeed = true;
                result.errmsg = Distributor.获取充值记录列表成功;
                result.values = statustotal;
            }
            catch (Exception ex)
            {
                if (DebugHelper.debug_flag)
                {
                    throw new Exception(ex.Message);
                }
                result.succeed = false;
                result.errmsg = Distributor.获取充值记录列表异常;
                AppLogger.Error("获取充值记录列表异常", ex);
            }
            return result;
        }
        /// <summary>
        /// 获取订单转态列表
        /// </summary>
        /// <returns></returns>
        public List<sv_distributororderstatus> GetDistributorOrderStatus()
        {
            // No CheckResult wrapping or catch here: the status list is returned as is, and
            // data-layer exceptions reach the caller.
            return dal.GetDistributorOrderStatus();
        }
        /// <summary>
        /// 获取经销商订单详情
        /// </summary>
        /// <param name="order_id"></param>
        /// <returns></returns>
        public CheckResult GetDistributorOrderDetail(string order_id)
        {
            CheckResult result = new CheckResult();
            try
            {
                // order_id is a string here, unlike the integer ids used by the other detail
                // reads.
                sv_distributororder order = dal.GetDistributorOrderDetail(order_id);
                result.succeed = true;
                result.errmsg = Distributor.获取经销商订单详情成功;
                result.values = order;
            }
            catch (Exception ex)
            {
                if (DebugHelper.debug_flag)
                {
                    throw new Exception(ex.Message);
                }
                result.succeed = false;
                result.errmsg = Distributor.获取经销商订单详情异常;
                AppLogger.Error("获取经销商订单详情异常", ex);
            }
            return result;
        }
        /// <summary>
        /// 获取经销商订单列表
        /// </summary>
        /// <param name="name"></param>
        /// <param name="status"></param>
        /// <param name="page"></param>
        /// <param name="count"></param>
        /// <returns></returns>
        public CheckResult GetDistributorOrderList(string name, int status, int page, int count)
        {
            CheckResult result = new CheckResult();
            try
            {
                // status is handed to the data layer as given, with no validation at this level.
                // values receives the sv_distributororder_total object.
                sv_distributororder_total statustotal = dal.GetDistributorOrderList(name, status, page, count);
                result.succeed = true;
                result.errmsg = Distributor.获取经销商订单列表成功;
                result.values = statustotal;
            }
            catch (Exception ex)
            {
                if (DebugHelper.debug_flag)
                {
                    throw new Exception(ex.Message);
                }
                result.succeed = false;
                result.errmsg = Distributor.获取经销商订单列表异常;
                AppLogger.Error("获取经销商订单列表异常", ex);
            }
            return result;
        }

        /// <summary>
        /// 操作经销商级别
        /// </summary>
        /// <param name="dl"></param>
        /// <returns></returns>
        public CheckResult OperateDistributorLevel(sv_distributorlevel dl)
        {
            CheckResult result = new CheckResult();
            try
            {
                // Same 1/0 mapping as OperateDistributorConfig, so a data-layer value of 2 or more
                // leaves the result unset.
                int num = dal.OperateDistributorLevel(dl);
                switch (num)
                {
                    case 1:
                        result.succeed = true;
                        result.errmsg = Distributor.操作经销商级别成功;
                        break;
                    case 0:
                        result.succeed = false;
                        result.errmsg = Distributor.操作经销商级别失败;
                        break;
                    default:
                        break;
                }
            }
            catch (Exception ex)
            {
                if (DebugHelper.debug_flag)
                {
                    throw new Exception(ex.Message);
                }
                result.succeed = false;
                result.errmsg = Distributor.操作经销商级别异常;
                AppLogger.Error("操作经销商级别异常", ex);
            }
            return result;
        }
        /// <summary>
        /// 获取经销商级别详情
        /// </summary>
        /// <param name="distributorlevel_id"></param>
        /// <returns></returns>
        public CheckResult GetDistributorLevelDetail(int distributorlevel_id)
        {
            CheckResult result = new CheckResult();
            try
            {
                sv_distributorlevel dl = dal.GetDistributorLevelDetail(distributorlevel_id);
                result.succeed = true;
                result.errmsg = Distributor.获取经销商级别详情成功;
                result.values = dl;
            }
            catch (Exception ex)
            {
                if (DebugHelper.debug_flag)
                {
                    throw new Exception(ex.Message);
                }
                result.succeed = false;
                result.errmsg = Distributor.获取经销商级别详情异常;
                AppLogger.Error("获取经销商级别详情异常", ex);
            }
            return result;
        }
        /// <summary>
        /// 获取经销商级别列表
        /// </summary>
        /// <param name="name"></param>
        /// <param name="page"></param>
        /// <param name="count"></param>
        /// <returns></returns>
        public CheckResult GetDistributorLevelList(string name, int page, int count)
        {
            CheckResult result = new CheckResult();
            try
            {
                // Same shape as the configuration list: a total object goes in values on success,
                // and errors go to the catch.
                sv_distributorlevel_total statustotal = dal.GetDistributorLevelList(name, page, count);
                result.succeed = true;
                result.errmsg = Distributor.获取经销商级别列表成功;
                result.values = statustotal;
            }
            catch (Exception ex)
            {
                if (DebugHelper.debug_flag)
                {
                    throw new Exception(ex.Message);
                }
                result.succeed = false;
                result.errmsg = Distributor.获取经销商级别列表异常;
                AppLogger.Error("获取经销商级别列表异常", ex);
            }
            return result;
        }
        /// <summary>
        /// 恢复经销商
        /// </summary>
        /// <param name="distributor_id"></param>
        /// <returns></returns>
        public CheckResult RetrieveDistributor(int distributor_id)
        {
            CheckResult result = new CheckResult();
            try
            {
                // RetrieveDistributor and DeleteDistributor are paired operations on one
                // distributor_id. Each treats a return of exactly 1 as success and 0 as failure.
                int num = dal.RetrieveDistributor(distributor_id);
                switch (num)
                {
                    case 1:
                        result.succeed = true;
                        result.errmsg = Distributor.恢复经销商成功;
                        break;
                    case 0:
                        result.succeed = false;
                        result.errmsg = Distributor.恢复经销商失败;
                        break;
                    default:
                        break;
                }
            }
            catch (Exception ex)
            {
                if (DebugHelper.debug_flag)
                {
                    throw new Exception(ex.Message);
                }
                result.succeed = false;
                result.errmsg = Distributor.恢复经销商异常;
                AppLogger.Error("恢复经销商异常", ex);
            }
            return result;
        }
        /// <summary>
        /// 删除经销商
        /// </summary>
        /// <param name="distributor_id"></param>
        /// <returns></returns>
        public CheckResult DeleteDistributor(int distributor_id)
        {
            CheckResult result = new CheckResult();
            try
            {
                int num = dal.DeleteDistributor(distributor_id);
                switch (num)
                {
                    case 1:
                        result.succeed = true;
                        result.errmsg = Distributor.删除经销商成功;
                        break;
                    case 0:
                        result.succeed = false;
                        result.errmsg = Distributor.删除经销商失败;
                        break;
                    default:
                        break;
                }
            }
            catch (Exception ex)
            {
                if (DebugHelper.debug_flag)
                {
                    throw new Exception(ex.Message);
                }
                result.succeed = false;
                result.errmsg = Distributor.删除经销商异常;
                AppLogger.Error("删除经销商异常", ex);
            }
            return result;
        }
        /// <summary>
        /// 操作经销商
        /// </summary>
        /// <param name="distributor"></param>
        /// <returns></returns>
        public CheckResult OperateDistributor(sv_distributor distributor)
        {
            CheckResult result = new CheckResult();
            try
            {
                // The add date is overwritten with the server's local time on every call, whatever
                // the caller put in the model.
                distributor.sv_d_adddate = DateTime.Now;
                //系统自动生成密码
                byte[] randomBytes = new byte[4];
                // Four random bytes are drawn from the cryptographic generator, and the using
                // block disposes it as soon as they are filled.
                using (RNGCryptoServiceProvider rng = new RNGCryptoServiceProvider())
                {
                    rng.GetBytes(randomBytes);
                }
                // The 32-bit value modulo 899999 lies in 0..899998, so adding 100000 gives a
                // six-digit number from 100000 to 999998. For example, a random value of 1000000
                // gives 1000000 % 899999 = 100001, and the result is then 200001.
                string content = (100000 + BitConverter.ToUInt32(randomBytes, 0) % 899999).ToString();
                // Only the MD5 hash of the generated digits is placed on the model. This method
                // does not put the plain digits on the result.
                distributor.sv_d_loginpwd = EncryptHelper.MD5Encrypt(content);
                string msg = dal.OperateDistributor(distributor);
                // strs starts as one empty entry, so a null or empty reply from the data layer
                // reaches the switch's default case and leaves the result unset.
                string[] strs = { "" };
                if (!String.IsNullOrEmpty(msg))
                {
                    // RemoveEmptyEntries drops empty pieces, so "succeed@42" gives
                    // ["succeed","42"]. A reply made only of '@' characters gives an empty array,
                    // and strs[0] then throws into the catch below.
                    strs = msg.Split(new char[] { '@' }, StringSplitOptions.RemoveEmptyEntries);
                }
                switch (strs[0])
                {
                    case "succeed":
                        result.succeed = true;
                        result.errmsg = Distributor.操作经销商成功;
                        // The part after the first '@' becomes values. A bare "succeed" with
                        // nothing after it makes strs[1] throw, and the catch reports that as an
                        // exception.
                        result.values = strs[1];
                        break;
                    case "fail":
                        result.succeed = false;
                        result.errmsg = Distributor.操作经销商失败;
                        break;
                    default:
                        break;
                }
            }
            catch (Exception ex)
            {
                if (DebugHelper.debug_flag)
                {
                    throw new Exception(ex.Message);
                }
                result.succeed = false;
                result.errmsg = Distributor.操作经销商异常;
                AppLogger.Error("操作经销商异常", ex);
            }
            return result;
        }

        /// <summary>
        /// 获取经销商详情
        /// </summary>
        /// <param name="distributor_id"></param>
        /// <returns></returns>
        public CheckResult GetDistributorDetail(int distributor_id)
        {
            CheckResult result = new CheckResult();
            try
            {
                // Same as the other detail reads: succeed is true for any call that does not
                // throw, whatever distributor object comes back.
                sv_distributor distributor = dal.GetDistributorDetail(distributor_id);
                result.succeed = true;
                result.errmsg = Distributor.获取经销商详情成功;
                result.values = distributor;
            }
            catch (Exception ex)
            {
                if (DebugHelper.debug_flag)
                {
                    throw new Exception(ex.Message);
                }
                result.succeed = false;
                result.errmsg = Distributor.获取经销商详情异常;
                AppLogger.Error("获取经销商详情异常", ex);
            }
            return result;
        }

        /// <summary>
        /// 获取经销商列表
        /// </summary>
        /// <param name="status"></param>
        /// <returns></returns>
        public CheckResult GetDistributorList(string name, int status, int page, int count)
        {
            CheckResult result = new CheckResult();
            try
            {
                // distributortotal goes into values as is. name, status, page and count are not
                // validated here.
                sv_distributor_total distributortotal = dal.GetDistributorList(name, status, page, count);
                result.succeed = true;
                result.errmsg = Distributor.获取经销商列表成功;
                result.values = distributortotal;
            }
            catch (Exception ex)
            {
                if (DebugHelper.debug_flag)
                {
                    throw new Exception(ex.Message);
                }
                result.succeed = false;
                result.errmsg = Distributor.获取经销商列表异常;
                AppLogger.Error("获取经销商列表异常", ex);
            }
            return result;
        }
        #endregion

        /// <summary>
        /// Prices an order by plan letter, then hands it to the data layer. Letters A and C charge
        /// order_count times 366, and B and D charge order_count times 31. A and B share one title
        /// string, and C and D share the other. For example, order_count 3 with "D" gives cost 93.
        /// Any other letter, including null, leaves cost 0 and an empty title, and the data layer
        /// is still called.
        /// </summary>
        public int pay(sv_distributororder s, string ABCD)
        {
            int cost = 0;
            string costTitle = "";
            switch (ABCD)
            {
                case "A":
                    cost = s.order_count * 366;
                    costTitle = "高级版";
                    break;
                case "B":
                    cost = s.order_count*31;
                    costTitle = "高级版";
                    break;
                case "C":
                    cost = s.order_count * 366;
                    costTitle = "连锁版";
                    break;
                case "D":
                    cost = s.order_count*31;
                    costTitle = "连锁版";
                    break;
            }

            // The int returned is whatever the data layer reports; pay adds no interpretation of
            // it.
            return dal.pay(s,cost,costTitle);
        }

        /// <summary>
        /// Forwarded unchanged. Ordertype, OrderSource and IsAddShop are read only by the data
        /// layer, not by this class.
        /// </summary>
        public int DistributorOrderOperation(sv_distributororder orderinfo, string Ordertype, string OrderSource, int IsAddShop)
        {
            return dal.DistributorOrderOperation(orderinfo, Ordertype, OrderSource, IsAddShop);
        }

        /// <summary>
        /// Orders are looked up by the distributor's mobile here, and by numeric distributor id in
        /// GetOrderList below.
        /// </summary>
        public List<sv_distributororder> orlist(string sv_d_mobile)
        {
            return dal.orlist(sv_d_mobile);
        }

        public List<sv_distributororder> GetOrderList(int distributorid)
        {
            return dal.GetOrderList(distributorid);
        }

        public List<sv_distributororderdata> getdistributororderdata(int distributor_id)
        {
            return dal.getdistributororderdata(distributor_id);
        }

        /// <summary>
        /// Looks up a distributor id by mobile and password exactly as passed in. No hashing is
        /// applied here, so the caller must supply the password in the form the data layer compares
        /// against.
        /// </summary>
        public int distributor_id(string sv_d_mobile, string sv_d_loginpwd)
        {
            return dal.distributor_id(sv_d_mobile, sv_d_loginpwd);
        }

        public List<sv_distributor> TheUserBasicInformation(string co)
        {
            return dal.TheUserBasicInformation(co);
        }

        /// <summary>
        /// CheckDistributorDomain and UpdateDistributorDomain take the same pair of arguments. This
        /// class never calls the check before the update, so the order of those calls is up to the
        /// caller.
        /// </summary>
        public bool CheckDistributorDomain(string sv_d_mobile, string newdomaind)
        {
            return dal.CheckDistributorDomain(sv_d_mobile, newdomaind);
        }

        public bool UpdateDistributorDomain(string sv_d_mobile, string newdomaind)
        {
            return dal.UpdateDistributorDomain(sv_d_mobile, newdomaind);
        }

        public int GetorderByordercode(string ordercode)
        {
            // 0 doubles as the not-found value, so a missing order and an order whose
            // orderstatus_id is 0 both return 0. The value returned is the order's status id, not
            // its row id.
            int id = 0;
            sv_distributororder order = dal.GetorderByordercode(ordercode);
            if (order != null)
            {
                id = order.orderstatus_id;
            }
            return id;
        }

        /// <summary>
        /// Forwarded unchanged. The logo URL is not checked at this level.
        /// </summary>
        public bool UpdateDistributorLogo(int distributor_id, string logoUrl)
        {
            return dal.UpdateDistributorLogo(distributor_id, logoUrl);
        }
    }
}
