/*
 * Wraps a remote order web API for in-store online orders, take-out platform orders and held
 * orders, with one static method per endpoint. Each method builds a relative URL that carries the
 * caller's token as the key parameter and sends it through a fresh HttpHelper: a POST with a JSON
 * body for the in-store list, a GET everywhere else. The reply is read as a CheckResult. A
 * transport failure passes on HttpHelper's message, and a reply whose succeed flag is false gets a
 * method-specific message with the server's error text appended. Otherwise values is converted
 * into the model type, and IsSucc is set only once every step has passed. No state is shared
 * between calls.
 */
using Selvania.Common;
using Selvania.Model;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace Selvania.DAL
{
    public static class OrderService
    {
        #region 3.9-在线订单
        /// <summary>
        /// 获取店内点餐列表
        /// </summary>
        public static ResultInfo<Tuple<List<without_list>, int>> GetCateringOnlineOrderPageListByUserId(string token, CateringOnlineQueryModel query)
        {
            // The result starts out empty, and IsSucc is set only just before the final return, so
            // every early return leaves it unset.
            ResultInfo<Tuple<List<without_list>, int>> result = new ResultInfo<Tuple<List<without_list>, int>>();
            try
            {
                // Only the token goes into the URL; the query model itself travels as the JSON
                // request body on the next line.
                string url = "/api/OnlineOrder/GetCateringOnlineOrderPageListByUserId?key=" + token;
                var tempResult = new HttpHelper().HttpPost<CheckResult>(url, JsonConvert.SerializeObject(query));
                // A failure at the HTTP level returns HttpHelper's own message unchanged, without
                // adding this method's prefix.
                if (!tempResult.IsSucc)
                {
                    result.Msg = tempResult.Msg;
                    return result;
                }
                CheckResult userInfo = tempResult.Data;
                // A reply that reports success but carries no values is treated the same as a
                // failed reply.
                if (!userInfo.succeed || userInfo.values == null)
                {
                    result.Msg = "获取店内订单失败" + userInfo.ToErrorMsg();
                    return result;
                }


                // The cast expects values to be a JSON array. Any other JSON shape throws
                // InvalidCastException, which the catch below turns into the generic error
                // message.
                JArray array = (JArray)userInfo.values;
                // The "[*]" path names every element of the array, and each one is mapped to a
                // without_list row.
                var data = array.GetValues<without_list>("[*]");
                // On success the server puts the total row count in errmsg rather than an error
                // text; for example "37" gives 37. A null errmsg converts to 0, and non-numeric
                // text throws a FormatException that ends up in the catch.
                int count = Convert.ToInt32(userInfo.errmsg);
                // The tuple is (rows, total). GetWithoutList below returns the reverse order
                // (total, rows).
                result.Data = new Tuple<List<without_list>, int>(data, count);
                result.IsSucc = true;
                return result;
            }
            catch (Exception ex)
            {
                // Only the log keeps the exception details; the caller receives a fixed message.
                AppLogger.Error(ex.Message, ex);
                result.Msg = "获取订单数据期间，程序发生错误";
                return result;
            }
        }
        #endregion


        /// <summary>
        /// 获取订单列表
        /// </summary>
        public static ResultInfo<Tuple<List<OrderListExtendModel>, int>> GetTakeOutFoodOrderPageListByUserId(string token, QueryTakeOutFoodInfoModel queryModel)
        {
            ResultInfo<Tuple<List<OrderListExtendModel>, int>> result = new ResultInfo<Tuple<List<OrderListExtendModel>, int>>();
            try
            {
                // The filter is sent as query-string parameters on a GET, unlike the in-store
                // list, which posts JSON. Each value is appended as it stands, without URL
                // encoding.
                StringBuilder urlSb = new StringBuilder();
                urlSb.Append($@"/api/TakeOutFood/GetTakeOutPageList?key={token}");
                // The two enum fields are cast to int, so their numeric values are sent, not their
                // names.
                urlSb.Append($@"&takeOutFoodType={(int)queryModel.TakeOutFoodType}");
                urlSb.Append($@"&meiTuanStatus={(int)queryModel.MeiTuanStatus}");
                urlSb.Append($@"&pageIndex={queryModel.pageIndex}");
                urlSb.Append($@"&pageSize={queryModel.pageSize}");
                urlSb.Append($@"&seachStr={queryModel.seachStr}");
                urlSb.Append($@"&queryDayType={queryModel.queryDayType}");
                urlSb.Append($@"&beginDate={queryModel.beginDate}");
                urlSb.Append($@"&endDate={queryModel.endDate}");
                // From here on, the reply handling matches the in-store list above, including the
                // total count carried in errmsg.
                var tempResult = new HttpHelper().HttpGet<CheckResult>(urlSb.ToString());
                if (!tempResult.IsSucc)
                {
                    result.Msg = tempResult.Msg;
                    return result;
                }
                CheckResult userInfo = tempResult.Data;
                if (!userInfo.succeed || userInfo.values == null)
                {
                    result.Msg = "获取订单失败" + userInfo.ToErrorMsg();
                    return result;
                }


                // A non-array values throws here and is caught, giving the generic message.
                JArray array = (JArray)userInfo.values;
                var data = array.GetValues<OrderListExtendModel>("[*]");
                int count = Convert.ToInt32(userInfo.errmsg);
                result.Data = new Tuple<List<OrderListExtendModel>, int>(data, count);
                result.IsSucc = true;
                return result;
            }
            catch (Exception ex)
            {
                AppLogger.Error(ex.Message, ex);
                result.Msg = "获取订单数据期间，程序发生错误";
                return result;
            }
        }

        public static ResultInfo<TakeOutFoodOrderInfoAPIModel> GetTakeOutFoodAPIInfoByOrderId(string token, long orderId)
        {
            ResultInfo<TakeOutFoodOrderInfoAPIModel> result = new ResultInfo<TakeOutFoodOrderInfoAPIModel>();
            try
            {
                string url = $@"api/TakeOutFood/GetQueryOrderInfoById?key={token}&orderId={orderId}";
                // Unlike the other paths in this class, this one has no leading slash.
                var tempResult = new HttpHelper().HttpGet<CheckResult>(url);
                if (!tempResult.IsSucc)
                {
                    result.Msg = tempResult.Msg;
                    return result;
                }
                CheckResult userInfo = tempResult.Data;
                // Both a false succeed flag and missing values are reported as the platform having
                // deleted the order; the server's error text is not added.
                if (!userInfo.succeed || userInfo.values == null)
                {
                    result.Msg = "外卖平台已经把该订单删除";
                    return result;
                }

                // Here values must be a single JSON object; an array throws InvalidCastException
                // and falls into the catch.
                JObject jobject = (JObject)userInfo.values;
                result.Data = jobject.ToObject<TakeOutFoodOrderInfoAPIModel>();
                result.IsSucc = true;
                return result;
            }
            catch (Exception ex)
            {
                AppLogger.Error(ex.Message, ex);
                result.Msg = "读取外卖详情信息期间，程序发生错误";
                return result;
            }
        }


        #region 扫码点餐送菜


        /// <summary>
        /// There is no try/catch in this method or in the take-out actions below, so an exception
        /// from HttpHelper reaches the caller instead of a failure message. operateType defaults to
        /// 0 and is passed through without checking.
        /// </summary>
        public static ResultInfo<bool> HandleCateringOrderDeliverGoodsByOrderId(string token, long orderId, int operateType = 0)
        {
            ResultInfo<bool> result = new ResultInfo<bool>();
            string url = $@"/api/OnlineOrder/HandleCateringOrderDeliverGoodsByOrderId?key={token}&orderId={orderId}&operateType={operateType}";
            var tempResult = new HttpHelper().HttpGet<CheckResult>(url);
            if (!tempResult.IsSucc)
            {
                result.Msg = tempResult.Msg;
                return result;
            }
            CheckResult userInfo = tempResult.Data;
            // Only the succeed flag is checked. values is ignored, and a successful result carries
            // Data as false, the default.
            if (!userInfo.succeed)
            {
                result.Msg = "操作失败" + userInfo.ToErrorMsg();
                return result;
            }

            result.IsSucc = true;
            return result;
        }

        #endregion

        #region 外卖接口API


        /// <summary>
        /// 确认订单
        /// </summary>
        /// <param name="dataType">来源平台</param>
        /// <param name="orderId">订单Id</param>
        public static ResultInfo<bool> ConfirmOrderByOrderId(string token, EnumTakeOutFoodConfig dataType, string orderId)
        {
            ResultInfo<bool> result = new ResultInfo<bool>();
            // The enum is interpolated by name, not by number, so EnumTakeOutFoodConfig.MeiTuan is
            // sent as "dataType=MeiTuan". The list query above sends its enums as int values
            // instead.
            string url = $@"/api/TakeOutFood/ConfirmOrderByOrderId?orderId={orderId}&dataType={dataType}&key={token}";
            // orderId is a string here, unlike the long ids used by the dispatch calls, and it is
            // sent unencoded.
            var tempResult = new HttpHelper().HttpGet<CheckResult>(url);
            if (!tempResult.IsSucc)
            {
                result.Msg = tempResult.Msg;
                return result;
            }
            CheckResult userInfo = tempResult.Data;
            if (!userInfo.succeed)
            {
                result.Msg = "操作失败" + userInfo.ToErrorMsg();
                return result;
            }

            result.IsSucc = true;
            return result;
        }

        /// <summary>
        ///  拒绝订单
        /// </summary>
        public static ResultInfo<bool> CancelOrderByOrderId(string token, EnumTakeOutFoodConfig dataType, string orderId, string reasonCode, string remark)
        {
            ResultInfo<bool> result = new ResultInfo<bool>();
            // reasonCode goes into the query string as it stands; the free-text remark is URL
            // encoded.
            string url = $@"/api/TakeOutFood/CancelOrderByOrderId?orderId={orderId}&reasonCode={reasonCode}&dataType={dataType}&remark={Uri.EscapeDataString(remark ?? "")}&key={token}";
            var tempResult = new HttpHelper().HttpGet<CheckResult>(url);
            if (!tempResult.IsSucc)
            {
                result.Msg = tempResult.Msg;
                return result;
            }
            CheckResult userInfo = tempResult.Data;
            if (!userInfo.succeed)
            {
                result.Msg = "操作失败" + userInfo.ToErrorMsg();
                return result;
            }

            result.IsSucc = true;
            return result;
        }

        /// <summary>
        /// The float is formatted with the current culture, so 2.5 appears as "2.5" only where the
        /// decimal separator is a dot.
        /// </summary>
        public static ResultInfo<bool> UpdateZbDispatchTipByOrderId(string token, long orderId, float tipAmount)
        {
            ResultInfo<bool> result = new ResultInfo<bool>();
            string url = $@"/api/TakeOutFood/UpdateZbDispatchTipByOrderId?orderId={orderId}&tipAmount={tipAmount}&key={token}";
            var tempResult = new HttpHelper().HttpGet<CheckResult>(url);
            if (!tempResult.IsSucc)
            {
                result.Msg = tempResult.Msg;
                return result;
            }
            CheckResult userInfo = tempResult.Data;
            if (!userInfo.succeed)
            {
                result.Msg = "操作失败" + userInfo.ToErrorMsg();
                return result;
            }

            result.IsSucc = true;
            return result;
        }

        /// <summary>
        /// 同意退款
        /// </summary>
        public static ResultInfo<bool> AgreeRefundByOrderId(string token, EnumTakeOutFoodConfig dataType, string orderId, string reason)
        {
            ResultInfo<bool> result = new ResultInfo<bool>();
            // reason is free text and is URL encoded.
            string url = $@"/api/TakeOutFood/AgreeRefundByOrderId?dataType={dataType}&orderId={orderId}&reason={Uri.EscapeDataString(reason ?? "")}&key={token}";
            var tempResult = new HttpHelper().HttpGet<CheckResult>(url);
            if (!tempResult.IsSucc)
            {
                result.Msg = tempResult.Msg;
                return result;
            }
            CheckResult userInfo = tempResult.Data;
            if (!userInfo.succeed)
            {
                result.Msg = "操作失败" + userInfo.ToErrorMsg();
                return result;
            }

            result.IsSucc = true;
            return result;
        }
        /// <summary>
        /// 拒绝退款
        /// </summary>
        public static ResultInfo<bool> RejectRefundByOrderId(string token, EnumTakeOutFoodConfig dataType, string orderId, string reason)
        {
            ResultInfo<bool> result = new ResultInfo<bool>();
            // A null reason becomes an empty string before encoding, so the parameter is always
            // present. As in AgreeRefundByOrderId, only reason is encoded.
            string url = $@"/api/TakeOutFood/RejectRefundByOrderId?dataType={dataType}&orderId={orderId}&reason={Uri.EscapeDataString(reason ?? "")}&key={token}";
            var tempResult = new HttpHelper().HttpGet<CheckResult>(url);
            if (!tempResult.IsSucc)
            {
                result.Msg = tempResult.Msg;
                return result;
            }
            CheckResult userInfo = tempResult.Data;
            if (!userInfo.succeed)
            {
                result.Msg = "操作失败" + userInfo.ToErrorMsg();
                return result;
            }

            result.IsSucc = true;
            return result;
        }

        /// <summary>
        /// 饿了么呼叫配送
        /// </summary>
        public static ResultInfo<bool> EleMeCallDelivery(string token, string orderId, int fee)
        {
            ResultInfo<bool> result = new ResultInfo<bool>();
            // The fee is an int and is sent as it stands; this call does not pass dataType, so
            // nothing in the request selects a platform.
            string url = $@"/api/TakeOutFood/EleMeCallDelivery?orderId={orderId}&fee={fee}&key={token}";
            var tempResult = new HttpHelper().HttpGet<CheckResult>(url);
            if (!tempResult.IsSucc)
            {
                result.Msg = tempResult.Msg;
                return result;
            }
            CheckResult userInfo = tempResult.Data;
            if (!userInfo.succeed)
            {
                result.Msg = "操作失败" + userInfo.ToErrorMsg();
                return result;
            }

            result.IsSucc = true;
            return result;
        }

        public static ResultInfo<bool> PrepareZbDispatchByOrderId(string token, long orderId, float shippingFee, float tipAmount)
        {
            ResultInfo<bool> result = new ResultInfo<bool>();
            // The parameters are named in the query string, so their order differs from the method
            // signature (tipAmount comes before shippingFee) without any effect. Both floats use
            // the culture-dependent formatting described above.
            string url = $@"/api/TakeOutFood/PrepareZbDispatchByOrderId?orderId={orderId}&tipAmount={tipAmount}&shippingFee={shippingFee}&key={token}";
            var tempResult = new HttpHelper().HttpGet<CheckResult>(url);
            if (!tempResult.IsSucc)
            {
                result.Msg = tempResult.Msg;
                return result;
            }
            CheckResult userInfo = tempResult.Data;
            if (!userInfo.succeed)
            {
                result.Msg = "操作失败" + userInfo.ToErrorMsg();
                return result;
            }

            result.IsSucc = true;
            return result;
        }

        public static ResultInfo<bool> DispatchShipByOrderId(string token, long orderId)
        {
            ResultInfo<bool> result = new ResultInfo<bool>();
            // Only the order id and token are sent; success just means the server set succeed.
            string url = $@"/api/TakeOutFood/DispatchShipByOrderId?orderId={orderId}&key={token}";
            var tempResult = new HttpHelper().HttpGet<CheckResult>(url);
            if (!tempResult.IsSucc)
            {
                result.Msg = tempResult.Msg;
                return result;
            }
            CheckResult userInfo = tempResult.Data;
            if (!userInfo.succeed)
            {
                result.Msg = "操作失败" + userInfo.ToErrorMsg();
                return result;
            }

            result.IsSucc = true;
            return result;
        }


        public static ResultInfo<bool> DeliveringOrderByOrderId(string token, string orderId, string courierName, string courierPhone, EnumTakeOutFoodConfig dataType = EnumTakeOutFoodConfig.MeiTuan)
        {
            ResultInfo<bool> result = new ResultInfo<bool>();
            // courierName and courierPhone are inserted as they stand, without encoding. dataType
            // is sent by enum name and defaults to MeiTuan when the caller leaves it out.
            string url = $@"/api/TakeOutFood/DeliveringOrderByOrderId?orderId={orderId}&courierName={courierName}&dataType={dataType}&courierPhone={courierPhone}&key={token}";
            var tempResult = new HttpHelper().HttpGet<CheckResult>(url);
            if (!tempResult.IsSucc)
            {
                result.Msg = tempResult.Msg;
                return result;
            }
            CheckResult userInfo = tempResult.Data;
            if (!userInfo.succeed)
            {
                result.Msg = "操作失败" + userInfo.ToErrorMsg();
                return result;
            }

            result.IsSucc = true;
            return result;
        }

        public static ResultInfo<bool> CancelDispatchByOrderId(string token, string orderId, EnumTakeOutFoodConfig dataType = EnumTakeOutFoodConfig.MeiTuan)
        {
            ResultInfo<bool> result = new ResultInfo<bool>();
            // dataType defaults to MeiTuan, so a caller working with another platform must pass it
            // explicitly.
            string url = $@"/api/TakeOutFood/CancelDispatchByOrderId?orderId={orderId}&dataType={dataType}&key={token}";
            var tempResult = new HttpHelper().HttpGet<CheckResult>(url);
            if (!tempResult.IsSucc)
            {
                result.Msg = tempResult.Msg;
                return result;
            }
            CheckResult userInfo = tempResult.Data;
            if (!userInfo.succeed)
            {
                result.Msg = "操作失败" + userInfo.ToErrorMsg();
                return result;
            }

            result.IsSucc = true;
            return result;
        }
        #endregion


        /// <summary>
        /// 根据订单ID获取 订单信息
        /// </summary>
        public static ResultInfo<order_list> GetOrderListByOrderId(string token, string orderId)
        {
            ResultInfo<order_list> result = new ResultInfo<order_list>();
            try
            {
                // This path is under /Order rather than /api, and the id is sent as order_id.
                string url = $@"/Order/GetOrderListByOrderId?key={token}&order_id={orderId}";
                var tempResult = new HttpHelper().HttpGet<CheckResult>(url);
                if (!tempResult.IsSucc)
                {
                    result.Msg = tempResult.Msg;
                    return result;
                }
                CheckResult userInfo = tempResult.Data;
                if (!userInfo.succeed || userInfo.values == null)
                {
                    result.Msg = "查询订单信息失败" + userInfo.ToErrorMsg();
                    return result;
                }

                // values must be a JSON object; an array or a shape that does not match order_list
                // throws and is caught below.
                JObject jobject = (JObject)userInfo.values;
                result.Data = jobject.ToObject<order_list>();
                result.IsSucc = true;
                return result;

            }
            catch (Exception ex)
            {
                AppLogger.Error(ex.Message, ex);
                result.Msg = "查询订单信息期间，应用程序发生错误";
                return result;
            }
        }

        #region 4.0-挂单



        /// <summary>
        /// 挂单列表
        /// </summary>
        public static ResultInfo<Tuple<int, List<without_list>>> GetWithoutList(string token, bool isAntiSettlement, int PageSize, int pageIndex, int tableId = 0, int selectType = -1)
        {
            // The tuple here is (total, rows), the reverse of the two list methods above.
            ResultInfo<Tuple<int, List<without_list>>> result = new ResultInfo<Tuple<int, List<without_list>>>();
            try
            {
                // pageIndex is sent as "page", and the bool is written as "True" or "False".
                // tableId 0 and selectType -1 are the defaults and are passed on as they stand.
                string url = $@"/Order/GetguandanTwo?key={token}&isAntiSettlement={isAntiSettlement}&tableId={tableId}&pageSize={PageSize}&page={pageIndex}&selectType={selectType}";
                var tempResult = new HttpHelper().HttpGet<CheckResult>(url);
                if (!tempResult.IsSucc)
                {
                    result.Msg = tempResult.Msg;
                    return result;
                }

                CheckResult userInfo = tempResult.Data;
                if (!userInfo.succeed || userInfo.values == null)
                {
                    result.Msg = "获取挂单列表失败" + userInfo.ToErrorMsg();
                    return result;
                }

                // The list arrives wrapped in an object whose Total and DataList are read through
                // CommonResultModel. If the payload has no DataList, the tuple carries whatever
                // ToObject leaves in that property.
                JObject jobject = (JObject)userInfo.values;
                var data = jobject.ToObject<CommonResultModel<without_list>>();
                result.Data = new Tuple<int, List<without_list>>(data.Total, data.DataList);
                result.IsSucc = true;
                return result;
            }
            catch (Exception ex)
            {
                AppLogger.Error(ex.Message, ex);
                result.Msg = "获取挂单列表期间，应用程序发生错误";
                return result;
            }
        }

        #endregion
    }
}
