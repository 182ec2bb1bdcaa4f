/*
 * Makes supplier, purchase order, purchase return and stock-check calls to the web API, and holds
 * a few private text helpers. Each public method adds Global.Setting.Token as the key and passes a
 * caller-built where string, other values, or a JSON body. It reduces the reply to a flag, a
 * count, one record or a list. Failure maps to false, 0, null or an empty list, depending on the
 * return type. Each count method takes the same where text as its list method.
 */
using System;
using System.Collections.Generic;
using Selvania.IDAL;
using Selvania.Model;
using static Selvania.Common.Global;
using System.Linq;
using System.Linq.Expressions;
using System.Text;
using System.Runtime.CompilerServices;
using Microsoft.CSharp.RuntimeBinder;
using DAL;
using Newtonsoft.Json;
using Selvania.Common;

namespace Selvania.DAL
{
    public partial class SupplierDAL : ISupplierDAL
    {
	#region 采购管理

        /// <summary>
        /// 四舍五入
        /// </summary>
        /// <param name="money"></param>
        /// <returns></returns>
        private decimal Round(decimal money)
        {
            // Rounds to two decimals, with halves going away from zero. 2.345 becomes 2.35 and
            // -2.345 becomes -2.35, where default banker's rounding would give 2.34.
            return Math.Round(money, 2, MidpointRounding.AwayFromZero);
        }

	#endregion

	#region 产品盘点

        #region 产品盘点单的拼接List
        /// <summary>
        /// Builds one text block by calling GenerateCheckLogString for each check record in list
        /// order, giving one JSON line per record.
        /// </summary>
        private static StringBuilder GenerateCheckLogStringList(List<sv_cheprod> modelList)
        {
            StringBuilder baseSql = new StringBuilder();
            // A null or empty list yields an empty builder instead of an exception.
            if (modelList != null && modelList.Count > 0)
            {
                foreach (sv_cheprod model in modelList)
                {
                    baseSql.Append(GenerateCheckLogString(model));
                }
            }
            return baseSql;
        }
        #endregion

	#endregion

        #region 关键字特殊处理
        /// <summary>
        /// Strips line feeds, carriage returns and tabs, and doubles each apostrophe, so "a'b\r\n"
        /// becomes "a''b". A null key throws NullReferenceException on the first Replace.
        /// </summary>
        private string ClearBr(string key)
        {
            key = key.Replace("\n", "").Replace(" ", " ").Replace("\t", "").Replace("\r", "").Replace("'", "''");

            return key;
        }
        #endregion

        /// <summary>
        /// Posts the supplier as JSON and returns the reply value as an int, or 0 on failure.
        /// </summary>
        public int Sv_supplierAdd(sv_supplier model)
        {
            CheckResult result = HttpUtils.Post("/api/Supplier/Sv_supplierAdd?key=" + Global.Setting.Token, JsonConvert.SerializeObject(model));
            return result.succeed && result.values != null ? Convert.ToInt32(result.values) : 0;
        }

        /// <summary>
        /// Appends where without change, so the server receives it exactly as the caller built it;
        /// page is sent as the page number text.
        /// </summary>
        public List<sv_supplier> Sv_supplierList(string where, int page)
        {
            CheckResult result = HttpUtils.Get("/api/Supplier/Sv_supplierList?key=" + Global.Setting.Token + "&where=" + where + "&page=" + page);
            return result.succeed && result.values != null ? JsonConvert.DeserializeObject<List<sv_supplier>>(result.values.ToString()) : new List<sv_supplier>();
        }

        /// <summary>
        /// Returns the count for the same where text that Sv_supplierList takes, or 0 on failure.
        /// </summary>
        public int Sv_supplierCount(string where)
        {
            CheckResult result = HttpUtils.Get("/api/Supplier/Sv_supplierCount?key=" + Global.Setting.Token + "&where=" + where);
            return result.succeed && result.values != null ? Convert.ToInt32(result.values) : 0;
        }

        /// <summary>
        /// Uses only the success flag of the reply; any values sent back are ignored.
        /// </summary>
        public bool Sv_suppSv_supplierdelete(string where)
        {
            return HttpUtils.Get("/api/Supplier/Sv_suppSv_supplierdelete?key=" + Global.Setting.Token + "&where=" + where).succeed;
        }

        /// <summary>
        /// Returns only the success flag. Unlike sv_purchasereturnAdd, it reads no number back.
        /// </summary>
        public bool Sv_procurementAdd(sv_procurement model)
        {
            return HttpUtils.Post("/api/Supplier/Sv_procurementAdd?key=" + Global.Setting.Token, JsonConvert.SerializeObject(model)).succeed;
        }

        /// <summary>
        /// Reads the reply value as an int, or 0 when the call fails or returns nothing.
        /// </summary>
        public int sv_purchasereturnAdd(sv_procurement model)
        {
            CheckResult result = HttpUtils.Post("/api/Supplier/sv_purchasereturnAdd?key=" + Global.Setting.Token, JsonConvert.SerializeObject(model));
            return result.succeed && result.values != null ? Convert.ToInt32(result.values) : 0;
        }

        /// <summary>
        /// Same shape as sv_purchasereturnAdd, but on the stock in/out endpoint; returns 0 on
        /// failure.
        /// </summary>
        public int StockIntoOutOperation(sv_procurement model)
        {
            CheckResult result = HttpUtils.Post("/api/Supplier/StockIntoOutOperation?key=" + Global.Setting.Token, JsonConvert.SerializeObject(model));
            return result.succeed && result.values != null ? Convert.ToInt32(result.values) : 0;
        }

        /// <summary>
        /// Sends top and strtype with page. Returns an empty list, never null, on failure.
        /// </summary>
        public List<sv_procurement> procurement_List(string where, int page, int top, string strtype)
        {
            CheckResult result = HttpUtils.Get("/api/Supplier/procurement_List?key=" + Global.Setting.Token + "&where=" + where + "&page=" + page + "&top=" + top + "&strtype=" + strtype);
            return result.succeed && result.values != null ? JsonConvert.DeserializeObject<List<sv_procurement>>(result.values.ToString()) : new List<sv_procurement>();
        }

        /// <summary>
        /// Returns the total for procurement_List with the same where text.
        /// </summary>
        public int procurement_count(string where)
        {
            CheckResult result = HttpUtils.Get("/api/Supplier/procurement_count?key=" + Global.Setting.Token + "&where=" + where);
            return result.succeed && result.values != null ? Convert.ToInt32(result.values) : 0;
        }

        /// <summary>
        /// Returns one procurement record, or null when the call fails or carries no values.
        /// </summary>
        public sv_procurement procurement_dall(string where)
        {
            CheckResult result = HttpUtils.Get("/api/Supplier/procurement_dall?key=" + Global.Setting.Token + "&where=" + where);
            return result.succeed && result.values != null ? JsonConvert.DeserializeObject<sv_procurement>(result.values.ToString()) : null;
        }

        /// <summary>
        /// Sends sate as a number and returns the call's success flag only.
        /// </summary>
        public bool Sv_procurementupdate(string id, int sate, string user_id, string Operation_people)
        {
            return HttpUtils.Get("/api/Supplier/Sv_procurementupdate?key=" + Global.Setting.Token + "&id=" + id + "&sate=" + sate + "&user_id=" + user_id + "&Operation_people=" + Operation_people).succeed;
        }

        /// <summary>
        /// Takes the same parameters as Sv_procurementupdate, but calls the detelesv_procurement
        /// endpoint.
        /// </summary>
        public bool detelesv_procurement(string id, int sate, string user_id, string Operation_people)
        {
            return HttpUtils.Get("/api/Supplier/detelesv_procurement?key=" + Global.Setting.Token + "&id=" + id + "&sate=" + sate + "&user_id=" + user_id + "&Operation_people=" + Operation_people).succeed;
        }

        /// <summary>
        /// Posts one check record as JSON and returns only whether the call succeeded.
        /// </summary>
        public bool CheckLog(sv_cheprod model)
        {
            return HttpUtils.Post("/api/Supplier/CheckLog?key=" + Global.Setting.Token, JsonConvert.SerializeObject(model)).succeed;
        }

        /// <summary>
        /// Sends the whole list as one JSON array body, so one success flag covers every record.
        /// </summary>
        public bool ProductCheckLogs(List<sv_cheprod> modelList)
        {
            return HttpUtils.Post("/api/Supplier/ProductCheckLogs?key=" + Global.Setting.Token, JsonConvert.SerializeObject(modelList)).succeed;
        }

        /// <summary>
        /// Returns an empty list on failure.
        /// </summary>
        public List<sv_cheprod> Getsv_cheprod(string where)
        {
            CheckResult result = HttpUtils.Get("/api/Supplier/Getsv_cheprod?key=" + Global.Setting.Token + "&where=" + where);
            return result.succeed && result.values != null ? JsonConvert.DeserializeObject<List<sv_cheprod>>(result.values.ToString()) : new List<sv_cheprod>();
        }

        /// <summary>
        /// Returns the product list for the where text, or an empty list on failure.
        /// </summary>
        public List<sv_pc_product> supplier_log(string where)
        {
            CheckResult result = HttpUtils.Get("/api/Supplier/supplier_log?key=" + Global.Setting.Token + "&where=" + where);
            return result.succeed && result.values != null ? JsonConvert.DeserializeObject<List<sv_pc_product>>(result.values.ToString()) : new List<sv_pc_product>();
        }

        /// <summary>
        /// Sends warehouseId as a number alongside the where text.
        /// </summary>
        public List<sv_pc_product> PcProductByWarehouseId(int warehouseId, string where)
        {
            CheckResult result = HttpUtils.Get("/api/Supplier/PcProductByWarehouseId?key=" + Global.Setting.Token + "&warehouseId=" + warehouseId + "&where=" + where);
            return result.succeed && result.values != null ? JsonConvert.DeserializeObject<List<sv_pc_product>>(result.values.ToString()) : new List<sv_pc_product>();
        }

        /// <summary>
        /// Takes no page values, unlike v_purchasereturn_List; returns an empty list on failure.
        /// </summary>
        public List<sv_procurement> GetPurchasereturnList(string where)
        {
            CheckResult result = HttpUtils.Get("/api/Supplier/GetPurchasereturnList?key=" + Global.Setting.Token + "&where=" + where);
            return result.succeed && result.values != null ? JsonConvert.DeserializeObject<List<sv_procurement>>(result.values.ToString()) : new List<sv_procurement>();
        }

        /// <summary>
        /// Returns a paged return list; page, top and strtype are passed through unchanged.
        /// </summary>
        public List<sv_procurement> v_purchasereturn_List(string where, int page, int top, string strtype)
        {
            CheckResult result = HttpUtils.Get("/api/Supplier/v_purchasereturn_List?key=" + Global.Setting.Token + "&where=" + where + "&page=" + page + "&top=" + top + "&strtype=" + strtype);
            return result.succeed && result.values != null ? JsonConvert.DeserializeObject<List<sv_procurement>>(result.values.ToString()) : new List<sv_procurement>();
        }

        /// <summary>
        /// Unlike procurement_count, this total also takes strtype, which v_purchasereturn_List
        /// takes too.
        /// </summary>
        public int purchasereturn_count(string where, string strtype)
        {
            CheckResult result = HttpUtils.Get("/api/Supplier/purchasereturn_count?key=" + Global.Setting.Token + "&where=" + where + "&strtype=" + strtype);
            return result.succeed && result.values != null ? Convert.ToInt32(result.values) : 0;
        }

        /// <summary>
        /// Returns a single return record, or null when nothing is returned.
        /// </summary>
        public sv_procurement purchasereturn_dall(string where)
        {
            CheckResult result = HttpUtils.Get("/api/Supplier/purchasereturn_dall?key=" + Global.Setting.Token + "&where=" + where);
            return result.succeed && result.values != null ? JsonConvert.DeserializeObject<sv_procurement>(result.values.ToString()) : null;
        }

        /// <summary>
        /// 产品盘点单的拼接：一条盘点记录（JSON，一行）
        /// </summary>
        private static string GenerateCheckLogString(sv_cheprod model)
        {
            // Appends Environment.NewLine, so each record joined by GenerateCheckLogStringList
            // sits on its own line.
            return JsonConvert.SerializeObject(model) + Environment.NewLine;
        }
    }
}
