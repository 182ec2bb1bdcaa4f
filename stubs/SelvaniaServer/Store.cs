// Stand-in for the shop's cloud server, which can't be had here: the in-memory store, loaded from seed.json at start.
using System.Text.Json.Nodes;

namespace SelvaniaServer;

/// <summary>
/// The shop's data as one JSON tree (the seed, changed in place) and the keys handed out at login.
/// </summary>
public sealed class Store
{
    public readonly object Gate = new();
    public readonly JsonObject Data;
    readonly Dictionary<string, Session> sessions = new();

    public Store(string seedPath) => Data = JsonNode.Parse(File.ReadAllText(seedPath)).AsObject();

    public JsonObject Account => Data["account"].AsObject();
    public JsonObject UserInfo => Data["userinfo"].AsObject();

    /// <summary>The rows of one table.</summary>
    public JsonArray Table(string name) => Data[name].AsArray();

    /// <summary>The rows of one table that belong to the session's shop.</summary>
    public IEnumerable<JsonObject> Rows(string name, Session session) =>
        Table(name).OfType<JsonObject>().Where(r => (string)r["user_id"] == session.UserId);

    /// <summary>The next free id of a field over some rows.</summary>
    public static int NextId(IEnumerable<JsonNode> rows, string field) =>
        rows.Select(r => int.TryParse(r?[field]?.ToString(), out var id) ? id : 0).DefaultIfEmpty(0).Max() + 1;

    public Session Open(string userId, JsonObject clerk, string loginPwd)
    {
        var session = new Session { Key = Guid.NewGuid().ToString("N"), UserId = userId, Clerk = clerk, LoginPwd = loginPwd };
        sessions[session.Key] = session;
        return session;
    }

    public Session Find(string key) => key != null && sessions.TryGetValue(key, out var s) ? s : null;
}

/// <summary>
/// One login: the shop, the clerk who logged in (null for the shop's own account) and the password hash sent.
/// </summary>
public sealed class Session
{
    public string Key;
    public string UserId;
    public JsonObject Clerk;
    public string LoginPwd;

    /// <summary>The operator id the client sends (salesclerk_id): the clerk's id, "0" for the shop's own account.</summary>
    public string Operator => Clerk?["sv_employee_id"]?.ToString() ?? "0";
}
