// Stand-in for the shop's cloud server, which can't be had here: start-up, the reply envelope and the key check.
using System.Security.Cryptography;
using System.Text;
using System.Text.Json.Nodes;
using Microsoft.AspNetCore.Hosting.Server;
using Microsoft.AspNetCore.Hosting.Server.Features;
using Microsoft.Extensions.FileProviders;

namespace SelvaniaServer;

public static class Program
{
    public static void Main(string[] args)
    {
        var (app, address) = Start(args);
        Console.WriteLine("Listening on " + address);
        app.WaitForShutdown();
    }

    /// <summary>
    /// Starts the server on <paramref name="urls"/> (port 0 takes a free port) and returns it with the address it
    /// listens on.
    /// </summary>
    public static (WebApplication App, string Address) Start(string urls) => Start(new[] { "--urls", urls });

    static (WebApplication App, string Address) Start(string[] args)
    {
        var builder = WebApplication.CreateBuilder(new WebApplicationOptions { Args = args, ContentRootPath = AppContext.BaseDirectory });
        builder.Logging.SetMinimumLevel(LogLevel.Warning);
        var app = builder.Build();
        var store = new Store(Path.Combine(AppContext.BaseDirectory, "seed.json"));

        // update.xml and the files it names, for the updater; the folder is the setting UpdateFolder.
        var updates = Path.GetFullPath(app.Configuration["UpdateFolder"] ?? Path.Combine(AppContext.BaseDirectory, "updates"));
        if (Directory.Exists(updates))
            app.UseStaticFiles(new StaticFileOptions { FileProvider = new PhysicalFileProvider(updates), ServeUnknownFileTypes = true });

        // Addresses joined as ImagesUrl + "/api/..." carry a double slash; they name the same endpoint.
        app.Use((context, next) =>
        {
            context.Request.Path = new PathString(System.Text.RegularExpressions.Regex.Replace(context.Request.Path.Value ?? "", "/{2,}", "/"));
            return next();
        });
        app.UseRouting();

        LoginApi.Map(app, store);
        CatalogApi.Map(app, store);
        MemberApi.Map(app, store);
        TableApi.Map(app, store);
        OrderApi.Map(app, store);
        ReportApi.Map(app, store);
        OnlineApi.Map(app, store);
        PushApi.Map(app, store);
        app.Start();
        var address = app.Services.GetRequiredService<IServer>().Features.Get<IServerAddressesFeature>().Addresses.First();
        return (app, address);
    }
}

/// <summary>
/// The reply envelope the client reads (succeed, values, errmsg, ErrorCode), and request helpers.
/// </summary>
static class Http
{
    public static IResult Ok(JsonNode values) => Json(new JsonObject { ["succeed"] = true, ["values"] = values });

    /// <summary>A refusal: errmsg holds the error code (or text), ErrorCode the code.</summary>
    public static IResult Fail(JsonNode errmsg, JsonNode values = null) => Json(new JsonObject
    {
        ["succeed"] = false,
        ["values"] = values,
        ["errmsg"] = errmsg,
        ["ErrorCode"] = errmsg.GetValueKind() == System.Text.Json.JsonValueKind.Number ? errmsg.ToJsonString() : null
    });

    public static IResult Json(JsonNode body, int status = 200) =>
        Results.Text(body.ToJsonString(), "application/json", Encoding.UTF8, status);

    /// <summary>Copies store rows into a reply (a node belongs to one tree only).</summary>
    public static JsonArray Copy(IEnumerable<JsonNode> rows) => new JsonArray(rows.Select(r => r.DeepClone()).ToArray());

    public static async Task<JsonNode> Body(HttpRequest request)
    {
        var text = await new StreamReader(request.Body).ReadToEndAsync();
        return string.IsNullOrWhiteSpace(text) ? null : JsonNode.Parse(text);
    }

    public static int Int(this HttpRequest request, string name, int fallback) =>
        int.TryParse(request.Query[name], out var value) ? value : fallback;

    public static string Str(this HttpRequest request, string name) => request.Query[name].FirstOrDefault();

    public static string Md5(string text) =>
        Convert.ToHexString(MD5.HashData(Encoding.UTF8.GetBytes(text ?? ""))).ToLowerInvariant();

    /// <summary>
    /// Runs <paramref name="handle"/> under the store's lock for the session of <paramref name="key"/>; an unknown key
    /// is refused with 令牌失效 (10003) and HTTP 401.
    /// </summary>
    public static IResult Keyed(this Store store, string key, Func<Session, IResult> handle)
    {
        lock (store.Gate)
        {
            var session = store.Find(key);
            return session == null
                ? Json(new JsonObject { ["succeed"] = false, ["errmsg"] = 10003, ["ErrorCode"] = "10003" }, 401)
                : handle(session);
        }
    }

    public static IResult Keyed(this Store store, HttpRequest request, Func<Session, IResult> handle) =>
        store.Keyed(request.Str("key"), handle);
}
