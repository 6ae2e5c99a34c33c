// Example: the ticketing client (GalreRa.Service.PriteniaApi) - login, events, price categories, paged tickets, one scan sent with Sync, server time.
// Usage: dotnet run --project examples/Tickets -- http://127.0.0.1:PORT USER PASSWORD
using System.Net;
using GalreRa.Helper;
using GalreRa.l12n;
using GalreRa.Local;
using GalreRa.Model;
using GalreRa.Service;

// Exit code 2 means bad usage, and 1 means the login failed.
if (args.Length < 3)
{
    Console.Error.WriteLine("usage: Tickets SERVER_URL USER PASSWORD");
    return 2;
}

// Scan times and ticket texts are phrased through the app's translations; without them the keys show.
Strings.InitWithJson(FindTranslations() ?? "{\"resources\":{\"string\":[]}}");

// Json reads the "server" and "apikey" settings; the key goes into "apikey" after the login.
UserSettings.Load(null, new Dictionary<string, string> { { "server", args[0].TrimEnd('/') }, { "apikey", "" } });
var api = PriteniaApi.Instance;
try
{
    // Only a WebException from the login is caught. Errors from later calls end the program.
    api.Login(args[1], args[2]);
}
catch (WebException e)
{
    Console.WriteLine("login failed: " + e.Message);
    return 1;
}
UserSettings.Put("apikey", Json.ApiKey);
Console.WriteLine("logged in as " + args[1]);

var events = api.GetEvents();
Console.WriteLine($"{events.Count} events:");
foreach (var ev in events)
    Console.WriteLine($"  {ev.Id} {ev.Name}, {ev.GetTimeString()}, {ev.TicketNumber} tickets, sections: {string.Join(", ", ev.EventReferences.Section.Select(s => s.Name))}");
Console.WriteLine("price categories: " + string.Join(", ", api.GetCategories().Select(c => $"{c.Id} {c.Name}")));

// The first event is used for the ticket, scan and sync steps.
var eventId = events.GetItemAt(0).Id;
// A page size of 2 makes even a few tickets span several pages.
PriteniaApi.QueryLimit = 2;
// Subscribed before GetTickets so that the progress of that call is printed.
api.LoadingProgress += (sender, e) => Console.WriteLine($"  progress: {e.NumericProgress} tickets");
Console.WriteLine($"tickets of event {eventId}, {PriteniaApi.QueryLimit} per page:");
var tickets = api.GetTickets(eventId, false, new CancellationTokenSource().Token);
foreach (var t in tickets)
    Print(t);

var ticket = tickets.GetItemAt(0);
// The scan time is three minutes in the past, in the same text format that ScanTime is read back
// from the server.
var scan = new Scan
{
    EventId = eventId, TicketCode = ticket.TicketCode, ScanTime = DateTime.Now.AddMinutes(-3).ToString("yyyy-MM-dd HH:mm:ss"),
    Action = "in", Result = Ticket.T_OK, Client = "example", CheckPoint = "Main entrance", Area = "Stalls",
    ClientType = 12, ClientVersion = "1.0",
};
Console.WriteLine("sending scan:");
Console.Write(Indent(scan.ToInfo()));
// Passing the newest Modified value of the loaded tickets asks Sync only for tickets changed after
// it.
var lastUpdate = tickets.Max(t => t.Modified);
var sync = api.Sync(new List<Scan> { scan }, new List<int> { eventId }, lastUpdate, 0);
Console.WriteLine($"sync since {lastUpdate}: {sync.Tickets.Count} changed tickets, {sync.ScanComposites.Count} scans");
// Each returned scan is copied onto its ticket from the same sync, so Print shows the last scan
// and whether the holder is inside.
foreach (var composite in sync.ScanComposites)
{
    Console.WriteLine($"  scan #{composite.ServerIdx} {composite.TicketCode} {composite.Action} {composite.Result} [{string.Join(", ", composite.VisitedAreas)}] {Toolbox.GetHumanReadableScanTime(composite.ScanTimeParsed)}");
    var scanned = sync.Tickets.FirstOrDefault(t => t.TicketCode == composite.TicketCode);
    if (scanned != null)
    {
        scanned.LastScanned = composite.ScanTime;
        // Any action other than "in" marks the ticket as outside.
        scanned.IsInside = composite.Action == "in";
    }
}
foreach (var t in sync.Tickets)
    Print(t);

Console.WriteLine("server time: " + api.GetServerTime().ToString("yyyy-MM-dd HH:mm:ss"));
return 0;

static void Print(Ticket t) =>
    Console.WriteLine($"  {t.TicketCode} {t.FullName} | {t.Category} {t.SectionName} {t.Row}/{t.Seat}" +
        (t.IsDiscount ? $" ({t.Discount})" : "") + (t.IsValid ? "" : " INVALID") +
        (string.IsNullOrEmpty(t.LastScanned) ? "" : $" | last scan {t.FormattedScanTime()}{(t.IsInside ? ", inside" : "")}"));

// Drops blank lines, strips a trailing '\r' and indents each remaining line by two spaces.
static string Indent(string text) => string.Concat(text.Split('\n').Where(l => l.Trim().Length > 0).Select(l => "  " + l.TrimEnd('\r') + "\n"));

// Walks up from the build output folder, then from the working folder, and returns the first
// English.txt found. Null leads to the empty translation set, so keys are shown as they are.
static string FindTranslations()
{
    // Jaldara/Assets/English.txt of the checkout this example is built in
    foreach (var start in new[] { AppContext.BaseDirectory, Directory.GetCurrentDirectory() })
        for (var dir = new DirectoryInfo(start); dir != null; dir = dir.Parent)
        {
            var file = Path.Combine(dir.FullName, "Jaldara", "Assets", "English.txt");
            if (File.Exists(file)) return File.ReadAllText(file);
        }
    return null;
}
