/*
 * Checks the settings screen. A new calendar, colour scheme and date reload the main screen on
 * leaving and hold after a new start; leaving unchanged must not reload. The first test relies on
 * the server offering the calendars "Main hall" and "Studio". It also relies on internal bookings
 * getting #43a047 under scheme 2.
 */
using System.Linq;
using GalreRa.Local;
using JaldaRa.Meta.Service;
using Xunit;

namespace Jaldara.Tests
{
    public class SettingsTests : AppTest
    {
        public SettingsTests(StandInServer server) : base(server)
        {
        }

        [Fact]
        public void NewCalendarSchemeAndDateReloadOnLeavingAndHoldAfterRestart()
        {
            SignIn();
            var screen = device.Menu("mi_settings");
            Assert.Equal("SettingsActivity", Activity);
            Assert.Contains("menuSpinner_calendarChoser [spinner] selected 0", screen);
            Assert.Contains("tx_version: \"Version 1.0 (1)\"", screen);
            Assert.Equal(new[] { "Main hall", "Studio" }, Rows("menuSpinner_calendarChoser"));

            device.Select("menuSpinner_calendarChoser", 1);
            device.Select("spinner_colorChoser", 2);
            device.Click("btn_date");
            // This date is the 5th of next month, as the grid check below shows. The cell index is
            // the count of leading cells before that month's first day, date.AddDays(-4), plus 4;
            // with 3 leading cells the 5th sits at index 7.
            var date = ThisMonth.AddMonths(1).AddDays(4);
            device.Date(date);
            screen = device.Back();

            Assert.Equal("MainFragmentHolderActivity", Activity);
            Assert.Contains(date.ToString("MMMM yyyy"), screen);
            Assert.Equal("Studio", SimpleCultureManager.CurrentCalendar.Name);
            Assert.All(SimpleCultureManager.BookingsOfCurrentCalendar.Where(b => b.Type == "internal"), b => Assert.Equal("#43a047", b.Color));
            Assert.StartsWith("5  ●", Rows("gridview2")[CalendarLogic.Helper.Helper.FindInsertAmountForMonday(date.AddDays(-4)) + 4]);

            // Resetting the scheme rules out a leftover value, so after Start it can only come
            // from the saved settings.
            SimpleCultureManager.CurrentColorScheme = 0; // as in a new process
            Start();
            // The form is prefilled from the login SignIn saved, so one click signs in.
            device.Click("btn_login");
            Assert.Equal("Studio", SimpleCultureManager.CurrentCalendar.Name);
            Assert.Equal(2, SimpleCultureManager.CurrentColorScheme);
            Assert.All(SimpleCultureManager.BookingsOfCurrentCalendar.Where(b => b.Type == "internal"), b => Assert.Equal("#43a047", b.Color));
            screen = device.Menu("mi_settings");
            Assert.Contains("menuSpinner_calendarChoser [spinner] selected 1", screen);
            Assert.Contains("spinner_colorChoser [spinner] selected 2", screen);
        }

        [Fact]
        public void LeavingSettingsUnchangedFinishesWithoutAReload()
        {
            SignIn();
            device.Menu("mi_settings");

            device.Back();

            Assert.Equal("MainFragmentHolderActivity", Activity);
            // An empty appointments.lst is taken as the sign that leaving loaded no bookings.
            Assert.Equal(string.Empty, XamarinFileAccess.ReadStringFromFile("appointments.lst"));
            Assert.Equal(0, SimpleCultureManager.CurrentColorScheme);
        }
    }
}
