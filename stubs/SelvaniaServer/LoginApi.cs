// Stand-in for the shop's cloud server, which can't be had here: login, the shop's settings and its password.
using System.Text.Json.Nodes;

namespace SelvaniaServer;

static class LoginApi
{
    const int PasswordWrong = 10001, AccountWrong = 10002; // PublicEnum.Login 密码错误, 登录帐号错误

    public static void Map(WebApplication app, Store store)
    {
        // Body L_LoginBasis; values holds the login (Check), userInfo the shop (sv_userinfo).
        app.MapPost("/api/Login/UserLogin", async (HttpRequest request) =>
        {
            var body = await Http.Body(request);
            string name = (string)body?["userName"], md5 = (string)body?["md5PassWord"];
            lock (store.Gate)
            {
                var clerk = store.Table("clerks").OfType<JsonObject>().FirstOrDefault(c => name != null && (string)c["login"] == name);
                if (clerk == null && name != (string)store.Account["userName"]) return Http.Fail(AccountWrong);
                var password = (string)(clerk ?? store.Account)["password"];
                if (!string.Equals(Http.Md5(password), md5, StringComparison.OrdinalIgnoreCase)) return Http.Fail(PasswordWrong);

                var session = store.Open((string)store.UserInfo["user_id"], clerk, md5);
                var check = new JsonObject
                {
                    ["expires_in"] = "7200",
                    ["access_token"] = session.Key,
                    ["user_id"] = session.UserId,
                    ["is_salesclerk"] = clerk != null,
                    ["salesclerk_id"] = session.Operator,
                    ["sv_app_config"] = store.UserInfo["sv_app_config"]?.DeepClone(),
                    ["sp_salesclerk_privilege"] = (string)clerk?["sp_grouping_privilege"],
                    ["sv_employee_name"] = (clerk ?? store.UserInfo)[clerk == null ? "sv_ul_name" : "sv_employee_name"]?.DeepClone()
                };
                return Http.Json(new JsonObject
                {
                    ["succeed"] = true,
                    ["values"] = check,
                    ["userInfo"] = UserInfo(store, session),
                    ["Is_SalesclerkLogin"] = clerk != null,
                    ["sp_salesclerkid"] = clerk == null ? 0 : (int)clerk["sv_employee_id"]
                });
            }
        });

        // The whole reply is the shop's sv_userinfo, with its settings (userconfig, moduleConfigList).
        app.MapPost("/api/Login/Islogin", (HttpRequest request) =>
            store.Keyed(request, s => Http.Json(UserInfo(store, s))));

        // Body UserModuleConfigdetailModel; values 1 when saved.
        app.MapPost("/api/TakeOutFood/SaveConfigdetailList", async (HttpRequest request) =>
        {
            var body = await Http.Body(request);
            return store.Keyed(request, s => SaveDetail(store, s, body as JsonObject) ? Http.Ok(1) : Http.Fail("配置编码不能为空"));
        });

        // Body List<UserModuleConfigdetailModel>; values the number saved.
        app.MapPost("/api/TakeOutFood/SaveConfigdetailByList", async (HttpRequest request) =>
        {
            var body = await Http.Body(request);
            return store.Keyed(request, s =>
            {
                var details = (body as JsonArray)?.OfType<JsonObject>().ToList() ?? new List<JsonObject>();
                if (details.Count == 0 || details.Any(d => d["strmodule_code"] == null || d["config_code"] == null))
                    return Http.Fail("配置编码不能为空");
                details.ForEach(d => SaveDetail(store, s, d));
                return Http.Ok(details.Count);
            });
        });

        // Plain passwords in the query; values is the text the client shows.
        app.MapGet("/api/User/ChangePwd", (HttpRequest request) => store.Keyed(request, s =>
        {
            var owner = s.Clerk ?? store.Account;
            if ((string)owner["password"] != request.Str("oldPassword")) return Http.Fail("原密码错误", "原密码错误");
            owner["password"] = request.Str("newPassword");
            var md5 = Http.Md5(request.Str("newPassword"));
            s.LoginPwd = s.LoginPwd == s.LoginPwd?.ToLowerInvariant() ? md5 : md5.ToUpperInvariant();
            return Http.Ok("修改密码成功");
        }));
    }

    /// <summary>
    /// The shop as the client reads it; sv_ul_loginpwd is the hash of the password that logged in, sv_ul_lastlogintime
    /// the start of the account's shift: the end of its last recorded handover, else its first login.
    /// </summary>
    static JsonNode UserInfo(Store store, Session session)
    {
        var info = store.UserInfo.DeepClone();
        info["sv_ul_loginpwd"] = session.LoginPwd;
        info["Is_SalesclerkLogin"] = session.Clerk != null;
        var logins = (store.Data["logins"] ??= new JsonObject()).AsObject();
        logins[session.Operator] ??= DateTime.Now;
        info["sv_ul_lastlogintime"] = (store.Rows("handovers", session).LastOrDefault(h => (string)h["order_operator"] == session.Operator)?["endDate"]
            ?? logins[session.Operator]).DeepClone();
        return info;
    }

    /// <summary>
    /// Stores one setting detail under its module (strmodule_code) and setting (config_code), adding either when
    /// absent; the detail replaces the one with its id, or with its member level when it has no id yet.
    /// </summary>
    static bool SaveDetail(Store store, Session session, JsonObject detail)
    {
        string moduleCode = (string)detail?["strmodule_code"], configCode = (string)detail?["config_code"];
        if (moduleCode == null || configCode == null) return false;
        var modules = store.UserInfo["moduleConfigList"].AsArray();
        var configs = modules.SelectMany(m => m["ChildInfolist"].AsArray()).ToList();
        var module = modules.FirstOrDefault(m => (string)m["sv_user_module_code"] == moduleCode);
        if (module == null)
            modules.Add(module = new JsonObject
            {
                ["sv_user_module_id"] = Store.NextId(modules, "sv_user_module_id"),
                ["sv_user_module_code"] = moduleCode, ["sv_user_module_name"] = moduleCode, ["sv_is_active"] = true,
                ["ChildInfolist"] = new JsonArray()
            });
        var config = module["ChildInfolist"].AsArray().FirstOrDefault(c => (string)c["sv_user_config_code"] == configCode);
        if (config == null)
            module["ChildInfolist"].AsArray().Add(config = new JsonObject
            {
                ["sv_user_config_id"] = Store.NextId(configs, "sv_user_config_id"),
                ["sv_user_module_id"] = module["sv_user_module_id"]?.DeepClone(), ["sv_user_id"] = session.UserId,
                ["sv_user_config_code"] = configCode, ["sv_user_config_name"] = configCode, ["sv_config_is_enable"] = true,
                ["sv_is_active"] = true, ["ChildDetailList"] = new JsonArray()
            });
        var details = config["ChildDetailList"].AsArray();
        var id = (int?)detail["sv_user_configdetail_id"] ?? 0;
        var old = details.FirstOrDefault(d => id > 0
            ? (int)d["sv_user_configdetail_id"] == id
            : (int?)d["sv_user_leveltype_id"] == ((int?)detail["sv_user_leveltype_id"] ?? 0));

        var saved = detail.DeepClone().AsObject();
        saved["sv_user_configdetail_id"] = old?["sv_user_configdetail_id"]?.DeepClone()
            ?? Store.NextId(configs.SelectMany(c => c["ChildDetailList"].AsArray()), "sv_user_configdetail_id");
        saved["sv_user_config_id"] = config["sv_user_config_id"]?.DeepClone();
        saved["sv_user_module_id"] = module["sv_user_module_id"]?.DeepClone();
        saved["sv_user_id"] = session.UserId;
        saved["sv_modification_date"] = DateTime.Now;
        if (old == null) details.Add(saved);
        else details[details.IndexOf(old)] = saved;
        return true;
    }
}
