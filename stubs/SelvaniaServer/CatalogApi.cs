// Stand-in for the shop's cloud server, which can't be had here: categories, products, sold-out limits, clerks and kitchen
// printers.
using System.Text.Json.Nodes;

namespace SelvaniaServer;

static class CatalogApi
{
    public static void Map(WebApplication app, Store store)
    {
        // First-level categories (sv_productcategory); isall=True includes the disabled ones.
        app.MapGet("/product/GetFirstCategory", (HttpRequest request) => store.Keyed(request, s =>
        {
            var all = string.Equals(request.Str("isall"), "true", StringComparison.OrdinalIgnoreCase);
            return Http.Ok(Http.Copy(store.Rows("categories", s).Where(c => all || (bool)c["sv_enabled"])
                .OrderBy(c => (int)c["sv_sort"])));
        }));

        // Second-level categories (sv_productsubcategory) of category cid, one page.
        app.MapGet("/product/GetCategoryById", (HttpRequest request) => store.Keyed(request, s =>
        {
            int cid = request.Int("cid", 0), page = request.Int("page", 1), count = request.Int("count", 20);
            return Http.Ok(Http.Copy(store.Rows("subcategories", s).Where(c => (int)c["sv_psc_parentid"] == cid)
                .Skip((page - 1) * count).Take(count)));
        }));

        // One page of products (sv_product): values {total: number of pages, list}. category / producttype_id
        // filter by first / second category (-1 = all); name matches the name or the bar code, isn the scale code.
        app.MapGet("/product/GetProductPcCashierList", (HttpRequest request) => store.Keyed(request, s =>
        {
            int page = request.Int("pageIndex", 1), size = Math.Max(1, request.Int("pageSize", 20));
            int first = request.Int("category", -1), second = request.Int("producttype_id", -1);
            string name = request.Str("name"), isn = request.Str("isn");
            var rows = store.Rows("products", s).Where(p =>
                (first <= 0 || (int)p["productcategory_id"] == first) &&
                (second <= 0 || (int)p["productsubcategory_id"] == second) &&
                (string.IsNullOrEmpty(name) && string.IsNullOrEmpty(isn)
                 || !string.IsNullOrEmpty(name) && (((string)p["sv_p_name"]).Contains(name) || (string)p["sv_p_barcode"] == name)
                 || !string.IsNullOrEmpty(isn) && (string)p["sv_p_isn"] == isn)).ToList();
            return Http.Ok(new JsonObject
            {
                ["total"] = (rows.Count + size - 1) / size,
                ["list"] = Http.Copy(rows.Skip((page - 1) * size).Take(size))
            });
        }));

        // The tastes (type 0), extras (1) and specs (2) of product prdouct_id: its own and its category's
        // (CashierTasteInfoQueryModel).
        app.MapGet("/product/GetCashierTasteInfoQueryByProductId", (HttpRequest request) => store.Keyed(request, s =>
        {
            int id = request.Int("prdouct_id", 0);
            var product = store.Rows("products", s).FirstOrDefault(p => (int)p["product_id"] == id);
            if (product == null) return Http.Fail("商品不存在");
            var tastes = store.Rows("tastes", s).Where(t => (int?)t["product_id"] == id || t["product_id"] == null && (int?)t["productcategory_id"] == (int)product["productcategory_id"]).ToList();
            JsonArray Of(int type) => Http.Copy(tastes.Where(t => (int)t["sv_taste_data_type"] == type));
            return Http.Ok(new JsonObject { ["ProductId"] = id, ["UserId"] = s.UserId, ["TasteList"] = Of(0), ["ChargingList"] = Of(1), ["SpecList"] = Of(2) });
        }));

        // Sold-out (沽清) products.
        app.MapGet("/product/GetSelectList", (HttpRequest request) => store.Keyed(request, s =>
            Http.Ok(Http.Copy(store.Rows("products", s).Where(p => (bool?)p["sv_is_select"] == true)))));

        // Clerks (EmployeeModel with their group's permissions), without their login.
        app.MapGet("/System/GetEmployeePageList", (HttpRequest request) => store.Keyed(request, s =>
        {
            var clerks = Http.Copy(store.Rows("clerks", s));
            foreach (var clerk in clerks.OfType<JsonObject>()) { clerk.Remove("login"); clerk.Remove("password"); }
            return Http.Ok(clerks);
        }));

        // Kitchen printers (CateringKitchenPrinterModel).
        app.MapGet("/api/Login/GetCateringKitchenPrinterPageList", (HttpRequest request) => store.Keyed(request, s =>
            Http.Ok(Http.Copy(store.Rows("printers", s)))));

        // Which categories each printer prints (kitchenPrinterAssociated).
        app.MapGet("/Print/GetPrinterAssociated", (HttpRequest request) => store.Keyed(request, s =>
            Http.Ok(Http.Copy(store.Rows("printerAssociations", s)))));

        // Body sv_product: added when product_id is 0, else replaced; the name is required and a bar code is the
        // product's own.
        app.MapPost("/product", async (HttpRequest request) =>
        {
            var body = await Http.Body(request) as JsonObject;
            return store.Keyed(request, s =>
            {
                if (string.IsNullOrWhiteSpace((string)body?["sv_p_name"])) return Http.Fail("商品名称不能为空");
                int id = (int?)body["product_id"] ?? 0;
                var products = store.Table("products");
                var old = store.Rows("products", s).FirstOrDefault(p => (int)p["product_id"] == id);
                if (id > 0 && old == null) return Http.Fail("商品不存在");
                var barcode = (string)body["sv_p_barcode"];
                if (!string.IsNullOrEmpty(barcode) && store.Rows("products", s).Any(p => p != old && (string)p["sv_p_barcode"] == barcode))
                    return Http.Fail("条码已存在");
                var product = body.DeepClone().AsObject();
                product["product_id"] = id > 0 ? id : Store.NextId(products, "product_id");
                product["user_id"] = s.UserId;
                if (old == null) products.Add(product);
                else products[products.IndexOf(old)] = product;
                return Http.Ok(product["product_id"].DeepClone());
            });
        });

        // Body sv_product: its sold-out (沽清) fields.
        app.MapPost("/product/OperateProductExtend", async (HttpRequest request) =>
        {
            var body = await Http.Body(request) as JsonObject;
            return store.Keyed(request, s =>
            {
                var product = store.Rows("products", s).FirstOrDefault(p => (int)p["product_id"] == ((int?)body?["product_id"] ?? 0));
                if (product == null) return Http.Fail("商品不存在");
                if (Row.Dec(body["sv_select_remaining"]) > Row.Dec(body["sv_select_count"])) return Http.Fail("剩余数量不能大于沽清数量");
                foreach (var field in new[] { "sv_is_select", "sv_select_count", "sv_select_remaining", "sv_select_date" })
                    product[field] = body[field]?.DeepClone();
                return Http.Ok(true);
            });
        });

        // A category, sent as sv_productcategory: a second-level one has producttype_id -1, its parent in
        // productcategory_id and its own id in productsubcategory_id; a first-level one productcategory_id 0 when new.
        app.MapPost("/product/SaveCategory", async (HttpRequest request) =>
        {
            var body = await Http.Body(request) as JsonObject;
            return store.Keyed(request, s =>
            {
                var name = (string)body?["sv_pc_name"];
                if (string.IsNullOrWhiteSpace(name)) return Http.Fail("分类名称不能为空");
                bool second = (int?)body["producttype_id"] == -1;
                int parent = second ? (int?)body["productcategory_id"] ?? 0 : 0;
                int id = second ? (int?)body["productsubcategory_id"] ?? 0 : (int?)body["productcategory_id"] ?? 0;
                if (second && !store.Rows("categories", s).Any(c => (int)c["productcategory_id"] == parent)) return Http.Fail("上级分类不存在");
                var (table, idField, nameField) = second ? ("subcategories", "productsubcategory_id", "sv_psc_name") : ("categories", "productcategory_id", "sv_pc_name");
                var rows = store.Rows(table, s).ToList();
                if (rows.Any(c => (string)c[nameField] == name && (int)c[idField] != id && (!second || (int)c["sv_psc_parentid"] == parent)))
                    return Http.Fail("分类名称已存在");
                var category = rows.FirstOrDefault(c => id > 0 && (int)c[idField] == id);
                if (id > 0 && category == null) return Http.Fail("分类不存在");
                if (category == null)
                {
                    store.Table(table).Add(category = new JsonObject { [idField] = Store.NextId(store.Table(table), idField), ["user_id"] = s.UserId });
                    if (second) category["sv_psc_parentid"] = parent;
                    else { category["producttype_id"] = (int?)body["producttype_id"] ?? 0; category["sv_sort"] = Store.NextId(rows, "sv_sort"); category["sv_enabled"] = true; }
                }
                category[nameField] = name;
                return Http.Ok(category[idField].DeepClone());
            });
        });

        // Body CateringKitchenPrinterModel: added when sv_printer_id is 0, else replaced; names are the shop's own.
        app.MapPost("/api/Login/OperateCateringKitchenPrinter", async (HttpRequest request) =>
        {
            var body = await Http.Body(request) as JsonObject;
            return store.Keyed(request, s =>
            {
                var name = (string)body?["sv_printer_name"];
                if (string.IsNullOrWhiteSpace(name)) return Http.Fail("打印机名称不能为空");
                int id = (int?)body["sv_printer_id"] ?? 0;
                var printers = store.Table("printers");
                var old = store.Rows("printers", s).FirstOrDefault(p => (int)p["sv_printer_id"] == id);
                if (id > 0 && old == null) return Http.Fail("打印机不存在");
                if (store.Rows("printers", s).Any(p => p != old && (string)p["sv_printer_name"] == name)) return Http.Fail("打印机名称已存在");
                var printer = body.DeepClone().AsObject();
                printer["sv_printer_id"] = id > 0 ? id : Store.NextId(printers, "sv_printer_id");
                printer["user_id"] = s.UserId;
                if (old == null) printers.Add(printer);
                else printers[printers.IndexOf(old)] = printer;
                return Http.Ok(printer["sv_printer_id"].DeepClone());
            });
        });

        // A printer and its categories.
        app.MapPost("/api/Login/DeleteCateringKitchenPrinter", (HttpRequest request) => store.Keyed(request, s =>
        {
            var printer = store.Rows("printers", s).FirstOrDefault(p => (int)p["sv_printer_id"] == request.Int("printerId", 0));
            if (printer == null) return Http.Fail("打印机不存在");
            store.Table("printers").Remove(printer);
            foreach (var link in store.Rows("printerAssociations", s).Where(a => (int)a["sv_printer_id"] == (int)printer["sv_printer_id"]).ToList())
                store.Table("printerAssociations").Remove(link);
            return Http.Ok(true);
        }));

        // Body RapidSetProcutModel: OperateType 0 gives the printer the categories listed, 1 takes them from it.
        app.MapPost("/Print/RapidSetProcut", async (HttpRequest request) =>
        {
            var body = await Http.Body(request) as JsonObject;
            return store.Keyed(request, s =>
            {
                int printerId = (int?)body?["sv_printer_id"] ?? 0;
                if (!store.Rows("printers", s).Any(p => (int)p["sv_printer_id"] == printerId)) return Http.Fail("打印机不存在");
                var listed = (body["ProcutCategoryList"] as JsonArray ?? new JsonArray()).Select(c => (int?)c?["ProcutCategoryId"] ?? 0).ToList();
                var link = store.Rows("printerAssociations", s).FirstOrDefault(a => (int)a["sv_printer_id"] == printerId);
                if (link == null)
                    store.Table("printerAssociations").Add(link = new JsonObject
                    {
                        ["since_growth_id"] = Store.NextId(store.Table("printerAssociations"), "since_growth_id"), ["sv_printer_id"] = printerId,
                        ["procut_category_id"] = "", ["is_delete"] = false, ["user_id"] = s.UserId
                    });
                var ids = ((string)link["procut_category_id"]).Split(',', StringSplitOptions.RemoveEmptyEntries).Select(int.Parse).ToList();
                ids = (int?)body["OperateType"] == 1 ? ids.Except(listed).ToList() : listed;
                link["procut_category_id"] = string.Join(",", ids);
                link["add_date"] = DateTime.Now;
                link["modifier"] = s.UserId;
                return Http.Ok(true);
            });
        });

        // The kitchen printer of a product (product: its id).
        app.MapGet("/api/TakeOutFood/GetPrinterId", (HttpRequest request) => store.Keyed(request, s =>
        {
            var product = store.Rows("products", s).FirstOrDefault(p => p["product_id"].ToString() == request.Str("product"));
            return product == null ? Http.Fail("商品不存在") : Http.Ok((int?)product["sv_printer_id"] ?? 0);
        }));
    }
}
