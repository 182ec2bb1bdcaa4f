/*
 * Fetches records from a remote service for the ISynchronizationDAL contract, one entity type per
 * method. Each method builds a relative query string from the shared Setting.Token and, where it
 * takes one, the lastSynchronization timestamp, then passes it to HttpUtils.Get and inspects the
 * returned CheckResult. Only when succeed is true and values is non-null is values turned into
 * text with ToString and deserialized by Json.NET into the target model type. Otherwise the method
 * returns null. The class keeps no state of its own, so the methods can be called in any order and
 * independently of one another.
 */
using System;
using System.Collections.Generic;
using Selvania.IDAL;
using Selvania.Model;
using static Selvania.Common.Global;
using Selvania.Common;
using Newtonsoft.Json;

namespace DAL
{
    /// <summary>
    /// The class has no fields, and Setting.Token is read on every call, so a token that changes
    /// between calls is used by the next request.
    /// </summary>
    public class SynchronizationDAL : ISynchronizationDAL
    {
        /// <summary>
        /// The timestamp is joined to the URL by string concatenation, so its text is whatever
        /// DateTime's default ToString gives for the current culture. For example, one culture may
        /// render it as month/day/year with a time part, and another culture renders it
        /// differently.
        /// </summary>
        public List<sv_productcategory> GetProductcategory(DateTime lastSynchronization)
        {
            CheckResult result = HttpUtils.Get("/api/Synchronization/GetProductcategory?key=" + Setting.Token + "&lastSynchronization=" + lastSynchronization);
            // Null is returned both when the call fails and when it succeeds with no values. If
            // values does hold an empty JSON array "[]", deserialization yields an empty list
            // instead, so callers must handle null separately from an empty result.
            if (result.succeed && result.values != null)
            {
                // values is written back to text and parsed again because it is not already the
                // target list type. The round trip depends on values.ToString producing JSON that
                // matches the model's property names.
                return JsonConvert.DeserializeObject<List<sv_productcategory>>(result.values.ToString());
            }
            return null;
        }

        public List<sv_productsubcategory> GetProductSubcategory(DateTime lastSynchronization)
        {
            CheckResult result = HttpUtils.Get("/api/Synchronization/GetProductSubcategory?key=" + Setting.Token + "&lastSynchronization=" + lastSynchronization);
            if (result.succeed && result.values != null)
            {
                return JsonConvert.DeserializeObject<List<sv_productsubcategory>>(result.values.ToString());
            }
            return null;
        }
        public List<sv_product> GetProduct(DateTime lastSynchronization)
        {
            CheckResult result = HttpUtils.Get("/api/Synchronization/GetProduct?key=" + Setting.Token + "&lastSynchronization=" + lastSynchronization);
            if (result.succeed && result.values != null)
            {
                return JsonConvert.DeserializeObject<List<sv_product>>(result.values.ToString());
            }
            return null;
        }

        public List<CateringTableModel> GetCateringTable(DateTime lastSynchronization)
        {
            // This call uses the generic HttpUtils.Get<CheckResult> overload, while the other
            // methods use the non-generic one. The result is checked and deserialized in the same
            // way.
            CheckResult result = HttpUtils.Get<CheckResult>("/api/Synchronization/GetCateringTable?key=" + Setting.Token + "&lastSynchronization=" + lastSynchronization);
            if (result.succeed && result.values != null)
            {
                return JsonConvert.DeserializeObject<List<CateringTableModel>>(result.values.ToString());
            }
            return null;
        }

        public List<CateringRegionModel> GetCateringRegion(DateTime lastSynchronization)
        {
            CheckResult result = HttpUtils.Get("/api/Synchronization/GetCateringRegion?key=" + Setting.Token + "&lastSynchronization=" + lastSynchronization);
            if (result.succeed && result.values != null)
            {
                return JsonConvert.DeserializeObject<List<CateringRegionModel>>(result.values.ToString());
            }
            return null;
        }

        public List<MemberRegisterModel> GetMemberregister(DateTime lastSynchronization)
        {
            CheckResult result = HttpUtils.Get("/api/Synchronization/GetMemberregister?key=" + Setting.Token + "&lastSynchronization=" + lastSynchronization);
            if (result.succeed && result.values != null)
            {
                return JsonConvert.DeserializeObject<List<MemberRegisterModel>>(result.values.ToString());
            }
            return null;
        }

        public List<sv_memberwallet> GetMemberwallet(DateTime lastSynchronization)
        {
            CheckResult result = HttpUtils.Get("/api/Synchronization/GetMemberwallet?key=" + Setting.Token + "&lastSynchronization=" + lastSynchronization);
            if (result.succeed && result.values != null)
            {
                return JsonConvert.DeserializeObject<List<sv_memberwallet>>(result.values.ToString());
            }
            return null;
        }

        public List<sv_memberlevel> GetMemberLevel(DateTime lastSynchronization)
        {
            CheckResult result = HttpUtils.Get("/api/Synchronization/GetMemberLevel?key=" + Setting.Token + "&lastSynchronization=" + lastSynchronization);
            if (result.succeed && result.values != null)
            {
                return JsonConvert.DeserializeObject<List<sv_memberlevel>>(result.values.ToString());
            }
            return null;
        }

        public List<sv_membergroup> GetMemberGroup(DateTime lastSynchronization)
        {
            CheckResult result = HttpUtils.Get("/api/Synchronization/GetMemberGroup?key=" + Setting.Token + "&lastSynchronization=" + lastSynchronization);
            if (result.succeed && result.values != null)
            {
                return JsonConvert.DeserializeObject<List<sv_membergroup>>(result.values.ToString());
            }
            return null;
        }

        /// <summary>
        /// This method takes no timestamp and sends only the key, under a /product path rather than
        /// /api/Synchronization. It returns a single object rather than a list, and it returns null
        /// on the same conditions as the other methods.
        /// </summary>
        public CashierTasteChargingInfoModel GetCashierTasteChargingInfoModel()
        {

            CheckResult result = HttpUtils.Get("/product/GetCashierTasteChargingInfoModel?key=" + Setting.Token);
            if (result.succeed && result.values != null)
            {
                return JsonConvert.DeserializeObject<CashierTasteChargingInfoModel>(result.values.ToString());
            }
            return null;
        }

        public List<sv_userconfig> GetUserConfig(DateTime lastSynchronization)
        {
            CheckResult result = HttpUtils.Get("/api/Synchronization/GetUserConfig?key=" + Setting.Token + "&lastSynchronization=" + lastSynchronization);
            if (result.succeed && result.values != null)
            {
                return JsonConvert.DeserializeObject<List<sv_userconfig>>(result.values.ToString());
            }
            return null;
        }
        /// <summary>
        /// The three UserModuleConfig methods each make their own request and return their own
        /// list. Nothing in this class relates config, detail and info items to one another.
        /// </summary>
        public List<UserModuleConfigModel> GetUserModuleConfig(DateTime lastSynchronization)
        {
            CheckResult result = HttpUtils.Get("/api/Synchronization/GetUserModuleConfig?key=" + Setting.Token + "&lastSynchronization=" + lastSynchronization);
            if (result.succeed && result.values != null)
            {
                return JsonConvert.DeserializeObject<List<UserModuleConfigModel>>(result.values.ToString());
            }
            return null;
        }

        public List<UserModuleConfigdetailModel> GetUserModuleConfigdetail(DateTime lastSynchronization)
        {
            CheckResult result = HttpUtils.Get("/api/Synchronization/GetUserModuleConfigdetail?key=" + Setting.Token + "&lastSynchronization=" + lastSynchronization);
            if (result.succeed && result.values != null)
            {
                return JsonConvert.DeserializeObject<List<UserModuleConfigdetailModel>>(result.values.ToString());
            }
            return null;
        }

        public List<UserModuleConfiginfoModel> GetUserModuleConfiginfo(DateTime lastSynchronization)
        {
            CheckResult result = HttpUtils.Get("/api/Synchronization/GetUserModuleConfiginfo?key=" + Setting.Token + "&lastSynchronization=" + lastSynchronization);
            if (result.succeed && result.values != null)
            {
                return JsonConvert.DeserializeObject<List<UserModuleConfiginfoModel>>(result.values.ToString());
            }
            return null;
        }

        public List<SalesclerkModel> GetSalesclerk(DateTime lastSynchronization)
        {
            CheckResult result = HttpUtils.Get("/api/Synchronization/GetSalesclerk?key=" + Setting.Token + "&lastSynchronization=" + lastSynchronization);
            if (result.succeed && result.values != null)
            {
                return JsonConvert.DeserializeObject<List<SalesclerkModel>>(result.values.ToString());
            }
            return null;
        }

        public List<EmployeeModel> GetEmployee(DateTime lastSynchronization)
        {
            // Employees and groupings come from /System page-list endpoints instead of the
            // /api/Synchronization routes. These calls still send lastSynchronization and expect
            // values to deserialize directly as a flat list of models.
            CheckResult result = HttpUtils.Get("/System/GetEmployeePageList?key=" + Setting.Token + "&lastSynchronization=" + lastSynchronization);
            if (result.succeed && result.values != null)
            {
                return JsonConvert.DeserializeObject<List<EmployeeModel>>(result.values.ToString());
            }
            return null;
        }

        public List<GroupingModel> GetGrouping(DateTime lastSynchronization)
        {
            // This method follows the same path as GetEmployee, so a failed call or missing values
            // gives null rather than an empty list.
            CheckResult result = HttpUtils.Get("/System/GetGroupingPageList?key=" + Setting.Token + "&lastSynchronization=" + lastSynchronization);
            if (result.succeed && result.values != null)
            {
                return JsonConvert.DeserializeObject<List<GroupingModel>>(result.values.ToString());
            }
            return null;
        }
    }
}
