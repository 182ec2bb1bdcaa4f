/*
 * Wraps order, take-out and catering order operations as HTTP calls to a remote service, each
 * building a query string that carries Global.Setting.Token as the key parameter. Requests go
 * through global::DAL.HttpUtils.Get or Post, which return a CheckResult. Action methods hand that
 * CheckResult back unchanged. Read methods check succeed and values, then parse values.ToString()
 * as JSON with Json.NET into model types. On failure, or when values is null, reads fall back to
 * null, an empty list or 0, and most of them also turn a deserialization error into that fallback.
 * No method reads instance state; the only shared inputs are the token and the IsCatering flag in
 * Global.Setting.
 */
using Selvania.Common;
using Selvania.IDAL;
using Selvania.Model;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Text;

namespace Selvania.DAL
{
    public class OrderDAL : IOrderDAL
    {
        /// <summary>
        /// Sends withListId as a query parameter and returns the service's CheckResult directly, so
        /// callers must inspect succeed themselves.
        /// </summary>
        public CheckResult DeleteWithOrderListById(long withListId)
        {
            ICateringTableDAL CateringTableDalDB = new CateringTableDAL();
            CheckResult res = new CheckResult() { succeed = false };
            StringBuilder sql = new StringBuilder();
            string itemId = string.Empty;
            string logTime = DateTime.Now.ToString();
            StringBuilder FoodlistLog = new StringBuilder();
            CateringTableModel tableModel = new CateringTableModel();
            res = global::DAL.HttpUtils.Get("/Order/DeleteWithOrderList?key=" + Global.Setting.Token + "&withListId=" + withListId);
            return res;
        }
        public CheckResult GetCateringOnlineOrderPageListByUserId(CateringOnlineQueryModel queryModel)
        {
            CheckResult result = new CheckResult { succeed = false };
            // The initial failed CheckResult is replaced by whatever Post returns. queryModel
            // travels as a JSON body, while the token stays in the query string.
            result = global::DAL.HttpUtils.Post("/api/OnlineOrder/GetCateringOnlineOrderPageListByUserId?key="+Global.Setting.Token,JsonConvert.SerializeObject(queryModel),"");
            return result;
        }
        /// <summary>
        /// Returns an empty list rather than null when the call fails, values is null or the JSON
        /// is "null". A parse exception is not caught here and reaches the caller.
        /// </summary>
        public List<order_product> GetGuanDanAPIPrlist(string order_id)
        {
            CheckResult result = global::DAL.HttpUtils.Get("/Order/GetGuanList?key=" + Global.Setting.Token + "&order_id=" + order_id);
            if (result.succeed && result.values != null)
            {
                // values is read through ToString, so it must hold JSON text or an object whose
                // string form is JSON.
                List<order_product> list = JsonConvert.DeserializeObject<List<order_product>>(result.values.ToString());
                if (list != null) return list;
            }
            return new List<order_product>();
        }
        /// <summary>
        /// Null covers three cases: a failed call, missing values and unparseable JSON. Callers
        /// must null-check before use.
        /// </summary>
        public order_list GetOrderListByOrderId(string orderId)
        {
            CheckResult result = global::DAL.HttpUtils.Get("/Order/GetOrderListByOrderId?key=" + Global.Setting.Token + "&order_id=" + orderId);
            if (result.succeed && result.values != null)
            {
                try
                {
                    return JsonConvert.DeserializeObject<order_list>(result.values.ToString());
                }
                catch (Exception)
                {
                    return null;
                }
            }
            return null;
        }
        /// <summary>
        /// The path has no leading slash, unlike the /Order and /Catering calls.
        /// </summary>
        public List<order_list> GetMobileOrderListPrintByUserId(string userId, bool sign = true)
        {
            string url = "api/TakeOutFood/GetMobileOrderListPrintByUserId?key="
                + Global.Setting.Token;
            // sign defaults to true, and only the false case adds a parameter. A bool concatenates
            // as "False", so the request gets "&sign=False"; with true the server sees no sign
            // parameter at all.
            if (!sign)
            {
                url += "&sign=" + sign;
            }
            CheckResult result = global::DAL.HttpUtils.Get(url);
            if (result.succeed && result.values != null)
            {
                try
                {
                    return JsonConvert.DeserializeObject<List<order_list>>(result.values.ToString());
                }
                catch (Exception)
                {
                    return null;
                }
            }
            return null;
        }
        public List<order_list> GetTakeOutFoodOrderAddListPrintByUserId(bool needprint)
        {
            // needprint is concatenated as "True" or "False".
            CheckResult result = global::DAL.HttpUtils.Get("api/TakeOutFood/GetWithOrderAddListPrint?key=" + Global.Setting.Token
                                                    + "&needprint=" + needprint);
            if (result.succeed && result.values != null)
            {
                try
                {
                    return JsonConvert.DeserializeObject<List<order_list>>(result.values.ToString());
                }
                catch (Exception)
                {
                    return null;
                }
            }
            return null;
        }
        /// <summary>
        /// Same fetch-and-parse pattern as the add-list print query, against the return-list
        /// endpoint.
        /// </summary>
        public List<order_list> GetWithOrderReturnListPrint(bool needprint)
        {
            CheckResult result = global::DAL.HttpUtils.Get("api/TakeOutFood/GetWithOrderReturnListPrint?key=" + Global.Setting.Token
                                                    + "&needprint=" + needprint);
            if (result.succeed && result.values != null)
            {
                try
                {
                    return JsonConvert.DeserializeObject<List<order_list>>(result.values.ToString());
                }
                catch (Exception)
                {
                    return null;
                }
            }
            return null;
        }
        public List<order_list> GetWithOrderPaidWaitingListPrint()
        {
            // Only the token is sent. Null results are handled as in the other print queries.
            CheckResult result = global::DAL.HttpUtils.Get("api/TakeOutFood/GetWithOrderPaidWaitingListPrint?key=" + Global.Setting.Token);
            if (result.succeed && result.values != null)
            {
                try
                {
                    return JsonConvert.DeserializeObject<List<order_list>>(result.values.ToString());
                }
                catch (Exception)
                {
                    return null;
                }
            }
            return null;
        }
        public int GetMobileOrderToPayCountByUserId()
        {
            CheckResult result = global::DAL.HttpUtils.Get("/Catering/GetMobileOrderToPayCountByUserId?key=" + Global.Setting.Token);
            if (result.succeed && result.values != null)
            {
                try
                {
                    // Convert.ToInt32 accepts a numeric value or numeric string such as "3".
                    // Anything else throws and is mapped to 0, so 0 means either no orders to pay
                    // or a failed read.
                    return Convert.ToInt32(result.values);
                }
                catch (Exception)
                {
                    return 0;
                }
            }
            return 0;
        } 
        /// <summary>
        /// Unlike most reads here, there is no try/catch: malformed JSON throws to the caller. Only
        /// orderId and the token reach the request.
        /// </summary>
        public TakeOutFoodOrderInfoAPIModel GetTakeOutFoodAPIInfoByOrderId(long orderId, string userId)
        {

            CheckResult result = global::DAL.HttpUtils.Get("api/TakeOutFood/GetQueryOrderInfoById?key=" + Global.Setting.Token
                                                           + "&orderId=" + orderId);
            if (result.succeed && result.values != null)
            {
                return JsonConvert.DeserializeObject<TakeOutFoodOrderInfoAPIModel>(result.values.ToString());
            }
            else
            {
                return null;
            }
        }
        /// <summary>
        /// Returns OrderListExtendModel items rather than plain order_list, with null on any
        /// failure.
        /// </summary>
        public List<OrderListExtendModel> GetTakeOutFoodAPIPrintDataByUserId(string userId)
        {
            CheckResult result = global::DAL.HttpUtils.Get("api/TakeOutFood/GetTakeOutFoodOrderListPrint?key=" + Global.Setting.Token);
            if (result.succeed && result.values != null)
            {
                try
                {
                    return JsonConvert.DeserializeObject<List<OrderListExtendModel>>(result.values.ToString());
                }
                catch (Exception)
                {
                    return null;
                }
            }
            return null;
        }
        public long GetPrinterId(string product)
        {
            // The product string is appended to the query as given.
            CheckResult result = global::DAL.HttpUtils.Get("api/TakeOutFood/GetPrinterId?key=" + Global.Setting.Token + "&product=" + product);
            if (result.succeed && result.values != null)
            {
                try
                {
                    // values such as "42" parse to 42. A failure or missing id yields 0, so
                    // callers cannot tell "no printer" from an error.
                    return JsonConvert.DeserializeObject<long>(result.values.ToString());
                }
                catch (Exception)
                {
                    return 0;
                }
            }
            return 0;
        }
        /// <summary>
        /// toPage is an out parameter and is set on every path: to resModel.Total when the response
        /// parses, otherwise to 1.
        /// </summary>
        public List<without_list> GetWithoutList(bool isAntiSettlement, int tableId, int PageSize, int Page, out int toPage, int selectType = -1)
        {
            List<without_list> List = new List<without_list>();
            // Every argument is sent, including the default selectType. For example, PageSize 20,
            // Page 2 and the default selectType give "&pageSize=20&page=2&selectType=-1".
            CheckResult res = global::DAL.HttpUtils.Get("/Order/GetguandanTwo?key=" + Global.Setting.Token +
                "&isAntiSettlement=" + isAntiSettlement + "&tableId=" + tableId + 
                "&pageSize=" + PageSize +
                "&page=" + Page + "&selectType="+selectType);
            if(res.succeed && res.values!=null)
            {
                CommonResultModel<without_list> resModel= JsonConvert.DeserializeObject<CommonResultModel<without_list>>(res.values.ToString());
                if(resModel != null)
                {
                    // toPage takes Total exactly as the service reports it. The list returned is
                    // the deserialized DataList object itself.
                    toPage = resModel.Total;
                    List = resModel.DataList;
                    return List;
                }
               
            }
            // Reached when the call fails, values is null or the JSON is "null". The caller then
            // gets an empty list and one page.
            toPage = 1;
            return List;

        }
        /// <summary>
        /// operateType defaults to 0 and is sent as an integer. Only orderId, operateType and the
        /// token form the request.
        /// </summary>
        public CheckResult HandleCateringOrderDeliverGoodsByOrderId(long orderId, string userId, int operateType = 0)
        {
            CheckResult res = global::DAL.HttpUtils.Get("/api/OnlineOrder/HandleCateringOrderDeliverGoodsByOrderId?key=" + Global.Setting.Token
                +"&orderId="+orderId+"&operateType="+operateType);
            return res;
        }
        public CheckResult OperateCateringMobileOrderByWithOutOrderId(long withOutOrderId, int operateType)
        {
            // Passes withOutOrderId and operateType through; the outcome is whatever CheckResult
            // the service returns.
            CheckResult res = global::DAL.HttpUtils.Get("/Catering/OperateCateringMobileOrder?key=" + Global.Setting.Token +
                "&withOutOrderId=" + withOutOrderId + "&operateType=" + operateType);
            return res;
        }
        public CheckResult OperateWithOrderFoodNumber(string userId, long orderProductId, int num, int operateType)
        {
            // num is an integer here, unlike the subtract methods, which take a double.
            CheckResult res = global::DAL.HttpUtils.Get("/Catering/OperateWithOrderFoodNumber?key=" + Global.Setting.Token + "&orderProductId=" +
                orderProductId + "&num=" + num +
                "&operateType=" + operateType);
            return res;
        }
        public CheckResult SubtractWithOrderFoodNumber(long orderProductId, double num)
        {
            // A double concatenates with the current culture's format. For example, 0.5 is written
            // as "0.5" or "0,5" depending on that culture.
            CheckResult res = global::DAL.HttpUtils.Get("/Catering/SubtractWithOrderFoodNumber?key=" + Global.Setting.Token + "&orderProductId=" +
                orderProductId + "&num=" + num);
            return res;
        }
        public CheckResult SubtractWithOrderFoodNumberWithCatering(long orderProductId, double num)
        {
            // Catering variant of the subtraction above, with the same parameters and formatting.
            CheckResult res = global::DAL.HttpUtils.Get("/Catering/SubtractWithOrderFoodNumberWithCatering?key=" + Global.Setting.Token + "&orderProductId=" +
                orderProductId + "&num=" + num);
            return res;
        }
        public CheckResult CancelSubtractWithOrderFoodNumberWithCatering(long orderProductId, double num)
        {
            // Reverses the catering subtraction, using the same orderProductId and num parameters.
            CheckResult res = global::DAL.HttpUtils.Get("/Catering/CancelSubtractWithOrderFoodNumberWithCatering?key=" + Global.Setting.Token + "&orderProductId=" +
                orderProductId + "&num=" + num);
            return res;
        }
        public CheckResult CancelWithOrderWithTable(string userId, long sv_without_list_id)
        {
            CheckResult res = new CheckResult();
            // Global.Setting.IsCatering picks between two endpoints that share the same
            // sv_without_list_id parameter.
            if (Global.Setting.IsCatering)
            {
                res = global::DAL.HttpUtils.Get("/Catering/CancelWithOrderWithTableWithCatering?key=" + Global.Setting.Token + "&sv_without_list_id=" + sv_without_list_id);
            }
            else
            {
                res = global::DAL.HttpUtils.Get("/Catering/CancelWithOrderWithTable?key=" + Global.Setting.Token + "&sv_without_list_id=" + sv_without_list_id);
            }
            return res;
        }
        public CheckResult UpdateTableRowByRowName(string tableName, string setRow, string where, string setOffLineRow)
        {
            CheckResult res = new CheckResult();
            UdateModel mu = new UdateModel();
            mu.setRow = setRow;
            mu.tableName = tableName;
            mu.where = where;
            // tableName, setRow and where are placed into the query exactly as passed, and the
            // CheckResult is returned unchanged.
            res = global::DAL.HttpUtils.Get("/Order/UpdateTableRowByRowName?key=" + Global.Setting.Token + "&tableName=" + tableName + "&setRow=" + setRow + "&where=" + where);

            return res;
        }

        /// <summary>
        /// Plain holder with three public string fields, filled in by UpdateTableRowByRowName.
        /// </summary>
        public class UdateModel
        {
            public string tableName;
            public string setRow;
            public string where;
        }

        /// <summary>
        /// Reduces the response to its succeed flag, so any values or message from the service are
        /// dropped. type defaults to 0.
        /// </summary>
        public bool SignOrderListPrintStateById(long orderId,long orderProductId,int type=0)
        {
            CheckResult res = global::DAL.HttpUtils.Get("Catering/SignOrderListPrintStateById?key=" + Global.Setting.Token+ "&orderId="+ orderId
                + "&orderProductId=" + orderProductId+"&type="+type);
            return res.succeed;
        }

        /// <summary>
        /// Constructed once per OrderDAL instance as a field initializer.
        /// </summary>
        private MemberRegisterDAL _iMemberRegisterDal = new MemberRegisterDAL();
    }
}
