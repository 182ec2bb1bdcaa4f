// Stand-in for the shop's cloud server, which can't be had here: the shift summary, sales and product reports (computed
// from the stored orders and top-ups), the shift handover and report export.
using System.Text.Json.Nodes;

namespace SelvaniaServer;

static class ReportApi
{
    // Payment name -> letter of the summary's fields: x{..}receivable for members, sx{..}receivable for walk-in guests.
    static readonly Dictionary<string, string> Payments = new()
    {
        ["现金"] = "x", ["微信"] = "w", ["支付宝"] = "z", ["微信记账"] = "wjz", ["支付宝记账"] = "zjz", ["美团"] = "m", ["口碑"] = "k", ["闪惠"] = "s"
    };

    // Top-up payment name -> the summary's fields of its amount and its number of top-ups.
    static readonly Dictionary<string, (string Money, string Count)> TopUps = new()
    {
        ["现金"] = ("xmoney", "qxmoney"), ["微信"] = ("wmoney", "qwxmoney"), ["支付宝"] = ("zmoney", "qzmoney"),
        ["微信记账"] = ("wxjzmoney", "qwxjzmoney"), ["支付宝记账"] = ("zjzmoney", "qzjzmoney"), ["银行卡"] = ("ymoney", "qymoney")
    };

    public static void Map(WebApplication app, Store store)
    {
        // The shift summary (inteligemetemyzd) of operator `operation` between date and date2, its orders and the members'
        // top-ups it took; values is its JSON text.
        app.MapGet("/intelligent/mrdzd", (HttpRequest request) => store.Keyed(request, s =>
        {
            string operation = request.Str("operation");
            var orders = Orders(store, s, request.Int("day", 1), request.Str("date"), request.Str("date2"), operation).ToList();
            var summary = new JsonObject
            {
                ["GeneralIncome"] = orders.Sum(o => Row.Dec(o["order_receivable"])), ["OrderNumber"] = orders.Count,
                ["sv_coupon_amount"] = orders.Sum(o => Row.Dec(o["sv_coupon_amount"])), ["free_amount"] = orders.Sum(o => Row.Dec(o["free_change"])),
                ["startTime"] = request.Str("date"), ["endTime"] = request.Str("date2")
            };
            var custom = new Dictionary<string, Dictionary<string, decimal>>
            {
                ["FreeSalesCustormPayment"] = new(), ["MemberSalesCustormPayment"] = new(), ["TopUpCustormPayment"] = new(), ["ChargeCustormPayment"] = new()
            };
            foreach (var order in orders)
            {
                bool member = !string.IsNullOrEmpty((string)order["user_cardno"]) && (string)order["user_cardno"] != "0";
                foreach (var (payment, money) in new[] { ("order_payment", "order_money"), ("order_payment2", "order_money2") })
                {
                    string name = (string)order[payment];
                    var amount = Row.Dec(order[money]);
                    if (string.IsNullOrEmpty(name) || amount == 0) continue;
                    string field = name == "储值卡" ? "creceivable" : name == "赊账" ? "sszreceivable"
                        : Payments.TryGetValue(name, out var letter) ? (member ? "" : "s") + letter + "receivable" : null;
                    if (field != null) summary[field] = Row.Dec(summary[field]) + amount;
                    else
                    {
                        var list = custom[member ? "MemberSalesCustormPayment" : "FreeSalesCustormPayment"];
                        list[name] = list.GetValueOrDefault(name) + amount;
                    }
                }
            }
            var (from, to) = Period(request.Int("day", 1), request.Str("date"), request.Str("date2"));
            foreach (var topUp in store.Rows("recharges", s).Where(r => (DateTime)r["sv_mrr_date"] >= from && (DateTime)r["sv_mrr_date"] <= to
                && (string.IsNullOrEmpty(operation) || (string)r["sv_mrr_operator"] == operation)))
            {
                string name = (string)topUp["sv_mrr_payment"];
                var money = Row.Dec(topUp["sv_mrr_money"]);
                summary["presenter_amount"] = Row.Dec(summary["presenter_amount"]) + Row.Dec(topUp["sv_mrr_present"]);
                if (TopUps.TryGetValue(name, out var fields))
                {
                    summary[fields.Money] = Row.Dec(summary[fields.Money]) + money;
                    summary[fields.Count] = Row.Dec(summary[fields.Count]) + 1;
                }
                else
                {
                    custom["TopUpCustormPayment"][name] = custom["TopUpCustormPayment"].GetValueOrDefault(name) + money;
                    custom["ChargeCustormPayment"][name] = custom["ChargeCustormPayment"].GetValueOrDefault(name) + 1;
                }
            }
            foreach (var (field, list) in custom)
                summary[field] = new JsonArray(list.Select(p => (JsonNode)new JsonObject { ["Payment"] = p.Key, ["Amount"] = p.Value }).ToArray());
            return Http.Ok(summary.ToJsonString());
        }));

        // Products sold (ProductAnalysisModel) by seller between beginDate and endDate, best sellers first, with their
        // category; one page of pagesize rows (0: all).
        app.MapGet("/intelligent/GetIntelligentSalesList", (HttpRequest request) => store.Keyed(request, s =>
        {
            var orders = Orders(store, s, request.Int("type", 1), request.Str("beginDate"), request.Str("endDate"), request.Str("seller")).ToList();
            var category = store.Rows("products", s).ToDictionary(p => (int)p["product_id"], p => (int)p["productcategory_id"]);
            var products = Dishes(orders).GroupBy(d => (string)d["product_name"])
                .Select(g => new JsonObject
                {
                    ["sv_mr_name"] = g.Key, ["productcategory_id"] = category.GetValueOrDefault((int?)g.First()["product_id"] ?? 0),
                    ["count"] = g.Sum(d => Row.Dec(d["product_num"])), ["order_receivable"] = g.Sum(d => Row.Dec(d["product_total"]))
                })
                .OrderByDescending(p => (decimal)p["count"]).ToList();
            int index = request.Int("page", 1), size = request.Int("pagesize", 0);
            var page = Row.Page(products, index, size > 0 ? size : products.Count);
            return Http.Ok(new JsonObject
            {
                ["ProList"] = page.Page,
                ["Orderciunt"] = orders.Count, ["order_receivable"] = orders.Sum(o => Row.Dec(o["order_receivable"])),
                ["Page"] = index, ["PageSize"] = size, ["TotalPage"] = page.Pages
            });
        }));

        // One page of orders (IntelligentSalesModel); liushui is the order number, memberId the member, seachMemberStr
        // part of the member's name or of the order number, and isAntiSettlement=True keeps the orders settled again
        // after an anti-settlement.
        app.MapGet("/Intelligent/GetIntelligentSalesLists", (HttpRequest request) => store.Keyed(request, s =>
        {
            bool anti = string.Equals(request.Str("isAntiSettlement"), "true", StringComparison.OrdinalIgnoreCase);
            string number = request.Str("liushui"), member = request.Str("memberId"), text = request.Str("seachMemberStr");
            var orders = Orders(store, s, request.Int("type", 1), request.Str("date"), request.Str("date2"), request.Str("seller"))
                .Where(o => (!anti || Row.Bool(o["IsAntiSettlement"])) && (string.IsNullOrEmpty(number) || (string)o["order_running_id"] == number)
                    && (string.IsNullOrEmpty(member) || (string)o["user_cardno"] == member)
                    && (string.IsNullOrEmpty(text) || new[] { "sv_mr_name", "order_running_id" }.Any(f => (Row.Text(o[f]) ?? "").Contains(text)))).ToList();
            int index = request.Int("page", 1);
            var page = Row.Page(orders.OrderByDescending(o => (DateTime)o["order_datetime"]).Select(SalesRow), index, request.Int("pagesize", 10));
            return Http.Ok(new JsonObject
            {
                ["PageCount"] = page.Pages, ["PageIndex"] = index, ["RowCount"] = page.Count,
                ["ProductCount"] = Dishes(orders).Sum(d => Row.Dec(d["product_num"])), ["TotalAmount"] = orders.Sum(o => Row.Dec(o["order_receivable"])),
                ["OrderList"] = page.Page
            });
        }));

        // Sales by first-level category (ProductCategoryAnalysisModel); categoryids narrows them, operateId is the seller.
        app.MapGet("/intelligent/GetProductCategoryAnalysis", (HttpRequest request) => store.Keyed(request, s =>
        {
            var wanted = (request.Str("categoryids") ?? "").Split(',', StringSplitOptions.RemoveEmptyEntries).ToHashSet();
            var category = store.Rows("products", s).ToDictionary(p => (int)p["product_id"], p => (int)p["productcategory_id"]);
            var dishes = Dishes(Orders(store, s, request.Int("type", 1), request.Str("date_start"), request.Str("date_end"), request.Str("operateId")).ToList()).ToList();
            var total = dishes.Sum(d => Row.Dec(d["product_total"]));
            var rows = store.Rows("categories", s).Where(c => wanted.Count == 0 || wanted.Contains(c["productcategory_id"].ToString())).Select(c =>
            {
                var sold = dishes.Where(d => category.GetValueOrDefault((int?)d["product_id"] ?? 0) == (int)c["productcategory_id"]).ToList();
                var amount = sold.Sum(d => Row.Dec(d["product_total"]));
                return (JsonNode)new JsonObject
                {
                    ["productcategory_id"] = c["productcategory_id"].DeepClone(), ["sv_pc_name"] = c["sv_pc_name"].DeepClone(),
                    ["category_num"] = sold.Sum(d => Row.Dec(d["product_num"])), ["category_total"] = amount, ["total_amount"] = amount,
                    ["percent"] = total == 0 ? 0 : Math.Round(amount * 100 / total, 2)
                };
            });
            return Http.Ok(new JsonArray(rows.ToArray()));
        }));

        // The handover of order_operator's shift (startDate to endDate) is recorded.
        app.MapGet("/System/SuccessionAndExit", (HttpRequest request) => store.Keyed(request, s =>
        {
            if (!DateTime.TryParse(request.Str("startDate"), out var begin) || !DateTime.TryParse(request.Str("endDate"), out var end) || end < begin)
                return Http.Fail("交班时间有误");
            store.Table("handovers").Add(new JsonObject
            {
                ["user_id"] = s.UserId, ["order_operator"] = request.Str("order_operator"), ["startDate"] = begin, ["endDate"] = end,
                ["orders"] = Orders(store, s, 4, request.Str("startDate"), request.Str("endDate"), request.Str("order_operator")).Count()
            });
            return Http.Ok(true);
        }));

        // Export: the rows posted become a file (tab-separated, a header of the field names) served under the path in
        // values (the client prefixes http:// and downloads it).
        app.MapPost("/api/intelligent/{report}ExportExecl", async (string report, HttpRequest request) =>
        {
            var rows = (await Http.Body(request) as JsonArray)?.OfType<JsonObject>().ToList();
            if (rows == null || rows.Count == 0) return Http.Fail("数据不能为空");
            var fields = rows[0].Select(f => f.Key).ToList();
            var text = string.Join("\r\n", new[] { string.Join("\t", fields) }.Concat(rows.Select(r => string.Join("\t", fields.Select(f => Row.Text(r[f]))))));
            var path = "/export/" + report + DateTime.Now.ToString("yyyyMMddHHmmssfff") + ".xls";
            lock (store.Gate) (store.Data["exports"] ??= new JsonObject())[path] = text;
            return Http.Ok(request.Host + path);
        });
        app.MapGet("/export/{name}", (string name) =>
        {
            lock (store.Gate)
                return store.Data["exports"]?["/export/" + name] is JsonNode text
                    ? Results.Text((string)text, "application/vnd.ms-excel", System.Text.Encoding.UTF8)
                    : Results.NotFound();
        });

        // The shops (sv_usershop) of user ids joined with "','"; here only the shop itself.
        app.MapGet("/api/User/getGetMoveUserShoplist", (HttpRequest request) => store.Keyed(request, s =>
        {
            var ids = (request.Str("userid") ?? "").Split("','");
            return Http.Ok(new JsonArray(ids.Contains(s.UserId)
                ? new JsonNode[] { new JsonObject { ["user_id"] = s.UserId, ["sv_us_name"] = store.UserInfo["sv_us_name"].DeepClone() } }
                : Array.Empty<JsonNode>()));
        }));
    }

    /// <summary>
    /// The shop's orders (not reversed) of a period: begin to end when both are dates, else by type (1 today,
    /// 2 yesterday, 3 this week, 5 this month, 6 last month, 7 this year, 8 last year; -1 yesterday); and of one
    /// operator when given.
    /// </summary>
    static IEnumerable<JsonObject> Orders(Store store, Session s, int type, string begin, string end, string operatorId)
    {
        var (from, to) = Period(type, begin, end);
        return store.Rows("orders", s).Where(o => Row.Bool(o["sv_is_active"]) && (DateTime)o["order_datetime"] >= from && (DateTime)o["order_datetime"] <= to
            && (string.IsNullOrEmpty(operatorId) || (string)o["order_operator"] == operatorId));
    }

    /// <summary>A report's period: begin to end when both are dates, else by type (see Orders).</summary>
    static (DateTime From, DateTime To) Period(int type, string begin, string end)
    {
        var today = DateTime.Today;
        var monday = today.AddDays(-(((int)today.DayOfWeek + 6) % 7));
        return DateTime.TryParse(begin, out var b) && DateTime.TryParse(end, out var e) ? (b, e) : type switch
        {
            2 or -1 => (today.AddDays(-1), today.AddTicks(-1)),
            3 => (monday, monday.AddDays(7).AddTicks(-1)),
            5 => (today.AddDays(1 - today.Day), today.AddDays(1 - today.Day).AddMonths(1).AddTicks(-1)),
            6 => (today.AddDays(1 - today.Day).AddMonths(-1), today.AddDays(1 - today.Day).AddTicks(-1)),
            7 => (new DateTime(today.Year, 1, 1), new DateTime(today.Year + 1, 1, 1).AddTicks(-1)),
            8 => (new DateTime(today.Year - 1, 1, 1), new DateTime(today.Year, 1, 1).AddTicks(-1)),
            _ => (today, today.AddDays(1).AddTicks(-1))
        };
    }

    static readonly string[] OrderFields =
    {
        "order_id", "order_running_id", "everyday_serialnumber", "user_id", "order_datetime", "order_receivable", "order_payment", "order_money",
        "order_payment2", "order_money2", "order_change", "order_integral", "user_cardno", "order_operator", "order_discount", "sv_remarks",
        "sv_mr_name", "sv_catering_grade", "sv_person_num", "sv_coupon_amount", "sv_order_total_money", "sv_member_discount"
    };
    static readonly string[] DishFields = { "product_id", "product_name", "product_num", "product_price", "product_unitprice", "product_total", "product_discount", "sv_product_type", "sv_product_is_give" };

    /// <summary>An order as a row of the sales report (OrderModel with its dishes).</summary>
    static JsonNode SalesRow(JsonObject order)
    {
        JsonObject Pick(JsonObject row, string[] fields) => new(fields.Where(row.ContainsKey).Select(f => KeyValuePair.Create(f, row[f]?.DeepClone())));
        var sale = Pick(order, OrderFields);
        sale["prlist"] = new JsonArray(Dishes(new[] { order }).Select(d => (JsonNode)Pick(d, DishFields)).ToArray());
        return sale;
    }

    /// <summary>The dishes sold: not returned.</summary>
    static IEnumerable<JsonObject> Dishes(IEnumerable<JsonObject> orders) =>
        orders.SelectMany(o => o["prlist"].AsArray().OfType<JsonObject>()).Where(d => ((int?)d["sv_return_status"] ?? 0) == 0);
}
