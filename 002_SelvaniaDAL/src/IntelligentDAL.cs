/*
 * Fetches smart-report data from a remote HTTP service and turns the JSON replies into report
 * models. It also posts report rows to the service for spreadsheet export. Each call builds its
 * query or post through the shared HttpUtils helper, and the queries carry the token from the
 * global settings. A reply is used only when its succeed flag is set and, for queries, its values
 * are non-null; then values is deserialized with Newtonsoft.Json. The class declares no fields, so
 * its methods share no state and may be called in any order, but Global.Setting must already hold
 * a token, and for product ranking a sales clerk.
 */
using Selvania.Common;
using Selvania.Common.Entity;
using Selvania.IDAL;
using Selvania.Model;
using Selvania.Model.Map;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;

namespace Selvania.DAL
{
    /// <summary>
    /// Implements IintelligentDAL; each method makes one request and keeps nothing between calls.
    /// </summary>
    public class IntelligentDAL : IintelligentDAL
    {
        /// <summary>
        /// 智能报表-商品品类分析
        /// 新增operateId
        /// </summary>
        /// <param name="day">1(今日)、2(昨日)、3(本周)、5(本月)、6(上月)、7(本年)、8(去年)、4(自定义时间)</param>
        public List<Selvania.Model.ProductCategoryAnalysisModel> GetProductCategoryAnalysis(int day, string date_start, string date_end, string categoryids, string operateId)
        {
            // This empty list is replaced on success and dropped on failure, where the method
            // returns null instead.
            List<Selvania.Model.ProductCategoryAnalysisModel> list = new List<Model.ProductCategoryAnalysisModel>();
            // day is sent under the query name type; date_start, date_end, categoryids and
            // operateId are appended whatever day is.
            var t = global::DAL.HttpUtils.Get("/intelligent/GetProductCategoryAnalysis?type= " + day + "&date_start=" + date_start + "&key=" + Selvania.Common.Global.Setting.Token + "&date_end=" + date_end + "&categoryids=" + categoryids + "&operateId=" + operateId);
            if (t.succeed && t.values != null)
            {
                list = JsonConvert.DeserializeObject<List<Selvania.Model.ProductCategoryAnalysisModel>>(t.values.ToString());
                return list;
            }
            // Callers must handle null here: a failed request or missing values yields null, not
            // an empty list.
            return null;
        }

        /// <summary>
        /// APP 智能报表-商品排行
        /// </summary>
        /// <param name="type">1(今日)、2(昨日)、3(本周)、5(本月)、6(上月)、7(本年)、8(去年)、4(自定义时间)</param>
        public Selvania.Model.ProductAnalysisModel GetProductAnalysis(int type, String beginDate, String endDate, int page, int top)
        {
            // On a failed request this freshly built model is what the caller gets back.
            Selvania.Model.ProductAnalysisModel pam = new Selvania.Model.ProductAnalysisModel();
            // top is passed as the page size, and the seller is always the clerk in the current
            // settings.
            var t = global::DAL.HttpUtils.Get("/intelligent/GetIntelligentSalesList?type= " + type + "&beginDate=" + beginDate + "&key=" + Selvania.Common.Global.Setting.Token + "&endDate=" + endDate + "&page=" + page + "&pagesize=" + top + "&seller=" + Selvania.Common.Global.Setting.Salesclerk.SalesclerkId);
            if (t.succeed && t.values != null)
            {
                // Only a successful reply with values replaces the default model; page passes
                // straight through as the page number.
                pam = JsonConvert.DeserializeObject<Selvania.Model.ProductAnalysisModel>(t.values.ToString());
                return pam;
            }
            return pam;
        }

        /// <summary>
        /// 获取销售排行
        /// </summary>
        /// <param name="type">1(今日)、2(昨日)、3(本周)、5(本月)、6(上月)、7(本年)、8(去年)、4(自定义时间)</param>
        public Selvania.Model.IntelligentSalesModel GetIntelligentSalesList(string id, int type, string key, string beginDate, string endDate, string liushui = "", string payname = "", string storeid = "", string seller = "", string product = "", int page = 1, int pagesize = 6, string memberId = "")
        {
            Selvania.Model.IntelligentSalesModel ism = new Selvania.Model.IntelligentSalesModel();
            // A type of 0 is turned into 1, today in the period codes above. For example, a caller
            // passing 0 gets today's sales list.
            if (type == 0)
            {
                type = 1;
            }
            // Only type, memberId, the dates and the paging arguments reach the request; id, key
            // and liushui are not sent, and the query always asks for storeid -1.
            var t = global::DAL.HttpUtils.Get("/intelligent/GetIntelligentSalesLists?payname=&day= &type=" + type + "&key=" + Selvania.Common.Global.Setting.Token + "&date=" + beginDate + "&date2=" + endDate + "&liushui=&page=" + page + "&pagesize=" + pagesize + "&storeid=-1&memberId=" + memberId);
            if (t.succeed && t.values != null)
            {
                ism = JsonConvert.DeserializeObject<Selvania.Model.IntelligentSalesModel>(t.values.ToString());
                if (ism != null) return ism;
            }
            return ism;
        }


        /// <summary>
        /// 智能报表销售统计
        /// </summary>
        public Selvania.Model.IntelligentSalesModel GetIntelligentSalesList(string type, string payname, string day, string seachMemberStr, string liushui, string date, string date2, string storeid, string seller = "", string product = "", int page = 1, int pagesize = 10, string memberId = "", int isexport = 0, int orderSource = -1, bool isAntiSettlement = false)
        {
            Selvania.Model.IntelligentSalesModel ism = new Selvania.Model.IntelligentSalesModel();
            
            // Every argument is interpolated as given. The bool isAntiSettlement is written by C#
            // as True or False, and isexport 0 and orderSource -1 are sent when callers omit them.
            var t = global::DAL.HttpUtils.Get($"/Intelligent/GetIntelligentSalesLists?key={Global.Setting.Token}&type={type}&payname={payname}&day={day}&seachMemberStr={seachMemberStr}&liushui={liushui}&date={date}&date2={date2}&storeid={storeid}&seller={seller}&product={product}&page={page}&pagesize={pagesize}&memberId={memberId}&isexport={isexport}&orderSource={orderSource}&isAntiSettlement={isAntiSettlement}");
            if (t.succeed && t.values != null)
            {
                // When the request fails, ism keeps the default-constructed model and the filter
                // below runs on that.
                ism = JsonConvert.DeserializeObject<Selvania.Model.IntelligentSalesModel>(t.values.ToString());
                
            }
            //去除没有商品没有套餐商品的订单
            ism.OrderList.RemoveAll(i => i.prlist.Count == 0);
            // The returned model lists only orders with at least one entry in prlist.
            return ism;
        }

        /// <summary>
        /// Picks an export endpoint from type, posts the whole list as one JSON array, and returns
        /// the file location from the reply as an http URL. It returns an empty string when the
        /// list is empty or the post fails.
        /// </summary>
        public string ReportExport<T>(List<T> list, int type)
        {
            // An empty list short-circuits: no request is made and the caller gets an empty
            // string.
            if (list.Count > 0)
            {
                string url = "";
                // Types 1 to 9 each have their own endpoint; 10 and 11 reuse the sales and savings
                // endpoints of types 1 and 3.
                if (type == 1)
                {
                    url = "/api/intelligent/SalesExportExecl";
                }
                else if (type == 2)
                {
                    url = "/api/intelligent/MeteringExportExecl";
                }
                else if (type == 3)
                {
                    url = "/api/intelligent/SavingsExportExecl";
                }
                else if (type == 4)
                {
                    url = "/api/intelligent/ChangExportExecl";
                }
                else if (type == 5)
                {
                    url = "/api/intelligent/ReturnSalesExportExecl";
                }
                else if (type == 6)
                {
                    url = "/api/intelligent/UserExportExecl";
                }
                else if (type == 7)
                {
                    url = "/api/intelligent/ProductExportExecl";
                }
                else if (type == 8)
                {
                    url = "/api/intelligent/ProductCategoryExportExecl";
                }
                else if (type == 9)
                {
                    url = "/api/intelligent/TableAnalysisExportExecl";
                }
                //极简模式
                else if (type == 10)
                {
                    url = "/api/intelligent/SalesExportExecl";
                }
                else if (type == 11)
                {
                    url = "/api/intelligent/SavingsExportExecl";
                }
                // Global.ImagesUrl goes along as the third argument, and t.values is handled as a
                // string below.
                var t = global::DAL.HttpUtils.PostRetrunString(url, Newtonsoft.Json.JsonConvert.SerializeObject(list), Global.ImagesUrl);
                if (t.succeed)
                {
                    return "http://" + t.values.Replace('\\', '/').Replace("\"", "");
                }
                // A failed post gives the same empty string as an empty list, so callers cannot
                // tell the two apart.
                return "";
            }
            return "";
        }

    }
}
