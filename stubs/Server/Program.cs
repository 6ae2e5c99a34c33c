// Stand-in for the booking server and the ticketing server that the client code in GalreRa
// calls (see /work/shared/STUBS.md); not a real server. Serves both from one data file; session
// keys and posted scans live in memory only.
// Usage: dotnet run --project stubs/Server -- PORT [DATAFILE]   (DATAFILE: data.json next to the program)
// Dates in the data file are relative to today, see its "_comment": "M/D HH:mm" is day D (clamped to
// the month's last day) of the month M months after the current one, "dN HH:mm" is N days after today.
using System.Globalization;
using System.Net;
using System.Security.Cryptography;
using System.Text;
using System.Text.RegularExpressions;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

const string F = "yyyy-MM-dd HH:mm:ss";
const int MaxLimit = 500;
var inv = CultureInfo.InvariantCulture;
if (args.Length < 1 || !int.TryParse(args[0], out var port))
{
    Console.Error.WriteLine("usage: Server PORT [DATAFILE]");
    return 2;
}
var data = JObject.Parse(File.ReadAllText(args.Length > 1 ? args[1] : Path.Combine(AppContext.BaseDirectory, "data.json")));
var sessions = new Dictionary<string, (string Server, JToken User)>();
var scans = new List<JObject>();
var serverIdx = 0;
var tickets = data["tx"]["tickets"].Cast<JObject>().ToList();
foreach (var t in tickets) t["modified"] = When(t["modified"]).ToString(F);

var listener = new HttpListener();
listener.Prefixes.Add($"http://127.0.0.1:{port}/");
listener.Start();
Console.WriteLine($"listening on http://127.0.0.1:{port}/");
while (true)
{
    var ctx = listener.GetContext();
    int status;
    string body;
    try { (status, body) = Handle(ctx.Request); }
    catch (Exception e) { (status, body) = (400, new JObject { ["success"] = false, ["error_message"] = e.Message, ["errorCode"] = 400, ["errorMessage"] = e.Message }.ToString()); }
    Console.WriteLine($"{ctx.Request.HttpMethod} {ctx.Request.Url.AbsolutePath} -> {status}");
    var bytes = Encoding.UTF8.GetBytes(body);
    try
    {
        ctx.Response.StatusCode = status;
        ctx.Response.ContentType = "application/json; charset=utf-8";
        ctx.Response.ContentLength64 = bytes.Length;
        ctx.Response.OutputStream.Write(bytes);
        ctx.Response.Close();
    }
    catch (Exception e) when (e is IOException || e is HttpListenerException) { } // the client went away
}

// ---------------------------------------------------------------- dispatch

(int, string) Handle(HttpListenerRequest rq)
{
    var path = rq.Url.AbsolutePath.Trim('/');
    string Q(string name) => rq.QueryString[name] ?? "";
    if (path.StartsWith("1/")) return (200, Ticketing(path, rq, Q).ToString(Formatting.None));

    // booking server: replies in { success, data, error_message }, key as RKSID
    if (path == "app/index/jsonlogin")
    {
        var u = FindUser(Q("login"), Q("password"));
        return u == null ? Kk(false, null, "Wrong user name or password.")
                         : Kk(true, new[] { new JObject { ["api_key"] = NewKey("booking", u) } });
    }
    if (!sessions.TryGetValue(Q("RKSID"), out var s) || s.Server != "booking")
        return (403, Kk(false, null, "Access denied.").Item2);
    var id = Q("id");
    switch (path)
    {
        case "app/index/jsongetbasedata":
            return Kk(true, new[] { new JObject { ["calendars"] = data["calendars"] } });
        case "app/calendar/jsongetbookings":
            var from = DateTime.ParseExact(Q("startdate"), "yyyy-MM-dd", inv);
            var to = DateTime.ParseExact(Q("enddate"), "yyyy-MM-dd", inv).AddDays(1);
            var cal = Q("calendar_id");
            int.TryParse(Q("color_theme"), out var theme);
            return Kk(true, Bookings().Where(b => ((string)b["calendar"] == cal || (string)b["calendar"] == "*")
                && When(b["start"]) < to && When(b["end"]) > from).Select(b => BookingJson(b, theme)));
        case "app/booking/jsonget":
            return One(Bookings().FirstOrDefault(b => (string)b["id"] == id), b => BookingJson(b, 0), "Booking");
        case "app/booking/jsongetbyeventid":
            return Kk(true, Bookings().Where(b => (string)b["event"] == Q("event_id")).Select(b => BookingJson(b, 0)));
        case "app/booking/jsongetallocations":
            return One(Bookings().FirstOrDefault(b => (string)b["id"] == id), AllocationsJson, "Booking", true);
        case "app/event/jsonget":
            return One(FindEvent(id), e => new JObject
            {
                ["event_id"] = e["event_id"], ["title"] = e["title"], ["note"] = e["note"] ?? "",
                ["internal_contact_id"] = e["internal_contact_id"] ?? "", ["internal_contact_name"] = ContactName(e["internal_contact_id"]),
                ["external_contact_id"] = e["external_contact_id"] ?? "", ["external_contact_name"] = ContactName(e["external_contact_id"]),
            }, "Event");
        case "freefield/jsongetgroups":
            // a bare list of tabs, no envelope
            var ev = Q("type") == "event" ? FindEvent(id) : null;
            return (200, new JArray((ev?["tabs"] ?? new JArray()).Select(TabJson)).ToString(Formatting.None));
        case "app/contact/jsonindex":
            var text = Q("query").Trim();
            return Kk(true, data["contacts"].Where(c => Matches(c, text))
                .OrderBy(c => (string)c["surname"]).ThenBy(c => (string)c["forename"]).Select(ContactJson));
        case "app/contact/jsonget":
            return One(data["contacts"].FirstOrDefault(c => (string)c["contact_id"] == id), ContactJson, "Contact");
    }
    return (404, Kk(false, null, "Unknown call " + path).Item2);
}

(int, string) Kk(bool success, IEnumerable<JToken> items, string error = "") =>
    (200, new JObject { ["success"] = success, ["data"] = new JArray((items ?? Enumerable.Empty<JToken>()).ToArray()), ["error_message"] = error }.ToString(Formatting.None));

(int, string) One(JToken record, Func<JToken, object> toJson, string what, bool list = false) =>
    record == null ? Kk(false, null, what + " not found.")
    : Kk(true, list ? (IEnumerable<JToken>)toJson(record) : new[] { (JToken)toJson(record) });

// ---------------------------------------------------------------- booking server records

IEnumerable<JToken> Bookings() => data["bookings"].OrderBy(b => When(b["start"]));

JToken FindEvent(string id) => data["events"].FirstOrDefault(e => (string)e["event_id"] == id);

JToken FindUser(string login, string password) =>
    data["users"].FirstOrDefault(u => (string)u["login"] == login && (string)u["password"] == password);

string NewKey(string server, JToken user)
{
    var key = Convert.ToHexString(RandomNumberGenerator.GetBytes(16)).ToLowerInvariant();
    sessions[key] = (server, user);
    return key;
}

JObject BookingJson(JToken b, int theme)
{
    var ev = FindEvent((string)b["event"]);
    var colors = data["colors"];
    var color = theme switch
    {
        0 => colors["state"][(string)b["state"]],
        1 => colors["bookingtype"][(string)b["bookingtype"]],
        2 => ev == null ? null : colors["eventtype1"][(string)ev["type1"]],
        3 => ev == null ? null : colors["eventtype2"][(string)ev["type2"]],
        4 => data["users"].FirstOrDefault(u => (string)u["login"] == (string)b["user"])?["color"],
        _ => null,
    };
    return new JObject
    {
        ["booking_id"] = b["id"], ["event_id"] = (string)b["event"] ?? "",
        ["event_title"] = ev?["title"] ?? b["title"], ["event_note"] = ev?["note"] ?? b["note"] ?? "",
        ["booking_note"] = b["note"] ?? "", ["bookingtype"] = b["bookingtype"], ["bookingstate"] = b["state"],
        ["type"] = ev == null ? "external" : "internal",
        ["starttime"] = When(b["start"]).ToString(F), ["endtime"] = When(b["end"]).ToString(F),
        ["color"] = color ?? colors["default"], ["display_subtle"] = (bool?)b["subtle"] ?? false,
    };
}

IEnumerable<JToken> AllocationsJson(JToken b) => (b["alloc"] ?? new JArray()).Select((a, i) =>
{
    var r = data["resources"][(string)a["res"]];
    return (JToken)new JObject
    {
        ["allocation_id"] = $"{b["id"]}-{i + 1}", ["booking_id"] = b["id"], ["resource_id"] = a["res"],
        ["resource_name"] = r["name"], ["resource_type"] = r["type"], ["num_resources"] = ((int?)a["n"] ?? 1).ToString(inv),
        ["equal_bookingtimes"] = a["start"] == null,
        ["starttime"] = When(a["start"] ?? b["start"]).ToString(F), ["endtime"] = When(a["end"] ?? b["end"]).ToString(F),
        ["alloc_type"] = a["alloc_type"] ?? "fixed", ["note"] = a["note"] ?? "",
    };
});

JObject TabJson(JToken t)
{
    var groups = t["groups"].Select(g => GroupJson(g, t["id"])).ToList();
    return new JObject
    {
        ["type"] = "tab", ["id"] = t["id"], ["text"] = t["text"],
        ["num_fields"] = groups.Sum(g => (int)g["num_fields"]),
        ["num_fields_with_content"] = groups.Sum(g => (int)g["num_fields_with_content"]),
        ["items"] = new JArray(groups),
    };
}

JObject GroupJson(JToken g, JToken tabId)
{
    var fields = g["fields"].Select(f => new JObject
    {
        ["id"] = f["id"], ["text"] = f["text"], ["content"] = f["content"] ?? "", ["download_url"] = f["download_url"] ?? "",
        ["changed_at"] = f["changed_at"] == null ? "" : When(f["changed_at"]).ToString(F),
        ["changed_by"] = (string)data["users"].FirstOrDefault(u => (string)u["login"] == (string)f["changed_by"])?["name"] ?? "",
    }).ToList();
    return new JObject
    {
        ["type"] = "group", ["id"] = g["id"], ["tab_id"] = tabId, ["text"] = g["text"], ["num_fields"] = fields.Count,
        ["num_fields_with_content"] = fields.Count(f => !string.IsNullOrWhiteSpace((string)f["content"]) || !string.IsNullOrWhiteSpace((string)f["download_url"])),
        ["items"] = new JArray(fields),
    };
}

string[] ContactFields() => ["contact_id", "forename", "surname", "display_name", "email0", "email1",
    "phone_number0", "phone_number1", "mobile_number0", "mobile_number1", "website", "note"];

JToken ContactJson(JToken c) => new JObject(ContactFields().Select(n => new JProperty(n, (string)c[n] ?? "")));

bool Matches(JToken c, string text)
{
    // names, display name, numbers and e-mails; numbers also match with the spaces left out
    var squeezed = text.Replace(" ", "");
    return ContactFields().Skip(1).Take(9).Select(n => (string)c[n] ?? "").Any(v =>
        v.Contains(text, StringComparison.OrdinalIgnoreCase)
        || (IsNumber(v) && squeezed.Length > 0 && v.Replace(" ", "").Contains(squeezed, StringComparison.OrdinalIgnoreCase)));
    static bool IsNumber(string v) => v.StartsWith('+') || v.Length > 0 && char.IsDigit(v[0]);
}

string ContactName(JToken id)
{
    var c = data["contacts"].FirstOrDefault(x => (string)x["contact_id"] == (string)id);
    return c == null ? "" : $"{c["forename"]} {c["surname"]}".Trim();
}

// ---------------------------------------------------------------- ticketing server

JObject Ticketing(string path, HttpListenerRequest rq, Func<string, string> Q)
{
    var body = rq.HasEntityBody ? new StreamReader(rq.InputStream, Encoding.UTF8).ReadToEnd() : "";
    if (path == "1/system/apikey")
    {
        var w = body == "" ? null : JObject.Parse(body)["data"]?.FirstOrDefault();
        var u = FindUser((string)w?["username"], (string)w?["password"]);
        if (u == null) return Rx(null, 401, "Unauthorized", "Wrong user name or password.");
        return Rx(new[] { new JObject { ["username"] = w["username"], ["type"] = w["type"], ["apikey"] = NewKey("ticketing", u) } });
    }
    if (!sessions.TryGetValue(rq.Headers["x-api-key"] ?? "", out var s) || s.Server != "ticketing")
        return Rx(null, 403, "Forbidden", "Missing or invalid API key.");
    var onlyValid = Q("valid") == "1";
    if (path == "1/system/time")
        return Rx(new[] { new JObject { ["time"] = DateTime.Now.ToString(F), ["timestamp"] = DateTimeOffset.Now.ToUnixTimeSeconds().ToString(inv) } });
    if (path == "1/entry/event")
        return Rx(data["tx"]["events"].Select(e => new JObject
        {
            ["id"] = e["id"], ["modified"] = When(e["modified"]).ToString(F), ["organizerId"] = e["organizerId"], ["name"] = e["name"],
            ["startdate"] = When(e["start"]).ToString("yyyy-MM-dd"), ["starttime"] = When(e["start"]).ToString("HH:mm:ss"),
            ["enddate"] = When(e["end"]).ToString("yyyy-MM-dd"), ["endtime"] = When(e["end"]).ToString("HH:mm:ss"),
            ["genreId"] = e["genreId"], ["eventgroupId"] = e["eventgroupId"], ["imageUrl"] = e["imageUrl"] ?? "",
            ["ticketnumber"] = tickets.Count(t => (int)t["eventId"] == (int)e["id"]),
            ["references"] = new JObject { ["section"] = e["sections"] },
        }));
    if (path == "1/entry/priceproperty")
        return Rx(data["tx"]["categories"]);
    var m = Regex.Match(path, @"^1/entry/event/(\d+)/ticket$");
    if (m.Success)
    {
        var eventId = int.Parse(m.Groups[1].Value);
        if (TxEvent(eventId) == null) return Rx(null, 404, "Not Found", $"No event {eventId}.");
        int.TryParse(Q("page"), out var page);
        int.TryParse(Q("limit"), out var limit);
        limit = limit <= 0 ? 100 : Math.Min(limit, MaxLimit);
        var since = Time(Q("lastupdate"));
        var all = tickets.Where(t => (int)t["eventId"] == eventId && Time((string)t["modified"]) >= since
            && (!onlyValid || ((bool?)t["isValid"] ?? true))).ToList();
        return Rx(all.Skip(Math.Max(page, 0) * limit).Take(limit).Select(TicketJson), page: page, limit: limit, total: all.Count);
    }
    if (path == "1/entry/sync" && rq.HttpMethod == "POST")
    {
        var ids = Q("eventId").Split(',', StringSplitOptions.RemoveEmptyEntries).Select(int.Parse).ToHashSet();
        var now = DateTime.Now.ToString(F);
        foreach (var sc in (body == "" ? null : JObject.Parse(body)["data"]) ?? new JArray())
        {
            var stored = new JObject();
            foreach (var n in new[] { "eventId", "scantime", "ticketcode", "action", "result", "client", "checkpoint", "area" })
                stored[n] = sc[n];
            stored["serveridx"] = ++serverIdx;
            scans.Add(stored);
            var ticket = tickets.FirstOrDefault(t => (string)t["ticketcode"] == (string)sc["ticketcode"]);
            if (ticket != null) ticket["modified"] = now;
        }
        int.TryParse(Q("serveridx"), out var fromIdx);
        var since = Time(Q("lastupdate"));
        var changed = tickets.Where(t => ids.Contains((int)t["eventId"]) && Time((string)t["modified"]) >= since
            && (!onlyValid || ((bool?)t["isValid"] ?? true)));
        var composites = scans.Where(x => (int)x["serveridx"] > fromIdx && (ids.Count == 0 || ids.Contains((int?)x["eventId"] ?? 0)));
        return Rx(new[] { new JObject
        {
            ["ticket"] = new JArray(changed.Select(TicketJson)),
            ["scancomposite"] = new JArray(composites.Select(Composite)),
        } });
    }
    return Rx(null, 404, "Not Found", "Unknown call " + path);
}

JObject Rx(IEnumerable<JToken> items, int code = 0, string description = "", string message = "", int page = 0, int limit = 0, int? total = null)
{
    var list = new JArray((items ?? Enumerable.Empty<JToken>()).ToArray());
    return new JObject
    {
        ["errorCode"] = code, ["errorDescription"] = description, ["errorMessage"] = message,
        ["page"] = page, ["limit"] = limit == 0 ? list.Count : limit, ["maxlimit"] = MaxLimit,
        ["totalitems"] = total ?? list.Count, ["tsServer"] = DateTime.Now, ["data"] = list,
    };
}

JToken TxEvent(int id) => data["tx"]["events"].FirstOrDefault(e => (int)e["id"] == id);

JToken TicketJson(JObject t)
{
    var o = (JObject)t.DeepClone();
    var section = TxEvent((int)t["eventId"])?["sections"].FirstOrDefault(x => (int)x["id"] == (int?)t["sectionId"]);
    o["isValid"] = (bool?)t["isValid"] ?? true;
    o["isPermitted"] = (bool?)t["isPermitted"] ?? true;
    o["isDiscount"] = t["discountId"] != null;
    o["category"] = data["tx"]["categories"].FirstOrDefault(c => (int)c["id"] == (int?)t["categoryId"])?["name"];
    o["sectionname"] = section?["name"];
    o["seatcode"] = t["row"] == null ? "" : $"{t["sectionId"]}-{t["row"]}-{t["seat"]}";
    o["references"] = new JObject
    {
        ["scancomposite"] = new JArray(scans.Where(x => (string)x["ticketcode"] == (string)t["ticketcode"]).Select(Composite)),
    };
    return o;
}

JToken Composite(JObject x) => new JObject
{
    ["scantime"] = x["scantime"], ["ticketcode"] = x["ticketcode"], ["action"] = x["action"], ["result"] = x["result"],
    ["client"] = x["client"], ["serveridx"] = x["serveridx"],
    ["visitedAreas"] = new JArray(string.IsNullOrEmpty((string)x["area"]) ? Array.Empty<string>() : new[] { (string)x["area"] }),
};

// ---------------------------------------------------------------- dates

DateTime Time(string text) => DateTime.TryParse(text, inv, DateTimeStyles.None, out var d) ? d : DateTime.MinValue;

DateTime When(JToken rel)
{
    var parts = ((string)rel).Split(' ', StringSplitOptions.RemoveEmptyEntries);
    var time = parts.Length > 1 ? TimeSpan.Parse(parts[1], inv) : TimeSpan.Zero;
    var today = DateTime.Today;
    if (parts[0].StartsWith('d')) return today.AddDays(int.Parse(parts[0][1..], inv)) + time;
    var md = parts[0].Split('/');
    var month = new DateTime(today.Year, today.Month, 1).AddMonths(int.Parse(md[0], inv));
    return month.AddDays(Math.Min(int.Parse(md[1], inv), DateTime.DaysInMonth(month.Year, month.Month)) - 1) + time;
}
