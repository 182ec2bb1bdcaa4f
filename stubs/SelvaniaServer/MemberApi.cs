// Stand-in for the shop's cloud server, which can't be had here: members (MemberRegisterModel), their top-ups and their
// messages, and uploaded pictures.
using System.Text.Json.Nodes;

namespace SelvaniaServer;

static class MemberApi
{
    // PublicEnum.UserMenber
    const int CardTaken = 11001, MobileTaken = 11003, NoName = 11005;
    // Replacecardno's codes: card in use, member already has it, no permission, member of another shop.
    const int CardInUse = 3, SameCard = 2, NoPermission = -2, OtherShop = -3;

    public static void Map(WebApplication app, Store store)
    {
        // One page of members: values {total: number of pages, list}; sectkey searches name, mobile and card,
        // cardno is exact, birthday 1 = today, 2 = next three days, 3 = this month (as MemberHome sends them).
        app.MapGet("/api/user/GetMemberList", (HttpRequest request) => store.Keyed(request, s =>
        {
            int page = request.Int("page", 1), top = Math.Max(1, request.Int("top", 20));
            int birthday = request.Int("birthday", 0);
            string search = request.Str("sectkey"), card = request.Str("cardno");
            var rows = Members(store, s).Where(m =>
                (string.IsNullOrEmpty(card) || (string)m["sv_mr_cardno"] == card) &&
                (string.IsNullOrEmpty(search) || new[] { "sv_mr_name", "sv_mr_mobile", "sv_mr_cardno" }
                    .Any(f => ((string)m[f] ?? "").Contains(search))) &&
                (birthday <= 0 || BirthdayWithin(m, birthday == 1 ? 1 : birthday == 2 ? 3 : 0))).ToList();
            return Http.Ok(new JsonObject
            {
                ["total"] = (rows.Count + top - 1) / top,
                ["list"] = Http.Copy(rows.Skip((page - 1) * top).Take(top))
            });
        }));

        // Member_statistics; ordercount, receivable_count and topUser (the three who spent most, sv_mw_sumamount) come
        // from the members' orders.
        app.MapGet("/api/user/GetUser_Coutnt", (HttpRequest request) => store.Keyed(request, s =>
        {
            var members = Members(store, s).ToList();
            var orders = store.Rows("orders", s).Where(o => Row.Bool(o["sv_is_active"])).ToLookup(o => Row.Text(o["user_cardno"]));
            var spent = members.Select(m => Row.Copy(m, ("sv_mw_sumamount", orders[(string)m["member_id"]].Sum(o => Row.Dec(o["order_receivable"]))))).ToList();
            return Http.Ok(new JsonObject
            {
                ["ordercount"] = members.Sum(m => orders[(string)m["member_id"]].Count()),
                ["receivable_count"] = spent.Sum(m => (decimal)m["sv_mw_sumamount"]),
                ["topUser"] = new JsonArray(spent.Where(m => (decimal)m["sv_mw_sumamount"] > 0).OrderByDescending(m => (decimal)m["sv_mw_sumamount"]).Take(3).ToArray<JsonNode>()),
                ["usercount"] = members.Count,
                ["bircount"] = members.Count(m => BirthdayWithin(m, 1)),
                ["mbircount"] = members.Count(m => BirthdayWithin(m, 0)),
                ["blanceamount"] = members.Sum(m => Row.Dec(m["sv_mw_availableamount"]))
            });
        }));

        app.MapGet("/api/user/{memberId}", (string memberId, HttpRequest request) => store.Keyed(request, s =>
        {
            var member = Members(store, s).FirstOrDefault(m => (string)m["member_id"] == memberId);
            return member == null ? Http.Fail("会员不存在") : Http.Ok(member.DeepClone());
        }));

        // Add: the key is the last path segment; values is the new member_id.
        app.MapPost("/api/User/{token}", async (string token, HttpRequest request) =>
        {
            var body = await Http.Body(request) as JsonObject;
            return store.Keyed(token, s =>
            {
                if (string.IsNullOrEmpty((string)body?["sv_mr_name"])) return Http.Fail(NoName);
                var refused = Taken(store, s, body, null);
                if (refused != null) return refused;
                var member = body.DeepClone().AsObject();
                member["member_id"] = Store.NextId(store.Table("members"), "member_id").ToString();
                member["user_id"] = s.UserId;
                member["sv_mr_adddate"] = DateTime.Now;
                member["sv_isdelete"] = false;
                store.Table("members").Add(member);
                return Http.Ok(member["member_id"].DeepClone());
            });
        });

        // Update by member_id; the key is the last path segment.
        app.MapPut("/api/User/{token}", async (string token, HttpRequest request) =>
        {
            var body = await Http.Body(request) as JsonObject;
            return store.Keyed(token, s =>
            {
                var members = store.Table("members");
                var old = Members(store, s).FirstOrDefault(m => (string)m["member_id"] == (string)body?["member_id"]);
                if (old == null) return Http.Fail("会员不存在");
                var refused = Taken(store, s, body, old);
                if (refused != null) return refused;
                var member = body.DeepClone().AsObject();
                foreach (var kept in new[] { "user_id", "sv_mr_adddate", "sv_isdelete" }) member[kept] = old[kept]?.DeepClone();
                members[members.IndexOf(old)] = member;
                return Http.Ok(member["member_id"].DeepClone());
            });
        });

        // A new card for a member (body: member_id and the new sv_mr_cardno); values 1, or the refusal's code.
        app.MapPost("/api/User/Replacecardno", async (HttpRequest request) =>
        {
            var body = await Http.Body(request) as JsonObject;
            return store.Keyed(request, s =>
            {
                string id = (string)body?["member_id"], card = (string)body?["sv_mr_cardno"];
                var member = store.Table("members").OfType<JsonObject>().FirstOrDefault(m => (string)m["member_id"] == id);
                if (member == null) return Http.Fail("会员不存在");
                if (s.Clerk != null && (bool?)JsonNode.Parse((string)s.Clerk["sp_grouping_privilege"])?["Member"]?["ChangingTheCard"] != true)
                    return Http.Fail(NoPermission, NoPermission);
                if ((string)member["user_id"] != s.UserId) return Http.Fail(OtherShop, OtherShop);
                if ((string)member["sv_mr_cardno"] == card) return Http.Fail(SameCard, SameCard);
                if (Members(store, s).Any(m => (string)m["sv_mr_cardno"] == card)) return Http.Fail(CardInUse, CardInUse);
                member["sv_mr_cardno"] = card;
                member["sv_mr_status"] = 0;
                return Http.Ok(1);
            });
        });

        // One field of a member (body FormModel {name, value}), e.g. sv_mr_status = 1 when the card is lost.
        app.MapPost("/api/User/Updatememberregister", async (HttpRequest request) =>
        {
            var body = await Http.Body(request);
            return store.Keyed(request, s =>
            {
                var member = Members(store, s).FirstOrDefault(m => (string)m["member_id"] == request.Str("memberId"));
                var name = (string)body?["name"];
                if (member == null || string.IsNullOrEmpty(name)) return Http.Fail("会员不存在");
                member[name] = body["value"]?.DeepClone();
                return Http.Ok(true);
            });
        });

        app.MapPost("/api/user/DeleteMember", (HttpRequest request) => store.Keyed(request, s =>
        {
            var member = Members(store, s).FirstOrDefault(m => (string)m["member_id"] == request.Str("memberId"));
            if (member == null) return Http.Fail("会员不存在");
            member["sv_isdelete"] = true;
            member["sv_mr_modifier"] = request.Str("sv_mr_modifier");
            return Http.Ok(true);
        }));

        // Body sv_memberrechargerecord: the member's stored value grows by sv_mrr_money + sv_mrr_present and the top-up is
        // kept; AppRecharge (WeChat / Alipay) needs the customer's payment code (authcode).
        foreach (var path in new[] { "/rechargeable", "/rechargeable/AppRecharge" })
            app.MapPost(path, async (HttpRequest request) =>
            {
                var body = await Http.Body(request) as JsonObject;
                return store.Keyed(request, s =>
                {
                    var member = Members(store, s).FirstOrDefault(m => (string)m["member_id"] == (string)body?["member_id"]);
                    if (member == null) return Http.Fail("会员不存在");
                    decimal money = Row.Dec(body["sv_mrr_money"]), present = Row.Dec(body["sv_mrr_present"]);
                    if (money <= 0 || present < 0) return Http.Fail("充值金额有误");
                    // Only the presence of authcode is checked here: no WeChat or Alipay payment
                    // is collected with it, so the stored value always grows. A real payment-code
                    // charge goes through the payment service and can be refused.
                    if (path.EndsWith("AppRecharge") && string.IsNullOrEmpty((string)body["authcode"])) return Http.Fail("付款码不能为空");
                    var before = Row.Dec(member["sv_mw_availableamount"]);
                    member["sv_mw_availableamount"] = before + money + present;
                    var record = body.DeepClone().AsObject();
                    record["recharge_id"] = Store.NextId(store.Table("recharges"), "recharge_id");
                    record["user_id"] = s.UserId;
                    record["sv_mrr_amountbefore"] = before;
                    record["sv_mrr_amountafter"] = before + money + present;
                    record["sv_mrr_date"] = DateTime.Now;
                    record["sv_mrr_state"] = true;
                    foreach (var field in new[] { "sv_mr_cardno", "sv_mr_mobile", "sv_mr_name" }) record[field] = member[field]?.DeepClone();
                    store.Table("recharges").Add(record);
                    return Http.Ok(true);
                });
            });

        // A member's top-ups (intellitop_up), newest first, 20 a page.
        app.MapGet("/intelligent/GetSavingsList", (HttpRequest request) => store.Keyed(request, s =>
            Http.Ok(Row.Page(store.Rows("recharges", s).Where(r => (string)r["member_id"] == request.Str("member_id"))
                .OrderByDescending(r => (int)r["recharge_id"]), request.Int("page", 1), 20).Page)));

        // Body {FileName, UploadFileType, UserId, ImagesBytes (base64)} on the images address: the picture is kept and
        // the reply is its path (plain text), under which it is served.
        app.MapPost("/api/UploadImg/UpLoadKindeditorImgStream", async (HttpRequest request) =>
        {
            var body = await Http.Body(request);
            string name = Path.GetFileName((string)body?["FileName"] ?? ""), bytes = (string)body?["ImagesBytes"];
            if (name == "" || string.IsNullOrEmpty(bytes)) return Results.BadRequest("没有图片");
            var path = "/images/" + (string)body["UserId"] + "/" + name;
            lock (store.Gate) (store.Data["images"] ??= new JsonObject())[path] = bytes;
            return Results.Text(path);
        });
        // multipart/form-data: the picture (the field named after the file), userId, uploadFileType; values its path.
        app.MapPost("/api/UploadImg/CommonImg", async (HttpRequest request) =>
        {
            var form = await request.ReadFormAsync();
            var file = form.Files.FirstOrDefault();
            if (file == null || file.Length == 0) return Http.Fail("没有图片");
            using var bytes = new MemoryStream();
            await file.CopyToAsync(bytes);
            var path = "/images/" + form["userId"] + "/" + Guid.NewGuid().ToString("N") + Path.GetExtension(file.FileName);
            lock (store.Gate) (store.Data["images"] ??= new JsonObject())[path] = Convert.ToBase64String(bytes.ToArray());
            return Http.Ok(path);
        }).DisableAntiforgery();
        app.MapGet("/images/{user}/{name}", (string user, string name) =>
        {
            lock (store.Gate)
                return store.Data["images"]?["/images/" + user + "/" + name] is JsonNode bytes
                    ? Results.Bytes(Convert.FromBase64String((string)bytes), "image/" + Path.GetExtension(name).TrimStart('.'))
                    : Results.NotFound();
        });

        // A member's text messages (sms_smslist), newest first; beginDate / endDate / state narrow them when given.
        app.MapGet("/api/user/GetGetSmsSmsTotal", (HttpRequest request) => store.Keyed(request, s =>
        {
            int page = request.Int("pageIndex", 1), size = Math.Max(1, request.Int("pageSize", 20)), state = request.Int("state", 0);
            DateTime? begin = DateTime.TryParse(request.Str("beginDate"), out var b) ? b : null;
            DateTime? end = DateTime.TryParse(request.Str("endDate"), out var e) ? e : null;
            var rows = store.Rows("sms", s).Where(m => (string)m["member_id"] == request.Str("memberId")
                    && (state == 0 || (int)m["member_sate"] == state)
                    && (begin == null || (DateTime)m["sms_smslistdate"] >= begin)
                    && (end == null || (DateTime)m["sms_smslistdate"] <= end))
                .OrderByDescending(m => (DateTime)m["sms_smslistdate"]);
            return Http.Ok(Http.Copy(rows.Skip((page - 1) * size).Take(size)));
        }));
    }

    static IEnumerable<JsonObject> Members(Store store, Session session) =>
        store.Rows("members", session).Where(m => (bool?)m["sv_isdelete"] != true);

    /// <summary>Refuses a card number or mobile that another member of the shop holds.</summary>
    static IResult Taken(Store store, Session session, JsonObject member, JsonObject self)
    {
        var others = Members(store, session).Where(m => m != self).ToList();
        string card = (string)member?["sv_mr_cardno"], mobile = (string)member?["sv_mr_mobile"];
        if (!string.IsNullOrEmpty(card) && others.Any(m => (string)m["sv_mr_cardno"] == card)) return Http.Fail(CardTaken);
        if (!string.IsNullOrEmpty(mobile) && others.Any(m => (string)m["sv_mr_mobile"] == mobile)) return Http.Fail(MobileTaken);
        return null;
    }

    /// <summary>Whether the birthday falls in the next <paramref name="days"/> days (0: in this month).</summary>
    static bool BirthdayWithin(JsonNode member, int days)
    {
        if (!DateTime.TryParse(member["sv_mr_birthday"]?.ToString(), out var birthday)) return false;
        var today = DateTime.Today;
        return days == 0
            ? birthday.Month == today.Month
            : Enumerable.Range(0, days).Select(i => today.AddDays(i)).Any(d => d.Month == birthday.Month && d.Day == birthday.Day);
    }
}
