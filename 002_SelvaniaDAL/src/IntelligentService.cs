/*
 * Reads shift, sales and product-category analysis data from the server, and requests spreadsheet
 * exports of report rows. The query methods build a relative URL with string.Format and send a
 * GET. Two return the raw CheckResult from HttpUtils.Get. The three others go through HttpHelper
 * and return a ResultInfo whose Data, IsSucc and Msg they fill in: they check the helper's IsSucc
 * first and, where a CheckResult comes back, its succeed flag next. ReportExport instead POSTs a
 * serialized list to an endpoint chosen by a type code and returns a download address.
 */
using System;
using System.Collections.Generic;
using System.Text;
using Selvania.Model;
using Selvania.Common;
using Newtonsoft.Json; 
using Newtonsoft.Json.Linq;
using DAL;

namespace Selvania.DAL
{
    /// <summary>
    /// 智能分析数据相关接口
    /// </summary>
    public static class IntelligentService
    {
        /// <summary>
        /// 获取当前操作员当日的交班信息
        /// </summary>
        /// <param name="token">口令</param>
        /// <param name="operatorId">操作员ID</param>
        public static ResultInfo<inteligemetemyzd> GetToolDian(string token, string operatorId,string beginDate,string endDate,int day)
        {
            ResultInfo<inteligemetemyzd> info = new ResultInfo<inteligemetemyzd>();
            try
            {
                // The day argument is sent as day; beginDate and endDate go as date and date2, and
                // operatorId goes as operation.
                string apiUrl = string.Format("/intelligent/mrdzd?day={0}&key={1}&date={2}&date2={3}&operation={4}", day,token, beginDate, endDate,operatorId);
                ResultInfo<JObject> result = new HttpHelper().HttpGet<JObject>(apiUrl);
                // A failed request returns with only Msg set and IsSucc left as constructed, so
                // callers should test IsSucc before reading Data.
                if (!result.IsSucc)
                {
                    info.Msg = result.Msg;
                    return info;
                }

                // The response arrives as a JObject; GetString is asked for its values member, and
                // that text is deserialized again into the model.
                info.Data = JsonConvert.DeserializeObject<inteligemetemyzd>(((JToken)result.Data).GetString("values"));
                info.IsSucc = true;
                return info;
            }
            catch (Exception ex)
            {
                // Any exception, including a deserialization failure, is logged and turned into a
                // fixed Msg instead of propagating to the caller.
                AppLogger.Error(ex.Message, ex);
                info.Msg = "获取交接数据时出错";
                return info;
            }
        }
        /// <summary>
        /// 获取开单员商品分析信息
        /// </summary>
        /// <param name="token">口令</param>
        /// <param name="type">类型</param>
        /// <param name="beginDate">开始时间</param>
        /// <param name="endDate">结束时间</param>
        public static CheckResult GetProductAnalysis(string token, int type, string beginDate, string endDate)
        {
            // pagesize=0 is sent as a fixed value, and the seller filter comes from the current
            // salesclerk in Global.Setting rather than from an argument; the CheckResult is
            // returned unchecked for the caller to inspect.
            var asd = string.Format("/intelligent/GetIntelligentSalesList?type={0}&key={1}&beginDate={2}&endDate={3}&pagesize=0&seller={4}",
                type, token, beginDate, endDate,Global.Setting.Salesclerk.SalesclerkId);
            return global::DAL.HttpUtils.Get(asd);
        }
        /// <summary>
        /// 获取产品分类报表数据
        /// </summary>
        public static ResultInfo<List<ProductCategoryAnalysisModel>> GetProductCategoryAnalysis(string token, int day, string date_start, string date_end, string categoryids)
        {
            ResultInfo<List<ProductCategoryAnalysisModel>> result = new ResultInfo<List<ProductCategoryAnalysisModel>>();
            try
            {
                // The day argument is sent as type and the operator as operateId, taken from the
                // current salesclerk; categoryids is forwarded exactly as the caller built it.
                string apiUrl = string.Format("/intelligent/GetProductCategoryAnalysis?type={0}&key={1}&date_start={2}&date_end={3}&categoryids={4}&operateId={5}",
                                     day,
                                     token,
                                     date_start,
                                     date_end,
                                     categoryids,
                                     Global.Setting.Salesclerk.SalesclerkId);
                ResultInfo<CheckResult> main = new HttpHelper().HttpGet<CheckResult>(apiUrl);
                if (!main.IsSucc)
                {
                    result.Msg = main.Msg;
                    return result;
                }

                CheckResult js = main.Data;

                if (!js.succeed || js.values == null)
                {
                    result.Msg = "查询产品分类报表失败" + CheckResultEx.ToErrorMsg(js);
                    return result;
                }

                // The cast assumes values is a JSON array, and any other shape throws into the
                // catch block's message. The "[*]" path handed to JsonEx.GetValues is the JSONPath
                // wildcard for each element of that array.
                JArray alyItems = (JArray)js.values;
                result.Data = JsonEx.GetValues<ProductCategoryAnalysisModel>(alyItems, "[*]");
                result.IsSucc = true;
                return result;
            }
            catch (Exception ex)
            {
                AppLogger.Error(ex.Message, ex);
                result.Msg = "查询产品分类报表期间，应用程序发生错误！";
                return result;
            }
        }
        /// <summary>
        /// 获取上、下打烊信息
        /// </summary>
        /// <param name="token">口令</param>
        /// <param name="operatorId">操作员ID</param>
        /// <param name="beginDate">开始时间</param>
        /// <param name="endDate">结束时间</param>
        public static CheckResult SuccessionAndExit(string token, string operatorId, string beginDate, string endDate)
        {

            // operatorId is sent as order_operator and the dates as startDate and endDate; the
            // CheckResult is returned as is.
            var url = string.Format("/System/SuccessionAndExit?key={0}&order_operator={1}&startDate={2}&endDate={3}", token, operatorId, beginDate, endDate);
            return global::DAL.HttpUtils.Get(url);
        }
        /// <summary>
        /// 改造银连智能平台
        /// </summary>
        public static ResultInfo<IntelligentSalesModel> GetIntelligentSalesList(string token, string payname, string type, string day, string seachMemberStr, string serial, string beginDate, string endDate, string storeid, string seller = "", string product = "", int page = 1, int pagesize = 10, string memberId = "", int isexport = 0, int orderSource = -1, bool isAntiSettlement = false)
        {
            ResultInfo<IntelligentSalesModel> result = new ResultInfo<IntelligentSalesModel>();
            try
            {
                // The key comes from Global.Setting.Token; serial is sent as liushui, the dates as
                // date and date2, and isAntiSettlement formats as True or False. With the defaults
                // the query carries page=1, pagesize=10, isexport=0 and orderSource=-1.
                string apiUrl = string.Format("/Intelligent/GetIntelligentSalesLists?key={0}&type={1}&payname={2}&day={3}&seachMemberStr={4}&liushui={5}&date={6}&date2={7}&storeid={8}&seller={9}&product={10}&page={11}&pagesize={12}&memberId={13}&isexport={14}&orderSource={15}&isAntiSettlement={16}",
                                     Global.Setting.Token, type, payname, day, seachMemberStr, serial, beginDate, endDate, storeid, seller, product, page, pagesize,memberId,isexport, orderSource, isAntiSettlement);
                ResultInfo<CheckResult> main = new HttpHelper().HttpGet<CheckResult>(apiUrl);
                if (!main.IsSucc)
                {
                    result.Msg = main.Msg;
                    return result;
                }

                CheckResult js = main.Data;

                // Only succeed is checked here: if values is null the JObject cast yields null and
                // ToObject then throws, so the catch block supplies the message.
                if (!js.succeed)
                {
                    result.Msg = "获取销售报表数据失败" + CheckResultEx.ToErrorMsg(js);
                    return result;
                }

                JObject salesList = (JObject)js.values;
                result.Data = salesList.ToObject<IntelligentSalesModel>();
                result.IsSucc = true;
                return result;
            }
            catch (Exception ex)
            {
                AppLogger.Error(ex.Message, ex);
                result.Msg = "获取销售报表数据时，应用程序发生错误！";
                return result;
            }
        }

        /// <summary>
        /// 报表导出execl
        /// </summary>
        /// <param name="imgUrl">接口地址</param>
        /// <param name="list">数据类别</param>
        /// <param name="type">类型</param>
        public static ResultInfo<string> ReportExport<T>(string imgUrl, List<T> list, int type)
        {
            ResultInfo<string> result = new ResultInfo<string>();
            // Null or empty input is refused before any URL is built or any request is sent.
            if (list == null || list.Count == 0)
            {
                result.Msg = "数据不能为空";
                return result;
            }
            string apiUrl = imgUrl;
            // The type code picks the export endpoint appended to imgUrl. Some codes share one: 1
            // and 10 both post to SalesExportExecl, and 3 and 11 both post to SavingsExportExecl.
            // Any code outside 1 to 11 returns at once with a message.
            switch (type)
            {
                case 1://销售报表
                    apiUrl = apiUrl + "/api/intelligent/SalesExportExecl";
                    break;
                case 2://计量机销售流水表
                    apiUrl = apiUrl + "/api/intelligent/MeteringExportExecl";
                    break;
                case 3://销售统计表
                    apiUrl = apiUrl + "/api/intelligent/SavingsExportExecl";
                    break;
                case 4://换领销售表
                    apiUrl = apiUrl + "/api/intelligent/ChangExportExecl";
                    break;
                case 5://退货销售表
                    apiUrl = apiUrl + "/api/intelligent/ReturnSalesExportExecl";
                    break;
                case 6://会员销售表
                    apiUrl = apiUrl + "/api/intelligent/UserExportExecl";
                    break;
                case 7://产品统计
                    apiUrl = apiUrl + "/api/intelligent/ProductExportExecl";
                    break;
                case 8://产品分类统计报表
                    apiUrl = apiUrl + "/api/intelligent/ProductCategoryExportExecl";
                    break;
                case 9:
                    apiUrl = apiUrl + "/api/intelligent/TableAnalysisExportExecl";
                    break;
                case 10://产品销售统计表
                    apiUrl = apiUrl + "/api/intelligent/SalesExportExecl";
                    break;
                case 11://会员计次消费明细表
                    apiUrl = apiUrl + "/api/intelligent/SavingsExportExecl";
                    break;
                default:
                    result.Msg = "该报表不支持导出";
                    return result;
            }

            ResultInfo<string> main = new HttpHelper().HttpPost<string>(apiUrl,Newtonsoft.Json.JsonConvert.SerializeObject(list));
            if (!main.IsSucc)
            {
                result.Msg = main.Msg;
                return result;
            }

            result.Data = "http://" + main.Data.Replace('\\', '/').Replace("\"", string.Empty);
            result.IsSucc = true;
            return result;
        }
    }
}
