/*
 * Tests LogicCore against the shared server without any UI. Every LogicCore call takes a callback,
 * and Run turns it into a blocking wait for the LogicEventArgs. The constructor empties
 * settings.cfg, loads the English strings into SimpleCultureManager and sets the server URL, so
 * each test starts signed out against a known server. Tests then change the server setting or
 * Json.ApiKey mid-test to provoke failures and check Success and Message.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using GalreRa.l12n;
using GalreRa.Local;
using GalreRa.Logic;
using GalreRa.Model.KkApi;
using GalreRa.Service;
using JaldaRa.Meta.Logic;
using JaldaRa.Meta.Service;
using Xunit;

namespace Jaldara.Tests
{
    /// <summary>
    /// The "server" collection supplies the shared StandInServer. xUnit runs a collection's tests
    /// one after another, which the static UserSettings and LogicCore.Instance need.
    /// </summary>
    [Collection("server")]
    public class LogicCoreTests
    {
        /// <summary>
        /// The credentials the server accepts; SignInTests and TicketingClientTests reuse them.
        /// </summary>
        public const string User = "anna";
        public const string Password = "secret1";

        private readonly StandInServer server;

        public LogicCoreTests(StandInServer server)
        {
            this.server = server;
            XamarinFileAccess.WriteStringToFile(string.Empty, "settings.cfg");
            SimpleCultureManager.Init(new XamarinLocalStorage(), new XamarinLocalSettings(),
                File.ReadAllText(Path.Combine(AppContext.BaseDirectory, "Assets", "English.txt")));
            UserSettings.Put("server", server.Url);
        }

        /// <summary>
        /// Runs one LogicCore call and waits for its Finished event from the background thread.
        /// </summary>
        public static LogicEventArgs Run(Action<EventHandler<LogicEventArgs>> call)
        {
            var done = new TaskCompletionSource<LogicEventArgs>();
            // TrySetResult keeps only the first Finished result. If none arrives within 30
            // seconds, the assert fails with "no callback".
            call((sender, args) => done.TrySetResult(args));
            Assert.True(done.Task.Wait(TimeSpan.FromSeconds(30)), "no callback");
            return done.Task.Result;
        }

        private void SignIn()
        {
            // The third argument asks to keep the login, which the first test checks through the
            // stored username.
            Assert.True(Run(cb => LogicCore.Instance.Login(User, Password, true, cb)).Success);
        }

        [Fact]
        public void SignInLoadsTheInitialDataset()
        {
            SignIn();
            Assert.Equal(User, UserSettings.GetString("username"));

            Assert.True(Run(LogicCore.Instance.InitDataset).Success);

            Assert.NotEmpty(SimpleCultureManager.Calendars);
            Assert.Contains(SimpleCultureManager.CurrentCalendar, SimpleCultureManager.Calendars);
            Assert.NotEmpty(SimpleCultureManager.BookingsOfCurrentCalendar);
        }

        [Fact]
        public void WrongPasswordOrNoServerFailsAndUnsavedLoginIsForgotten()
        {
            var wrong = Run(cb => LogicCore.Instance.Login(User, "wrong", false, cb));
            Assert.False(wrong.Success);
            Assert.Equal(Strings.Get("wrong_credentials"), wrong.Message);
            Assert.False(UserSettings.Contains("username"));
            // The unsaved login leaves a password entry in the settings, but with an empty value.
            Assert.Equal(string.Empty, new XamarinLocalSettings().GetSettings()["password"]);

            UserSettings.Put("server", "http://127.0.0.1:1");
            var unreachable = Run(cb => LogicCore.Instance.Login(User, Password, true, cb));
            Assert.False(unreachable.Success);
            Assert.Equal(Strings.Get("no_connection"), unreachable.Message);
        }

        [Fact]
        public void RefusedKeyAndFailedRequestsReportTheirMessages()
        {
            SignIn();
            // Web failures report raw keys such as access_denied and no_data_loaded. The non-web
            // failures further down report English text instead.
            Json.ApiKey = "not-a-session";
            Assert.Equal("access_denied", Run(LogicCore.Instance.GetCalendars).Message);

            SignIn();
            // Both a path the server lacks and a host that does not answer end in no_data_loaded.
            UserSettings.Put("server", server.Url + "/nothing-here");
            var missing = Run(LogicCore.Instance.GetCalendars);
            Assert.False(missing.Success);
            Assert.Equal("no_data_loaded", missing.Message);

            UserSettings.Put("server", "http://127.0.0.1:1");
            Assert.Equal("no_data_loaded", Run(cb => LogicCore.Instance.GetEvent("1", cb)).Message);

            // Failures that are no web errors (here a server setting that is no address) end in a callback too.
            UserSettings.Put("server", "no address");
            Assert.Equal("No data loaded", Run(cb => LogicCore.Instance.GetOneContact("1", cb)).Message);
            Assert.Equal("No data loaded", Run(cb => LogicCore.Instance.GetAllocations("b7", cb)).Message);
            Assert.Equal(Strings.Get("no_connection"), Run(cb => LogicCore.Instance.Login(User, Password, true, cb)).Message);
        }

        [Fact]
        public void LoadedBookingsAreKeptInLocalStorage()
        {
            // Emptying appointments.lst first makes the null result below, and every later read,
            // depend only on this test's load.
            XamarinFileAccess.WriteStringToFile(string.Empty, "appointments.lst");
            Assert.Null(new XamarinLocalStorage().LoadAppointmentById("e1"));
            SignIn();
            Assert.True(Run(LogicCore.Instance.InitDataset).Success);
            Assert.True(Run(cb => LogicCore.Instance.GetBookings(SimpleCultureManager.CurrentCalendar.Id, cb)).Success);
            var loaded = SimpleCultureManager.BookingsOfCurrentCalendar.Select(b => b.BookingId).ToList();
            var first = SimpleCultureManager.BookingsOfCurrentCalendar[0];

            // This new instance starts with an empty list. The checks below pass only if
            // LoadAppointments returns what the earlier load stored, not this list.
            var storage = new XamarinLocalStorage { Appointments = new List<Booking>() };
            XamarinFileAccess.WriteStringToFile(string.Empty, "contacts.lst");
            Assert.Null(storage.LoadContactById("1"));

            Assert.Equal(loaded, storage.LoadAppointments().Select(b => b.BookingId));
            // The lookup goes by EventId, while the list comparison above compares BookingId.
            var byId = storage.LoadAppointmentById(first.EventId);
            Assert.Equal(first.EventId, byId.EventId);
            Assert.Equal(first.Start, byId.Start);
        }
    }
}
