// Stand-in for the shop's cloud server, which can't be had here: categories, products, clerks and kitchen printers.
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
    }
}
