// Stand-in for the shop's cloud server, which can't be had here: regions and tables, opening, clearing, changing and
// merging tables, and the field updates the counter sends for tables, bills and their dishes.
using System.Globalization;
using System.Text.Json.Nodes;

namespace SelvaniaServer;

static class TableApi
{
    // EnumTableUsingState
    public const int Free = 0, Occupied = 1, InUse = 2, NotCleared = 3;
    // EnumOperateCateringTable
    const int Open = 0, Clear = 1, Change = 3;

    /// <summary>A table shared by several bills (拼桌, as a merge leaves it) takes another bill.</summary>
    static bool Shared(Store store, Session s, JsonObject table) => Bills.OnTable(store, s, (int)table["sv_table_id"]).Count() > 1;

    public static void Map(WebApplication app, Store store)
    {
        // CashierRegionTableInfoModel: the regions, the tables with their bills' totals and the time of their first bill
        // (sv_table_begindate, the dining time a busy table shows), and the count by state.
        app.MapGet("/Catering/GetCashierRegionTableInfo", (HttpRequest request) => store.Keyed(request, s =>
        {
            var tables = store.Rows("tables", s).Where(t => (bool)t["sv_enabled"]).OrderBy(t => (int)t["sv_table_sort"])
                .Select(t => Row.Copy(t, ("without_list_count", Waiting(store, s, t)), ("total_money", Bills.OnTable(store, s, (int)t["sv_table_id"])
                    .Sum(b => Bills.Total(b))), ("sv_table_begindate", Bills.OnTable(store, s, (int)t["sv_table_id"])
                    .Select(b => b["wt_datetime"]?.DeepClone()).FirstOrDefault() ?? JsonValue.Create(default(DateTime))),
                    ("sv_table_is_together", Shared(store, s, t)))).ToList();
            var regions = store.Rows("regions", s).Select(r => Row.Copy(r, ("without_list_count",
                tables.Where(t => (int)t["sv_region_id"] == (int)r["sv_region_id"]).Sum(t => (int)t["without_list_count"]))));
            int Count(int state) => tables.Count(t => (int)t["sv_table_using_state"] == state);
            return Http.Ok(new JsonObject
            {
                ["CateringRegionList"] = new JsonArray(regions.ToArray<JsonNode>()),
                ["CateringTablePageList"] = new JsonArray(tables.ToArray<JsonNode>()),
                ["CateringTableCount"] = new JsonObject
                {
                    ["FreeStateCount"] = Count(Free), ["WaitForStateCount"] = Count(Occupied), ["InUseStateCount"] = Count(InUse),
                    ["CateringTableAllCount"] = tables.Count
                },
                ["CateringTableTotal"] = tables.Count
            });
        }));

        // The open bills of a table (shared tables hold several).
        app.MapGet("/Catering/GetWithoutListByTableId", (HttpRequest request) => store.Keyed(request, s =>
            Http.Ok(Http.Copy(Bills.OnTable(store, s, request.Int("tableId", 0))))));

        // One bill of a table: the one named by withoutListId (unless queryType 2), else the table's first.
        app.MapGet("/Order/GetGuandanmModelByTableId", (HttpRequest request) => store.Keyed(request, s =>
        {
            long id = request.Int("withoutListId", 0);
            var bills = Bills.OnTable(store, s, request.Int("tableId", 0)).ToList();
            var bill = id > 0 && request.Int("queryType", 0) != 2
                ? Bills.Active(store, s).FirstOrDefault(b => Row.Long(b["sv_without_list_id"]) == id)
                : bills.FirstOrDefault();
            return bill == null ? Http.Fail("该桌台没有账单") : Http.Ok(bill.DeepClone());
        }));

        // Body OperateCateringTableModel: open (guest count), clear, or change to another free table.
        app.MapPost("/Catering/OperateCateringTableByOperateType", async (HttpRequest request) =>
        {
            var body = await Http.Body(request);
            return store.Keyed(request, s =>
            {
                var table = Table(store, s, (int?)body?["OperateTableId"] ?? 0);
                if (table == null) return Http.Fail("桌台不存在");
                int state = (int)table["sv_table_using_state"];
                switch ((int?)body["OperateType"] ?? -1)
                {
                    case Open:
                        if (state != Free && !Shared(store, s, table)) return Http.Fail("该桌台已经开台");
                        if (state != Free) return Http.Ok(true); // a shared table takes one more bill, stored when it is held
                        table["sv_table_using_state"] = Occupied;
                        table["sv_table_use_number"] = (int?)body["OpenTableNum"] ?? 0;
                        table["sv_table_opendate"] = DateTime.Now;
                        table["sv_service_fee_json"] = (string)body["sv_service_fee_json"];
                        return Http.Ok(true);
                    case Clear:
                        if (state == Free) return Http.Fail("该桌台未开台");
                        if (Bills.OnTable(store, s, (int)table["sv_table_id"]).Any(b => Bills.Dishes(b).Any()))
                            return Http.Fail("该桌台还有未结账的菜品");
                        foreach (var bill in Bills.OnTable(store, s, (int)table["sv_table_id"]).ToList()) store.Table("bills").Remove(bill);
                        FreeTable(table);
                        return Http.Ok(true);
                    case Change:
                        var target = Table(store, s, (int?)body["ChangeOrFightCateringTableId"] ?? 0);
                        if (state == Free || state == NotCleared) return Http.Fail("原桌台未在使用");
                        if (target == null || (int)target["sv_table_using_state"] != Free) return Http.Fail("目标桌台不是空闲桌台");
                        foreach (var bill in Bills.OnTable(store, s, (int)table["sv_table_id"]))
                        {
                            bill["sv_table_id"] = target["sv_table_id"].DeepClone();
                            bill["sv_catering_grade"] = target["sv_table_name"].DeepClone();
                        }
                        foreach (var field in new[] { "sv_table_using_state", "sv_table_use_number", "sv_table_opendate" })
                            target[field] = table[field]?.DeepClone();
                        FreeTable(table);
                        return Http.Ok(true);
                    default:
                        return Http.Fail("不支持的桌台操作");
                }
            });
        });

        // Merge: the dishes of bill mergeOutWithoutListId join bill mergeIntoWithoutListId (0: the bill) of table
        // mergeIotoTableId; the table the first bill leaves is freed.
        app.MapGet("/Catering/AndCateringTable", (HttpRequest request) => store.Keyed(request, s =>
        {
            long outId = Row.Long(request.Str("mergeOutWithoutListId")), intoId = Row.Long(request.Str("mergeIntoWithoutListId"));
            int tableId = request.Int("mergeIotoTableId", 0);
            var from = Bills.Find(store, s, outId);
            var into = intoId > 0 ? Bills.Find(store, s, intoId) : Bills.OnTable(store, s, tableId).FirstOrDefault(b => b != from);
            if (from == null || into == null || into == from) return Http.Fail("账单不存在");
            if ((int)into["sv_table_id"] != tableId) return Http.Fail("账单不在该桌台");
            intoId = Row.Long(into["sv_without_list_id"]);
            foreach (var dish in from["prlist"].AsArray().ToList())
            {
                from["prlist"].AsArray().Remove(dish);
                dish["sv_without_list_id"] = intoId;
                dish["wt_nober"] = into["wt_nober"]?.DeepClone();
                into["prlist"].AsArray().Add(dish);
            }
            into["sv_person_num"] = (int?)into["sv_person_num"] + (int?)from["sv_person_num"] ?? 0;
            store.Table("bills").Remove(from);
            var left = Table(store, s, (int)from["sv_table_id"]);
            if (left != null && !Bills.OnTable(store, s, (int)left["sv_table_id"]).Any()) FreeTable(left);
            return Http.Ok(intoId);
        }));

        // Sets fields of the rows named by a where clause: tableName sv_catering_table, without_list or without_product;
        // setRow "a=1,b=True"; where "field='x'" or "field in (1,2)".
        app.MapGet("/Order/UpdateTableRowByRowName", (HttpRequest request) => store.Keyed(request, s =>
        {
            var rows = request.Str("tableName") switch
            {
                "sv_catering_table" => store.Rows("tables", s),
                "without_list" => Bills.Active(store, s),
                "without_product" => Bills.Active(store, s).SelectMany(b => b["prlist"].AsArray().OfType<JsonObject>()),
                _ => null
            };
            var where = Where(request.Str("where"));
            var set = Assignments(request.Str("setRow"));
            if (rows == null || where == null || set == null) return Http.Fail("更新条件有误");
            var matched = rows.Where(r => where.Value.Values.Contains(Row.Text(r[where.Value.Field]))).ToList();
            if (matched.Count == 0) return Http.Fail("没有可更新的记录");
            foreach (var row in matched)
                foreach (var (field, value) in set) row[field] = value.DeepClone();
            return Http.Ok(matched.Count);
        }));
    }

    public static JsonObject Table(Store store, Session session, int id) =>
        store.Rows("tables", session).FirstOrDefault(t => (int)t["sv_table_id"] == id);

    public static void FreeTable(JsonObject table)
    {
        table["sv_table_using_state"] = Free;
        table["sv_table_use_number"] = 0;
        table["sv_table_opendate"] = null;
    }

    /// <summary>App orders on the table still waiting to be taken (待接单).</summary>
    static int Waiting(Store store, Session session, JsonObject table) =>
        Bills.OnTable(store, session, (int)table["sv_table_id"]).Count(b => (int?)b["sv_order_source"] > 0 && (int?)b["sv_mobile_order_is_accept"] == 0);

    static (string Field, string[] Values)? Where(string where)
    {
        var m = System.Text.RegularExpressions.Regex.Match(where ?? "", @"^\s*(\w+)\s*(?:=\s*'?([^']*)'?|in\s*\(([^)]*)\))\s*$", System.Text.RegularExpressions.RegexOptions.IgnoreCase);
        if (!m.Success) return null;
        var values = m.Groups[2].Success ? new[] { m.Groups[2].Value } : m.Groups[3].Value.Split(',').Select(v => v.Trim().Trim('\'')).ToArray();
        return (m.Groups[1].Value, values);
    }

    /// <summary>"a=1, b=True, c='x'" as field names and JSON values; null when a part has no '='.</summary>
    static List<(string, JsonNode)> Assignments(string setRow)
    {
        var list = new List<(string, JsonNode)>();
        foreach (var part in (setRow ?? "").Split(',', StringSplitOptions.RemoveEmptyEntries))
        {
            var pair = part.Split('=', 2);
            if (pair.Length != 2 || string.IsNullOrWhiteSpace(pair[0])) return null;
            var text = pair[1].Trim();
            JsonNode value = bool.TryParse(text, out var b) ? JsonValue.Create(b)
                : decimal.TryParse(text, NumberStyles.Number, CultureInfo.InvariantCulture, out var d) ? JsonNode.Parse(d.ToString(CultureInfo.InvariantCulture))
                : JsonValue.Create(text.Trim('\''));
            list.Add((pair[0].Trim(), value));
        }
        return list.Count == 0 ? null : list;
    }
}

/// <summary>Reading fields of stored rows whatever JSON type the client sent them in.</summary>
static class Row
{
    public static string Text(JsonNode node) => node == null ? null : node.GetValueKind() == System.Text.Json.JsonValueKind.String ? (string)node : node.ToJsonString();

    public static decimal Dec(JsonNode node) => decimal.TryParse(Text(node), NumberStyles.Float, CultureInfo.InvariantCulture, out var d) ? d : 0;

    public static long Long(JsonNode node) => Long(Text(node));

    public static long Long(string text) => long.TryParse(text, out var id) ? id : 0;

    public static bool Bool(JsonNode node) => node != null && node.GetValueKind() == System.Text.Json.JsonValueKind.True;

    /// <summary>A copy of a row with some fields set.</summary>
    public static JsonObject Copy(JsonObject row, params (string Field, JsonNode Value)[] fields)
    {
        var copy = row.DeepClone().AsObject();
        foreach (var (field, value) in fields) copy[field] = value;
        return copy;
    }

    /// <summary>One page of rows and the number of pages.</summary>
    public static (JsonArray Page, int Pages, int Count) Page(IEnumerable<JsonNode> rows, int page, int size)
    {
        var list = rows.ToList();
        size = Math.Max(1, size);
        return (Http.Copy(list.Skip((Math.Max(1, page) - 1) * size).Take(size)), (list.Count + size - 1) / size, list.Count);
    }
}
