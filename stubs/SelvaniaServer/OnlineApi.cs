// Stand-in for the shop's cloud server, which can't be had here: takeaway orders of the delivery platforms
// (OrderListExtendModel), orders customers place from their phones (bills with sv_order_source > 0), and the tickets of
// both that the counter polls to print.
using System.Text.Json.Nodes;

namespace SelvaniaServer;

static class OnlineApi
{
    // EnumMeiTuanStatus
    const int Submitted = 1, Received = 3, Confirmed = 4, Delivered = 6, Completed = 8, Canceled = 9, Refunded = 10;
    // EnumNotifyType
    const int RefundAsked = 1, RefundAgreed = 2, RefundRejected = 3;
    const int Returned = 2; // sv_return_status of a returned dish
    static readonly string[] Platforms = { "MeiTuan", "EleMe", "Baidu", "AliKouBei" }; // EnumTakeOutFoodConfig

    public static void Map(WebApplication app, Store store)
    {
        // One page of takeaway orders, newest first: meiTuanStatus (-1 all), seachStr (order number, name or phone),
        // beginDate / endDate (not with queryDayType UnQueryDate); values the page, errmsg the number of orders.
        app.MapGet("/api/TakeOutFood/GetTakeOutPageList", (HttpRequest request) => store.Keyed(request, s =>
        {
            int status = request.Int("meiTuanStatus", -1);
            string search = request.Str("seachStr");
            DateTime? begin = DateTime.TryParse(request.Str("beginDate"), out var b) ? b : null, end = DateTime.TryParse(request.Str("endDate"), out var e) ? e : null;
            if (request.Str("queryDayType") == "UnQueryDate") begin = end = null;
            var page = Row.Page(store.Rows("takeouts", s).Where(t => (status < 0 || (int)t["meituan_status"] == status)
                    && (string.IsNullOrEmpty(search) || new[] { "meituan_orderid_view", "recipient_name", "recipient_phone" }.Any(f => ((string)t[f] ?? "").Contains(search)))
                    && (begin == null || (DateTime)t["sv_creation_date"] >= begin) && (end == null || (DateTime)t["sv_creation_date"] <= end))
                .OrderByDescending(t => (DateTime)t["sv_creation_date"]), request.Int("pageIndex", 1), request.Int("pageSize", 20));
            return Http.Json(new JsonObject { ["succeed"] = true, ["values"] = page.Page, ["errmsg"] = page.Count.ToString() });
        }));

        // The state changes of a takeaway order; dataType is the platform's name (EnumTakeOutFoodConfig).
        Command(app, store, "ConfirmOrderByOrderId", t => (int)t["meituan_status"] is >= Submitted and <= Received ? null : "订单不能确认",
            (t, _) => t["meituan_status"] = Confirmed);
        Command(app, store, "CancelOrderByOrderId", t => (int)t["meituan_status"] is Completed or Canceled or Refunded ? "订单不能取消" : null,
            (t, q) => { t["meituan_status"] = Canceled; t["sv_remark"] = q.Str("remark"); });
        Command(app, store, "AgreeRefundByOrderId", t => (int)t["notify_type"] == RefundAsked ? null : "没有退款申请",
            (t, _) => { t["notify_type"] = RefundAgreed; t["meituan_status"] = Refunded; });
        Command(app, store, "RejectRefundByOrderId", t => (int)t["notify_type"] == RefundAsked ? null : "没有退款申请",
            (t, q) => { t["notify_type"] = RefundRejected; t["refund_description"] = q.Str("reason"); });
        Command(app, store, "DispatchShipByOrderId", t => (int)t["meituan_status"] == Confirmed ? null : "订单未确认",
            (t, _) => t["logistics_status"] = 1);
        Command(app, store, "DeliveringOrderByOrderId", t => (int)t["meituan_status"] == Confirmed ? null : "订单未确认",
            (t, _) => t["meituan_status"] = Delivered);
        Command(app, store, "PrepareZbDispatchByOrderId", t => (int)t["meituan_status"] == Confirmed && (int)t["logistics_status"] == 0 ? null : "订单不能发起配送",
            (t, q) => { t["logistics_status"] = 1; t["shipping_fee"] = Row.Dec(q.Str("shippingFee")); });

        // One takeaway order.
        app.MapGet("/api/TakeOutFood/GetQueryOrderInfoById", (HttpRequest request) => store.Keyed(request, s =>
        {
            var order = Takeout(store, s, request.Str("orderId"));
            return order == null ? Http.Fail("订单不存在") : Http.Ok(order.DeepClone());
        }));

        // Confirmed takeaway orders not printed yet; each is handed out once.
        app.MapGet("/api/TakeOutFood/GetTakeOutFoodOrderListPrint", (HttpRequest request) => store.Keyed(request, s =>
        {
            var orders = store.Rows("takeouts", s).Where(t => (int)t["meituan_status"] == Confirmed && (int)t["order_print_num"] == 0).ToList();
            orders.ForEach(t => t["order_print_num"] = 1);
            return Http.Ok(Http.Copy(orders));
        }));

        // Body CateringOnlineQueryModel: one page of the phone orders (without_list); errmsg the number of them.
        app.MapPost("/api/OnlineOrder/GetCateringOnlineOrderPageListByUserId", async (HttpRequest request) =>
        {
            var query = await Http.Body(request);
            return store.Keyed(request, s =>
            {
                int delivery = (int?)query?["DistributionStatus"] ?? -1, paid = (int?)query?["OnlinePaymentStatus"] ?? -1;
                string search = (string)query?["seachStr"];
                var page = Row.Page(AppBills(store, s).Where(o => (delivery < 0 || (int?)o["sv_delivery_status"] == delivery)
                        && (paid < 0 || (int?)o["sv_shop_payment_status"] == paid)
                        && (string.IsNullOrEmpty(search) || new[] { "wt_nober", "sv_receipt_name", "sv_receipt_phone" }.Any(f => ((string)o[f] ?? "").Contains(search)))),
                    (int?)query?["pageIndex"] ?? 1, (int?)query?["pageSize"] ?? 20);
                return Http.Json(new JsonObject { ["succeed"] = true, ["values"] = page.Page, ["errmsg"] = page.Count.ToString() });
            });
        });

        // The dishes of a phone order are served (operateType 0) or its receipt confirmed (1).
        app.MapGet("/api/OnlineOrder/HandleCateringOrderDeliverGoodsByOrderId", (HttpRequest request) => store.Keyed(request, s =>
        {
            var order = AppBills(store, s).FirstOrDefault(o => Row.Text(o["sv_without_list_id"]) == request.Str("orderId"));
            if (order == null) return Http.Fail("订单不存在");
            bool deliver = request.Int("operateType", 0) == 0;
            if ((int?)order["sv_delivery_status"] >= (deliver ? 1 : 2)) return Http.Fail(deliver ? "订单已送出" : "订单已确认收货");
            order["sv_delivery_status"] = deliver ? 1 : 2;
            order[deliver ? "sv_deliver_goods_time" : "sv_confirm_receipt_time"] = DateTime.Now;
            return Http.Ok(true);
        }));

        // A waiting phone order is taken (operateType 1, its table is then in use) or turned down (4, the bill is dropped).
        app.MapGet("/Catering/OperateCateringMobileOrder", (HttpRequest request) => store.Keyed(request, s =>
        {
            var order = AppBills(store, s).FirstOrDefault(o => Row.Text(o["sv_without_list_id"]) == request.Str("withOutOrderId"));
            int answer = request.Int("operateType", 0);
            if (order == null) return Http.Fail("订单不存在");
            if ((int?)order["sv_mobile_order_is_accept"] != 0) return Http.Fail("订单已处理");
            if (answer != 1 && answer != 4) return Http.Fail("不支持的操作");
            order["sv_mobile_order_is_accept"] = answer;
            if (answer == 4) order["sv_is_active"] = false;
            if (answer == 1 && TableApi.Table(store, s, (int?)order["sv_table_id"] ?? 0) is { } table) table["sv_table_using_state"] = TableApi.InUse;
            return Http.Ok(true);
        }));

        // Tickets of phone orders, as order_list: new orders (sign=False only looks), dishes added to orders already
        // printed and returned dishes (needprint=True takes them), and paid orders; each is handed out once.
        app.MapGet("/api/TakeOutFood/GetMobileOrderListPrintByUserId", (HttpRequest request) => store.Keyed(request, s =>
        {
            var orders = AppBills(store, s).Where(o => (int?)o["sv_order_print_status"] == 0).ToList();
            var tickets = orders.Select(o => Ticket(o, Bills.Dishes(o))).ToList();
            if (!string.Equals(request.Str("sign"), "false", StringComparison.OrdinalIgnoreCase))
                foreach (var order in orders)
                {
                    order["sv_order_print_status"] = 1;
                    foreach (var dish in order["prlist"].AsArray()) dish["sv_product_print_status"] = 1;
                }
            return Http.Ok(new JsonArray(tickets.ToArray()));
        }));
        app.MapGet("/api/TakeOutFood/GetWithOrderAddListPrint", (HttpRequest request) => store.Keyed(request, s =>
            Http.Ok(Dishes(store, s, request, o => (int?)o["sv_order_print_status"] > 0, d => (int?)d["sv_return_status"] != Returned && (int?)d["sv_product_print_status"] == 0, 1))));
        app.MapGet("/api/TakeOutFood/GetWithOrderReturnListPrint", (HttpRequest request) => store.Keyed(request, s =>
            Http.Ok(Dishes(store, s, request, o => true, d => (int?)d["sv_return_status"] == Returned && (int?)d["sv_product_print_status"] != 2, 2))));
        app.MapGet("/api/TakeOutFood/GetWithOrderPaidWaitingListPrint", (HttpRequest request) => store.Keyed(request, s =>
        {
            var orders = AppBills(store, s).Where(o => (int?)o["sv_shop_payment_status"] == 1 && (int?)o["sv_order_print_status"] < 2).ToList();
            var tickets = orders.Select(o => Ticket(o, Bills.Dishes(o))).ToList();
            orders.ForEach(o => o["sv_order_print_status"] = 2);
            return Http.Ok(new JsonArray(tickets.ToArray()));
        }));
    }

    /// <summary>
    /// GET or POST /api/TakeOutFood/{name}?orderId&amp;dataType (OrderService gets, MeiTuanOrderDAL posts): refused with
    /// the text of <paramref name="refusal"/>, else changed.
    /// </summary>
    static void Command(WebApplication app, Store store, string name, Func<JsonObject, string> refusal, Action<JsonObject, HttpRequest> change) =>
        app.MapMethods("/api/TakeOutFood/" + name, new[] { "GET", "POST" }, (HttpRequest request) => store.Keyed(request, s =>
        {
            var order = Takeout(store, s, request.Str("orderId"));
            var platform = request.Str("dataType");
            if (order == null || platform != null && !string.Equals(platform, Platforms[(int)order["sv_order_platform"]], StringComparison.OrdinalIgnoreCase))
                return Http.Fail("订单不存在");
            var refused = refusal(order);
            if (refused != null) return Http.Fail(refused);
            change(order, request);
            return Http.Ok(true);
        }));

    static JsonObject Takeout(Store store, Session s, string orderId) =>
        store.Rows("takeouts", s).FirstOrDefault(t => t["order_id"].ToString() == orderId);

    static IEnumerable<JsonObject> AppBills(Store store, Session s) => Bills.Active(store, s).Where(b => (int?)b["sv_order_source"] > 0);

    /// <summary>The dishes of phone orders that <paramref name="wanted"/> picks, one ticket an order; needprint=True marks them printed.</summary>
    static JsonArray Dishes(Store store, Session s, HttpRequest request, Func<JsonObject, bool> order, Func<JsonObject, bool> wanted, int printed)
    {
        var picked = AppBills(store, s).Where(order).Select(o => (o, Dishes: o["prlist"].AsArray().OfType<JsonObject>().Where(wanted).ToList()))
            .Where(p => p.Dishes.Count > 0).ToList();
        var tickets = picked.Select(p => Ticket(p.o, p.Dishes)).ToArray();
        if (string.Equals(request.Str("needprint"), "true", StringComparison.OrdinalIgnoreCase))
            picked.SelectMany(p => p.Dishes).ToList().ForEach(d => d["sv_product_print_status"] = printed);
        return new JsonArray(tickets);
    }

    /// <summary>A bill as the order_list ticket the client prints.</summary>
    static JsonNode Ticket(JsonObject bill, IEnumerable<JsonObject> dishes) => new JsonObject
    {
        ["order_running_id"] = bill["wt_nober"]?.DeepClone(), ["sv_without_list_id"] = bill["sv_without_list_id"]?.DeepClone(),
        ["sv_table_id"] = bill["sv_table_id"]?.DeepClone(), ["sv_catering_grade"] = bill["sv_catering_grade"]?.DeepClone(),
        ["sv_person_num"] = bill["sv_person_num"]?.DeepClone(), ["order_datetime"] = bill["wt_datetime"]?.DeepClone(),
        ["sv_remarks"] = bill["sv_remark"]?.DeepClone(), ["prlist"] = Http.Copy(dishes)
    };
}
