/*
 * Exercises PriteniaApi directly against the shared server. LogIn sets Json.ApiKey and copies it
 * into the apikey setting, then events, categories, paged tickets and a scan sync are fetched.
 * QueryLimit and totalTicketCount are static, so paging is checked against the count read before
 * the call. LoadingProgress handlers are detached again because PriteniaApi.Instance outlives the
 * test. The last test checks ticket names and scan-time phrasing with no server.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Net;
using System.Threading;
using GalreRa.Helper;
using GalreRa.l12n;
using GalreRa.Local;
using GalreRa.Model;
using GalreRa.Service;
using Xunit;

namespace Jaldara.Tests
{
    [Collection("server")]
    public class TicketingClientTests
    {
        public TicketingClientTests(StandInServer server)
        {
            // Settings start from just these two values, with an empty key until LogIn stores one.
            UserSettings.Load(null, new Dictionary<string, string> { { "server", server.Url }, { "apikey", string.Empty } });
            Strings.InitWithJson(System.IO.File.ReadAllText(System.IO.Path.Combine(AppContext.BaseDirectory, "Assets", "English.txt")));
        }

        private static void LogIn()
        {
            Assert.True(PriteniaApi.Instance.Login(LogicCoreTests.User, LogicCoreTests.Password));
            UserSettings.Put("apikey", Json.ApiKey);
        }

        [Fact]
        public void ListsEventsPagesTicketsAndSyncsScans()
        {
            LogIn();
            var events = PriteniaApi.Instance.GetEvents();
            Assert.NotEmpty(events);
            Assert.NotEmpty(PriteniaApi.Instance.GetCategories());

            var progress = new List<int>();
            ProgressEventHandler onProgress = (sender, args) => progress.Add(args.NumericProgress);
            PriteniaApi.Instance.LoadingProgress += onProgress;
            // With a page size of 2 and, say, 5 tickets, three pages report progress, (5 + 1) / 2
            // = 3. The last report is the earlier total plus 5.
            PriteniaApi.QueryLimit = 2;
            var before = PriteniaApi.totalTicketCount;
            var eventId = events.First(e => e.TicketNumber > 0).Id;
            var tickets = PriteniaApi.Instance.GetTickets(eventId, false, CancellationToken.None);
            PriteniaApi.Instance.LoadingProgress -= onProgress;

            Assert.True(tickets.Count > 2);
            Assert.Equal((tickets.Count + 1) / 2, progress.Count);
            Assert.Equal(before + tickets.Count, progress.Last());

            var ticket = tickets.GetItemAt(0);
            var scanTime = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss", CultureInfo.InvariantCulture);
            var scan = new Scan { EventId = eventId, TicketCode = ticket.TicketCode, ScanTime = scanTime, Action = "in", Result = Ticket.T_OK, Client = "tests", CheckPoint = "gate", Area = "hall" };
            // The sync must list this scan with a server index above zero and return some tickets.
            var sync = PriteniaApi.Instance.Sync(new List<Scan> { scan }, new List<int> { eventId }, "2001-01-01 00:00:00", 0);

            Assert.Contains(sync.ScanComposites, c => c.TicketCode == ticket.TicketCode && c.ServerIdx > 0);
            Assert.NotEmpty(sync.Tickets);
            // Server time is accepted within five minutes of the local clock either way.
            Assert.InRange(PriteniaApi.Instance.GetServerTime(), DateTime.Now.AddMinutes(-5), DateTime.Now.AddMinutes(5));
        }

        [Fact]
        public void CancelledPagingStopsAfterOnePageAndWrongLoginThrows()
        {
            LogIn();
            PriteniaApi.QueryLimit = 2;
            var eventId = PriteniaApi.Instance.GetEvents().First(e => e.TicketNumber > 0).Id;
            using (var cancelled = new CancellationTokenSource())
            {
                // The token is cancelled before the call, yet one page of 2 still comes back.
                cancelled.Cancel();
                Assert.Equal(2, PriteniaApi.Instance.GetTickets(eventId, false, cancelled.Token).Count);
            }

            // A refused login throws WebException here rather than returning false, and leaves
            // ClientIsAuthenticated false.
            Assert.Throws<WebException>(() => PriteniaApi.Instance.Login(LogicCoreTests.User, "wrong"));
            Assert.False(PriteniaApi.ClientIsAuthenticated);
        }

        [Fact]
        public void TicketsAndScansArePhrasedForPeople()
        {
            // Last name comes first, a blank part is dropped, and Company is used when no name is
            // set.
            Assert.Equal("Doe, Jane", new Ticket { FirstName = "Jane", LastName = "Doe" }.FullName);
            Assert.Equal("Doe", new Ticket { LastName = "Doe" }.FullName);
            Assert.Equal("Jane", new Ticket { FirstName = "Jane", LastName = " " }.FullName);
            Assert.Equal("Acme", new Ticket { Company = "Acme" }.FullName);
            // "yyyy-MM-dd HH:mm:ss" becomes the time, the clock word and day.month.year; no scan
            // time gives an empty string.
            Assert.Equal("19:30 " + Strings.Get("clock") + " - 05.03.2024", new Ticket { LastScanned = "2024-03-05 19:30:00" }.FormattedScanTime());
            Assert.Equal(string.Empty, new Ticket().FormattedScanTime());

            var now = DateTime.Now;
            // Under a minute counts seconds, and 90 seconds shows as 1 minute. Another day shows
            // day.month and the hour without a leading zero.
            Assert.Equal("10 " + Strings.Get("seconds") + " " + Strings.Get("ago"), Toolbox.GetHumanReadableScanTime(now.AddSeconds(-10)));
            Assert.Equal("1 " + Strings.Get("minute") + " " + Strings.Get("ago"), Toolbox.GetHumanReadableScanTime(now.AddSeconds(-90)));
            Assert.Equal("5 " + Strings.Get("minutes") + " " + Strings.Get("ago"), Toolbox.GetHumanReadableScanTime(now.AddMinutes(-5)));
            var earlier = new DateTime(2024, 3, 5, 9, 5, 0);
            Assert.Equal(Strings.Get("on") + " 5.3. " + Strings.Get("at") + " 9:05", Toolbox.GetHumanReadableScanTime(earlier));
            // Minute 61 of today is 1:01. Before 2 o'clock that moment is under an hour ago or
            // still ahead and would be phrased otherwise, so the check is skipped.
            if (now.Hour >= 2)
            {
                var today = now.Date.AddMinutes(61);
                Assert.Equal(Strings.Get("at") + " 1:01", Toolbox.GetHumanReadableScanTime(today));
            }
        }
    }
}
