// Stand-in for the shop's cloud server, which can't be had here: the push socket at socketUrl, and the orders that reach
// the shop from outside. The socket is Engine.IO 3 long-polling (no upgrade offered) carrying Socket.IO packets, as
// SocketIoClientDotNet 1.0.5 speaks it: a till that connects gets common_alluser with the shop's id and, answering with
// reg_shop_event<id>, is kept under that shop; its common_by_shop_refresh_desk_server goes on to the shop's other tills
// as lanralor_refresh_desk_Switch. /Outside/TakeOut and /Outside/PhoneOrder play the delivery platforms and the
// customers' phones: each stores the order posted and pushes common_by_android_refresh_Switch or
// lanralor_Catering_PcOrPhone_Switch to the shop.
using System.Text;
using System.Text.Json.Nodes;

namespace SelvaniaServer;

static class PushApi
{
    const int PingInterval = 25000, PingTimeout = 60000;

    /// <summary>One connected till: the packets waiting for its next poll and the shop it registered under.</summary>
    sealed class Till
    {
        public string UserId;
        public DateTime Seen = DateTime.Now;
        public readonly List<string> Waiting = new();
        public TaskCompletionSource Ready = new(TaskCreationOptions.RunContinuationsAsynchronously);
    }

    public static void Map(WebApplication app, Store store)
    {
        var tills = new Dictionary<string, Till>();
        var shop = (string)store.UserInfo["user_id"];

        void Send(Till till, string packet)
        {
            lock (tills) till.Waiting.Add(packet);
            till.Ready.TrySetResult();
        }

        // An event to the tills of a shop, but the one it came from.
        void Emit(string userId, Till from, string name, JsonNode data)
        {
            lock (tills)
                foreach (var till in tills.Values.Where(t => t.UserId != null && t.UserId == userId && t != from))
                    Send(till, "42" + new JsonArray(name, data?.DeepClone()).ToJsonString());
        }

        // A poll: without sid the handshake (the connect and common_alluser wait for the next poll), else the packets
        // waiting, held until one comes or the ping interval ends (then a noop).
        app.MapGet("/socket.io/", async (HttpRequest request) =>
        {
            var sid = request.Str("sid");
            Till till;
            lock (tills)
            {
                if (sid == null)
                {
                    foreach (var gone in tills.Where(t => (DateTime.Now - t.Value.Seen).TotalMilliseconds > PingInterval + PingTimeout).ToList())
                        tills.Remove(gone.Key);
                    tills[sid = Guid.NewGuid().ToString("N")] = till = new Till();
                    Send(till, "40");
                    Send(till, "42" + new JsonArray("common_alluser", new JsonObject { ["id"] = shop }).ToJsonString());
                    return Payload("0" + new JsonObject
                    {
                        ["sid"] = sid, ["upgrades"] = new JsonArray(), ["pingInterval"] = PingInterval, ["pingTimeout"] = PingTimeout
                    }.ToJsonString());
                }
                if (!tills.TryGetValue(sid, out till)) return Unknown();
                till.Seen = DateTime.Now;
            }
            await Task.WhenAny(till.Ready.Task, Task.Delay(PingInterval, request.HttpContext.RequestAborted));
            if (request.HttpContext.RequestAborted.IsCancellationRequested) return Results.Empty;
            lock (tills)
            {
                var packets = till.Waiting.DefaultIfEmpty("6").ToArray();
                till.Waiting.Clear();
                till.Ready = new(TaskCreationOptions.RunContinuationsAsynchronously);
                return Payload(packets);
            }
        });

        // The packets a till sends: close, ping (answered with pong) and Socket.IO events.
        app.MapPost("/socket.io/", async (HttpRequest request) =>
        {
            using var body = new MemoryStream();
            await request.Body.CopyToAsync(body);
            lock (tills)
            {
                var sid = request.Str("sid") ?? "";
                if (!tills.TryGetValue(sid, out var till)) return Unknown();
                till.Seen = DateTime.Now;
                foreach (var packet in Packets(body.ToArray()))
                {
                    if (packet.StartsWith('1')) tills.Remove(sid);
                    else if (packet.StartsWith('2')) Send(till, "3" + packet[1..]);
                    else if (packet.StartsWith("42") && packet.IndexOf('[') is var start and > 0
                        && JsonNode.Parse(packet[start..]) is JsonArray { Count: > 0 } args)
                    {
                        var name = (string)args[0];
                        var data = args.Count > 1 ? args[1] : null;
                        if (name.StartsWith("reg_shop_event")) till.UserId = Row.Text(data?["user_id"]);
                        else if (name == "common_by_shop_refresh_desk_server") Emit(till.UserId, till, "lanralor_refresh_desk_Switch", data);
                    }
                }
            }
            return Results.Text("ok");
        });

        // A takeaway order as a delivery platform sends it (OrderListExtendModel; meituan_status 4 when the platform
        // has already accepted it, which the counter then prints); values the order stored.
        app.MapPost("/Outside/TakeOut", async (HttpRequest request) =>
        {
            if (await Http.Body(request) is not JsonObject order) return Http.Fail("没有订单");
            lock (store.Gate)
            {
                var takeouts = store.Table("takeouts");
                order["order_list_extend_id"] = Store.NextId(takeouts, "order_list_extend_id");
                order["order_id"] = Store.NextId(takeouts, "order_id");
                order["everyday_serialnumber"] = (takeouts.Count(t => (string)t["user_id"] == shop && ((DateTime)t["sv_creation_date"]).Date == DateTime.Today) + 1).ToString();
                order["meituan_orderid_view"] ??= order["order_id"].ToString();
                order["sv_order_platform"] ??= 0;
                order["meituan_status"] ??= 1;
                foreach (var field in new[] { "notify_type", "logistics_status", "order_print_num" }) order[field] = 0;
                order["sv_creation_date"] = DateTime.Now;
                order["sv_is_active"] = true;
                order["user_id"] = shop;
                takeouts.Add(order);
                order = order.DeepClone().AsObject();
            }
            Emit(shop, null, "common_by_android_refresh_Switch", order);
            return Http.Ok(order);
        });

        // An order a customer places from the phone (without_list with prlist; sv_table_id for one at a table), waiting
        // for the counter to take it; values the bill stored.
        app.MapPost("/Outside/PhoneOrder", async (HttpRequest request) =>
        {
            var body = await Http.Body(request) as JsonObject;
            JsonObject bill;
            lock (store.Gate)
            {
                var s = new Session { UserId = shop };
                if (body?["prlist"] is not JsonArray { Count: > 0 } dishes) return Http.Fail("没有点菜");
                int tableId = (int?)body["sv_table_id"] ?? 0;
                var table = TableApi.Table(store, s, tableId);
                if (tableId > 0 && table == null) return Http.Fail("桌台不存在");
                bill = body.DeepClone().AsObject();
                bill["prlist"] = new JsonArray();
                bill["sv_without_list_id"] = Store.NextId(store.Table("bills"), "sv_without_list_id");
                bill["wt_nober"] = OrderApi.NextNumber(store, s);
                bill["sv_catering_grade"] = table?["sv_table_name"]?.DeepClone();
                if (!((int?)bill["sv_order_source"] > 0)) bill["sv_order_source"] = 1;
                bill["sv_shop_payment_status"] ??= 0;
                foreach (var field in new[] { "sv_mobile_order_is_accept", "sv_order_print_status", "sv_delivery_status", "wt_state" }) bill[field] = 0;
                bill["wt_datetime"] = DateTime.Now;
                bill["sv_is_active"] = true;
                bill["user_id"] = shop;
                store.Table("bills").Add(bill);
                Bills.AddDishes(store, bill, dishes);
                bill = bill.DeepClone().AsObject();
            }
            Emit(shop, null, "lanralor_Catering_PcOrPhone_Switch", bill);
            return Http.Ok(bill);
        });
    }

    /// <summary>
    /// The text packets of a payload as the client posts it: per packet a kind byte (0 text), the length as one byte a
    /// digit, 255, then the packet's UTF-8 bytes.
    /// </summary>
    static IEnumerable<string> Packets(byte[] body)
    {
        for (int i = 0; i < body.Length;)
        {
            bool text = body[i++] == 0;
            int length = 0;
            while (body[i] != 255) length = length * 10 + body[i++];
            i++;
            if (text) yield return Encoding.UTF8.GetString(body, i, length);
            i += length;
        }
    }

    /// <summary>
    /// A text payload, "length:packet" a packet; the client reads each character of a packet as one UTF-8 byte, so the
    /// packet goes as its UTF-8 bytes taken one character each.
    /// </summary>
    static IResult Payload(params string[] packets) => Results.Text(string.Concat(packets.Select(p =>
    {
        var bytes = Encoding.Latin1.GetString(Encoding.UTF8.GetBytes(p));
        return bytes.Length + ":" + bytes;
    })), "text/plain; charset=UTF-8", Encoding.UTF8);

    static IResult Unknown() => Http.Json(new JsonObject { ["code"] = 1, ["message"] = "Session ID unknown" }, 400);
}
