// Stand-in for the shop's cloud server, which can't be had here: held bills (without_list) and their dishes, order
// numbers, returns, anti-settlement, checkout (order_list) and coupons.
using System.Text.Json.Nodes;

namespace SelvaniaServer;

static class OrderApi
{
    const int AntiSettled = 3, Returned = 2; // wt_state of an anti-settled bill; sv_return_status of a returned dish
    const string StoredValue = "储值卡", ScanPay = "扫码支付";

    public static void Map(WebApplication app, Store store)
    {
        // sv_userconfig; sv_uc_serialnumberset holds the next order number (PointtoCashSetModel.nomber).
        app.MapGet("/System/GetUserPage", (HttpRequest request) => store.Keyed(request, s => Http.Ok(new JsonObject
        {
            ["user_id"] = s.UserId,
            ["sv_uc_serialnumberset"] = new JsonObject { ["auto"] = true, ["nomber"] = NextNumber(store, s), ["whether"] = true }
        })));

        // The day's running number of settled orders; plusone=true takes it.
        app.MapGet("/System/GetDailySerialNumber", (HttpRequest request) => store.Keyed(request, s =>
        {
            var today = DateTime.Today.ToString("yyyy-MM-dd");
            var serial = store.Data["dailySerial"] as JsonObject;
            if (serial == null || (string)serial["date"] != today)
                store.Data["dailySerial"] = serial = new JsonObject { ["date"] = today, ["number"] = 0 };
            int next = (int)serial["number"] + 1;
            if (string.Equals(request.Str("plusone"), "true", StringComparison.OrdinalIgnoreCase)) serial["number"] = next;
            return Http.Ok(next);
        }));

        // Body without_list: a new held bill, or (sv_without_list_id given) dishes added to one; values the bill.
        app.MapPost("/Order/Post_guadan", async (HttpRequest request) =>
        {
            var body = await Http.Body(request) as JsonObject;
            return store.Keyed(request, s =>
            {
                var dishes = body?["prlist"] as JsonArray;
                if (dishes == null || dishes.Count == 0) return Http.Fail("没有点菜");
                var bill = Bills.Find(store, s, Row.Long(body["sv_without_list_id"]));
                if (bill == null && Row.Long(body["sv_without_list_id"]) > 0) return Http.Fail("账单不存在");
                if (bill == null)
                {
                    int tableId = (int?)body["sv_table_id"] ?? 0;
                    var table = TableApi.Table(store, s, tableId);
                    if (tableId > 0 && table == null) return Http.Fail("桌台不存在");
                    bill = body.DeepClone().AsObject();
                    bill["prlist"] = new JsonArray();
                    bill["sv_without_list_id"] = Store.NextId(store.Table("bills"), "sv_without_list_id");
                    var number = (string)body["wt_nober"];
                    if (string.IsNullOrEmpty(number) || Numbers(store, s).Contains(number)) bill["wt_nober"] = NextNumber(store, s);
                    bill["user_id"] = s.UserId;
                    bill["wt_state"] = 0;
                    bill["wt_datetime"] = DateTime.Now;
                    bill["sv_is_active"] = true;
                    store.Table("bills").Add(bill);
                    if (table != null) table["sv_table_using_state"] = TableApi.InUse;
                }
                else // the counter sends its whole cart: the dishes already on the bill stay as they are
                    dishes = new JsonArray(dishes.Where(d => Row.Long(d?["sv_without_product_id"]) == 0).Select(d => d.DeepClone()).ToArray());
                Bills.AddDishes(store, bill, dishes);
                return Http.Json(new JsonObject { ["succeed"] = true, ["values"] = bill.DeepClone(), ["Result"] = bill["sv_without_list_id"].DeepClone() });
            });
        });

        // Held bills (isAntiSettlement=False) or anti-settled ones (True), of one table when tableId > 0: values
        // {Total: number of pages, DataList}.
        app.MapGet("/Order/GetguandanTwo", (HttpRequest request) => store.Keyed(request, s =>
        {
            bool anti = string.Equals(request.Str("isAntiSettlement"), "true", StringComparison.OrdinalIgnoreCase);
            int tableId = request.Int("tableId", 0);
            var page = Row.Page(Bills.Active(store, s).Where(b => ((int?)b["wt_state"] == AntiSettled) == anti
                && (tableId <= 0 || (int?)b["sv_table_id"] == tableId)), request.Int("page", 1), request.Int("pageSize", 20));
            return Http.Ok(new JsonObject { ["Total"] = page.Pages, ["DataList"] = page.Page });
        }));

        // Anti-settlement. Body without_list naming a settled order (sv_order_list_id): the order is reversed (stored
        // value given back) and its dishes become an anti-settled bill, whose id is values. Naming an anti-settled bill
        // (sv_without_list_id): its dishes are replaced by the ones sent.
        app.MapPost("/Order/AntiSettlement", async (HttpRequest request) =>
        {
            var body = await Http.Body(request) as JsonObject;
            return store.Keyed(request, s =>
            {
                var bill = Bills.Find(store, s, Row.Long(body?["sv_without_list_id"]));
                if (bill != null)
                {
                    if ((int?)bill["wt_state"] != AntiSettled) return Http.Fail("该账单不是反结账单");
                    if (body["prlist"] is not JsonArray { Count: > 0 } dishes) return Http.Fail("没有点菜");
                    bill["prlist"] = new JsonArray();
                    Bills.AddDishes(store, bill, dishes);
                    return Http.Ok(bill["sv_without_list_id"].DeepClone());
                }
                var order = store.Rows("orders", s).FirstOrDefault(o => (string)o["order_id"] == (string)body?["sv_order_list_id"]);
                if (order == null) return Http.Fail("订单不存在");
                if (!Row.Bool(order["sv_is_active"])) return Http.Fail("该订单已反结账");
                order["sv_is_active"] = false;
                foreach (var (member, amount) in StoredValuePaid(store, s, order) ?? new()) member["sv_mw_availableamount"] = Row.Dec(member["sv_mw_availableamount"]) + amount;
                bill = new JsonObject
                {
                    ["sv_without_list_id"] = Store.NextId(store.Table("bills"), "sv_without_list_id"),
                    ["wt_nober"] = order["order_running_id"]?.DeepClone(), ["sv_order_list_id"] = order["order_id"].DeepClone(),
                    ["user_id"] = s.UserId, ["sv_table_id"] = order["sv_table_id"]?.DeepClone(),
                    ["sv_catering_grade"] = order["sv_catering_grade"]?.DeepClone(), ["sv_person_num"] = order["sv_person_num"]?.DeepClone(),
                    ["member_id"] = order["user_cardno"]?.DeepClone(), ["wt_state"] = AntiSettled, ["wt_datetime"] = DateTime.Now,
                    ["sv_is_active"] = true, ["prlist"] = new JsonArray()
                };
                store.Table("bills").Add(bill);
                Bills.AddDishes(store, bill, order["prlist"].AsArray());
                return Http.Ok(bill["sv_without_list_id"].DeepClone());
            });
        });

        // Dish returns. Catering: returning part of a dish splits it into a returned row (its id in Result), returning
        // all marks it; cancelling a return works the other way. Retail: the count is lowered.
        app.MapGet("/Catering/SubtractWithOrderFoodNumberWithCatering", (HttpRequest request) => store.Keyed(request, s =>
            Split(store, s, request, fromState: 0, toState: Returned)));
        app.MapGet("/Catering/CancelSubtractWithOrderFoodNumberWithCatering", (HttpRequest request) => store.Keyed(request, s =>
            Split(store, s, request, fromState: Returned, toState: 0)));
        app.MapGet("/Catering/SubtractWithOrderFoodNumber", (HttpRequest request) => store.Keyed(request, s =>
        {
            var (bill, dish) = Bills.Dish(store, s, Row.Long(request.Str("orderProductId")));
            var num = Row.Dec(request.Str("num"));
            if (dish == null) return Http.Fail("菜品不存在");
            if (num <= 0 || num > Row.Dec(dish["product_num"])) return Http.Fail("退货数量有误");
            SetCount(dish, Row.Dec(dish["product_num"]) - num);
            if (Row.Dec(dish["product_num"]) == 0) bill["prlist"].AsArray().Remove(dish);
            return Http.Ok(true);
        }));

        // Whole-bill return: every dish of the bill is returned (catering), or the bill is dropped (retail).
        app.MapGet("/Catering/CancelWithOrderWithTableWithCatering", (HttpRequest request) => store.Keyed(request, s =>
        {
            var bill = Bills.Find(store, s, Row.Long(request.Str("sv_without_list_id")));
            if (bill == null) return Http.Fail("账单不存在");
            if (Bills.Dishes(bill).Any(d => Row.Bool(d["sv_is_cross_food"]))) return Http.Fail("部分菜品已经划菜，不可以整单退菜");
            foreach (var dish in Bills.Dishes(bill)) dish["sv_return_status"] = Returned;
            return Http.Ok(true);
        }));
        app.MapGet("/Catering/CancelWithOrderWithTable", (HttpRequest request) => store.Keyed(request, s =>
            Drop(store, s, Row.Long(request.Str("sv_without_list_id")))));
        app.MapGet("/Order/DeleteWithOrderList", (HttpRequest request) => store.Keyed(request, s =>
            Drop(store, s, Row.Long(request.Str("withListId")))));

        // A stored dish's count: operateType 0 lowers it by num, 1 raises it; it can't fall below one.
        app.MapGet("/Catering/OperateWithOrderFoodNumber", (HttpRequest request) => store.Keyed(request, s =>
        {
            var (_, dish) = Bills.Dish(store, s, Row.Long(request.Str("orderProductId")));
            int num = request.Int("num", 0);
            if (dish == null) return Http.Fail("菜品不存在");
            var count = Row.Dec(dish["product_num"]) + (request.Int("operateType", 0) == 1 ? num : -num);
            if (num <= 0 || count < 1) return Http.Fail("数量有误");
            SetCount(dish, count);
            return Http.Ok(count);
        }));

        app.MapPost("/Order/Post_settle", async (HttpRequest request) =>
        {
            var body = await Http.Body(request) as JsonObject;
            return store.Keyed(request, s => Settle(store, s, body));
        });

        // Scan payment (authcode is the customer's payment code) and the online wallets.
        app.MapPost("/api/PayMent/Post_settle", async (HttpRequest request) =>
        {
            var body = await Http.Body(request) as JsonObject;
            return store.Keyed(request, s =>
                ((string)body?["order_payment"] == ScanPay || (string)body?["order_payment2"] == ScanPay) && string.IsNullOrEmpty((string)body["authcode"])
                    ? Http.Fail("付款码不能为空")
                    : Settle(store, s, body));
        });

        // One settled order (order_list with its dishes).
        app.MapGet("/Order/GetOrderListByOrderId", (HttpRequest request) => store.Keyed(request, s =>
        {
            var order = store.Rows("orders", s).FirstOrDefault(o => (string)o["order_id"] == request.Str("order_id"));
            return order == null ? Http.Fail("订单不存在") : Http.Ok(order.DeepClone());
        }));

        // Coupons not yet used, by their code.
        app.MapGet("/Order/GetCouponListByMemberIdOrCouponCode", (HttpRequest request) => store.Keyed(request, s =>
            Http.Ok(Http.Copy(store.Rows("coupons", s).Where(c => (string)c["sv_coupon_code"] == request.Str("couponCode") && (int)c["sv_coupon_state"] == 0)))));
    }

    /// <summary>
    /// Stores the order: it takes the stored value it is paid with from the member (refused when short), uses its
    /// coupon, closes its bill (an anti-settled one replaces the order it came from) and frees its table, or leaves it
    /// to be cleared when NotClearTable. values the order_id, Result the order number.
    /// </summary>
    static IResult Settle(Store store, Session s, JsonObject body)
    {
        if (body?["prlist"] is not JsonArray { Count: > 0 }) return Http.Fail("没有商品");
        var order = body.DeepClone().AsObject();
        var paid = StoredValuePaid(store, s, order);
        if (paid == null) return Http.Fail("会员不存在");
        if (paid.Any(p => Row.Dec(p.Member["sv_mw_availableamount"]) < p.Amount)) return Http.Fail("储值卡余额不足");
        int couponId = (int?)body["sv_record_id"] ?? 0;
        var coupon = store.Rows("coupons", s).FirstOrDefault(c => (int)c["sv_record_id"] == couponId);
        if (couponId > 0 && (coupon == null || (int)coupon["sv_coupon_state"] != 0)) return Http.Fail("优惠券不存在或已使用");
        var bill = Bills.Find(store, s, Row.Long(body["sv_without_list_id"]));
        if (bill == null && Row.Long(body["sv_without_list_id"]) > 0) return Http.Fail("账单不存在");

        foreach (var (member, amount) in paid) member["sv_mw_availableamount"] = Row.Dec(member["sv_mw_availableamount"]) - amount;
        if (coupon != null) coupon["sv_coupon_state"] = 1;
        order["order_id"] = Store.NextId(store.Table("orders"), "order_id").ToString();
        var number = (string)body["order_running_id"];
        order["order_running_id"] = bill?["wt_nober"]?.DeepClone() ?? (string.IsNullOrEmpty(number) || Numbers(store, s).Contains(number) ? NextNumber(store, s) : number);
        order["user_id"] = s.UserId;
        order["order_datetime"] = DateTime.Now;
        order["sv_is_active"] = true;
        store.Table("orders").Add(order);
        if (bill != null) store.Table("bills").Remove(bill);
        var table = TableApi.Table(store, s, (int?)body["sv_table_id"] ?? 0);
        if (table != null && !Bills.OnTable(store, s, (int)table["sv_table_id"]).Any())
        {
            TableApi.FreeTable(table);
            if (Row.Bool(body["NotClearTable"])) table["sv_table_using_state"] = TableApi.NotCleared;
        }
        return Http.Json(new JsonObject { ["succeed"] = true, ["values"] = order["order_id"].DeepClone(), ["Result"] = order["order_running_id"].DeepClone() });
    }

    /// <summary>The stored value (储值卡) an order is paid with, by member (user_cardno); null when the member is unknown.</summary>
    static List<(JsonObject Member, decimal Amount)> StoredValuePaid(Store store, Session s, JsonObject order)
    {
        var amount = (string)order["order_payment"] == StoredValue ? Row.Dec(order["order_money"]) : 0;
        amount += (string)order["order_payment2"] == StoredValue ? Row.Dec(order["order_money2"]) : 0;
        if (amount == 0) return new List<(JsonObject, decimal)>();
        var member = store.Rows("members", s).FirstOrDefault(m => (string)m["member_id"] == Row.Text(order["user_cardno"]) && !Row.Bool(m["sv_isdelete"]));
        return member == null ? null : new List<(JsonObject, decimal)> { (member, amount) };
    }

    static IResult Split(Store store, Session s, HttpRequest request, int fromState, int toState)
    {
        var (bill, dish) = Bills.Dish(store, s, Row.Long(request.Str("orderProductId")));
        var num = Row.Dec(request.Str("num"));
        if (dish == null) return Http.Fail("菜品不存在");
        if (((int?)dish["sv_return_status"] ?? 0) != fromState) return Http.Fail(toState == Returned ? "该菜品已退" : "该菜品未退");
        var count = Row.Dec(dish["product_num"]);
        if (num <= 0 || num > count) return Http.Fail("数量有误");
        if (num == count)
        {
            dish["sv_return_status"] = toState;
            return Http.Json(new JsonObject { ["succeed"] = true, ["Result"] = dish["sv_without_product_id"].DeepClone() });
        }
        SetCount(dish, count - num);
        var part = dish.DeepClone().AsObject();
        part["sv_return_status"] = toState;
        SetCount(part, num);
        Bills.AddDishes(store, bill, new JsonArray(part));
        return Http.Json(new JsonObject { ["succeed"] = true, ["Result"] = bill["prlist"].AsArray().Last()["sv_without_product_id"].DeepClone() });
    }

    static void SetCount(JsonNode dish, decimal count)
    {
        dish["product_num"] = count;
        dish["product_total"] = Row.Dec(dish["product_unitprice"]) * count;
    }

    /// <summary>Drops a held bill; its table is freed when no bill is left on it.</summary>
    static IResult Drop(Store store, Session s, long id)
    {
        var bill = Bills.Find(store, s, id);
        if (bill == null) return Http.Fail("账单不存在");
        store.Table("bills").Remove(bill);
        var table = TableApi.Table(store, s, (int?)bill["sv_table_id"] ?? 0);
        if (table != null && !Bills.OnTable(store, s, (int)table["sv_table_id"]).Any()) TableApi.FreeTable(table);
        return Http.Ok(true);
    }

    /// <summary>The order numbers in use: the bills' and the orders'.</summary>
    static HashSet<string> Numbers(Store store, Session s) =>
        Bills.Active(store, s).Select(b => (string)b["wt_nober"]).Concat(store.Rows("orders", s).Select(o => (string)o["order_running_id"])).ToHashSet();

    /// <summary>The next order number: today's date and a four-digit running number.</summary>
    internal static string NextNumber(Store store, Session s)
    {
        var prefix = DateTime.Today.ToString("yyyyMMdd");
        var last = Numbers(store, s).Where(n => n != null && n.Length == prefix.Length + 4 && n.StartsWith(prefix))
            .Select(n => int.Parse(n[prefix.Length..])).DefaultIfEmpty(0).Max();
        return prefix + (last + 1).ToString("D4");
    }
}

/// <summary>The shop's held bills (without_list) and their dishes (prlist).</summary>
static class Bills
{
    public static IEnumerable<JsonObject> Active(Store store, Session s) => store.Rows("bills", s).Where(b => Row.Bool(b["sv_is_active"]));

    public static JsonObject Find(Store store, Session s, long id) =>
        id <= 0 ? null : Active(store, s).FirstOrDefault(b => Row.Long(b["sv_without_list_id"]) == id);

    public static IEnumerable<JsonObject> OnTable(Store store, Session s, int tableId) =>
        Active(store, s).Where(b => tableId > 0 && (int?)b["sv_table_id"] == tableId && (int?)b["wt_state"] != 3);

    /// <summary>The dishes not returned.</summary>
    public static IEnumerable<JsonObject> Dishes(JsonObject bill) =>
        bill["prlist"].AsArray().OfType<JsonObject>().Where(d => ((int?)d["sv_return_status"] ?? 0) == 0);

    public static decimal Total(JsonObject bill) => Dishes(bill).Where(d => !Row.Bool(d["sv_product_is_give"])).Sum(d => Row.Dec(d["product_total"]));

    public static (JsonObject Bill, JsonObject Dish) Dish(Store store, Session s, long id) =>
        Active(store, s).SelectMany(b => b["prlist"].AsArray().OfType<JsonObject>().Select(d => (b, d)))
            .FirstOrDefault(p => id > 0 && Row.Long(p.d["sv_without_product_id"]) == id);

    /// <summary>
    /// Adds copies of the dishes to the bill, each with a new sv_without_product_id; a weighed dish keeps its weight in
    /// sv_p_weight, which the counter reads back as the quantity.
    /// </summary>
    public static void AddDishes(Store store, JsonObject bill, JsonArray dishes)
    {
        int next = Store.NextId(store.Table("bills").SelectMany(b => b["prlist"].AsArray()), "sv_without_product_id");
        foreach (var dish in dishes.OfType<JsonObject>().Select(d => d.DeepClone().AsObject()).ToList())
        {
            dish["sv_without_product_id"] = next++;
            dish["sv_without_list_id"] = bill["sv_without_list_id"].DeepClone();
            dish["wt_nober"] = bill["wt_nober"]?.DeepClone();
            if ((int?)dish["sv_pricing_method"] == 1) dish["sv_p_weight"] = dish["product_num"]?.DeepClone();
            bill["prlist"].AsArray().Add(dish);
        }
    }
}
