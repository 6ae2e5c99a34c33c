/*
 * Tests the month calendar: the grid and day list shown after sign-in, the grid adapter on its
 * own, month swipes and the reload menu. On screen, each grid cell reads as its day number, its
 * coloured dots, sometimes a plus, and a background. Cell finds a day's row by adding the current
 * month's Monday-first padding to the day's index. The swipe and reload tests also check the
 * booking span and list kept in SimpleCultureManager and the bookings saved to appointments.lst.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using CalendarComponent.Droid;
using GalreRa.Local;
using GalreRa.Model.KkApi;
using JaldaRa.Meta.Service;
using Xunit;

namespace Jaldara.Tests
{
    public class CalendarTests : AppTest
    {
        public CalendarTests(StandInServer server) : base(server)
        {
        }

        /// <summary>
        /// Matches a cell of the 14th: the day, two spaces, then three dots each with a six-digit
        /// hex colour, then a plus. Nothing after the plus is checked.
        /// </summary>
        private const string ThreeDotsAndPlus = "^14  ●#[0-9A-F]{6} ●#[0-9A-F]{6} ●#[0-9A-F]{6} \\+";

        private string Cell(int day)
        {
            // For example, a month starting on a Sunday has 6 blanks, so day 14 is row 6 + 14 − 1
            // = 19.
            return Rows("gridview2")[CalendarLogic.Helper.Helper.FindInsertAmountForMonday(ThisMonth) + day - 1];
        }

        [Fact]
        public void MonthShowsDotsHolidayTodayAndTheBookingsOfATappedDay()
        {
            SignIn();

            // The weekday header is expected in German short names, although Start passes "en".
            Assert.Equal(new[] { "Mo", "Di", "Mi", "Do", "Fr", "Sa", "So" }, Rows("gridview1"));
            Assert.Matches(ThreeDotsAndPlus, Cell(14));
            Assert.EndsWith("bg=Salmon", Cell(DateTime.Today.Day));
            // Today's cell ends in the named background Salmon rather than a hex one, so the check
            // of the 3rd is skipped when today is the 3rd.
            if (DateTime.Today.Day != 3)
                Assert.Matches("^3  ●#[0-9A-F]{6}  bg=#[0-9A-F]{6}$", Cell(3));
            // Every dot and bar keeps its own booking's colour: the option of the 21st is not fixed green.
            Assert.NotEqual(Cell(14).Split(' ')[2], Cell(21).Split(' ')[2]);

            TapDay(ThisMonth, 7);
            Assert.Equal(new[] { "Company Anniversary Dinner", "Company Anniversary Dinner" }, Rows("listview1").Select(r => r.Split("  ▮")[0]));
            TapDay(ThisMonth, 14);
            // Each day-list row carries its bar after "▮", and the 14th's bookings must show
            // exactly two distinct bars.
            Assert.Equal(2, Rows("listview1").Select(r => r.Split("▮")[1]).Distinct().Count());

            // Cell 41 is the last of 42 cells. At most 6 blanks plus 31 days fill cells 0 to 36,
            // so cell 41 always lies in the next month, and tapping it moves the calendar there.
            var screen = device.Item("gridview2", 41);
            Assert.Contains(ThisMonth.AddMonths(1).ToString("MMMM yyyy"), screen);
        }

        [Fact]
        public void GridPadsEveryMonthToSixMondayFirstWeeks()
        {
            // Both months fill 42 cells. June 2026 starts on a Monday, so cell 41 is 1 June plus
            // 41 days, 12 July. November 2026 starts on a Sunday, so cell 0 is 26 October, the 1st
            // sits at cell 6 and cell 41 is 6 December.
            var startsOnMonday = new BaseGridAdapter(null, new List<IAppointment>(), new DateTime(2026, 6, 1));
            Assert.Equal(42, startsOnMonday.Count);
            Assert.Equal(new DateTime(2026, 6, 1), startsOnMonday.GetDateTimeByPosition(0));
            Assert.Equal(new DateTime(2026, 7, 12), startsOnMonday.GetDateTimeByPosition(41));

            var startsOnSunday = new BaseGridAdapter(null, new List<IAppointment>(), new DateTime(2026, 11, 1));
            Assert.Equal(42, startsOnSunday.Count);
            Assert.Equal(new DateTime(2026, 10, 26), startsOnSunday.GetDateTimeByPosition(0));
            Assert.Equal(new DateTime(2026, 11, 1), startsOnSunday.GetDateTimeByPosition(6));
            Assert.Equal(new DateTime(2026, 12, 6), startsOnSunday.GetDateTimeByPosition(41));
        }

        [Fact]
        public void SwipesChangeTheMonthAndLeavingTheLoadedSpanReloads()
        {
            SignIn();
            var next = ThisMonth.AddMonths(1);
            // Ending the loaded span on the last day of this month puts the next month outside it,
            // so the swipe up must fetch bookings again.
            SimpleCultureManager.BookingsEndDate = next.AddDays(-1);

            var screen = device.Swipe("up");

            Assert.Contains(next.ToString("MMMM yyyy"), screen);
            // After the reload, the span reaches at least a year past the next month's start. The
            // reload flag is cleared, and the next month's 12th has a booking in memory.
            Assert.True(SimpleCultureManager.BookingsEndDate >= next.AddYears(1), "the span was not extended");
            Assert.False(SimpleCultureManager.ReloadBookings);
            Assert.Contains(SimpleCultureManager.BookingsOfCurrentCalendar, b => b.Start.Month == next.Month && b.Start.Day == 12);

            device.Swipe("down");
            // Two swipes down go from the next month through this one to the previous month.
            screen = device.Swipe("down");
            Assert.Contains(ThisMonth.AddMonths(-1).ToString("MMMM yyyy"), screen);
            Assert.Empty(device.Crashes);
        }

        [Fact]
        public void ReloadFetchesAndRedrawsTheBookings()
        {
            SignIn();
            // Sign-in alone leaves the bookings file as the empty text AppTest wrote, and the
            // reload below is expected to fill it.
            Assert.Equal(string.Empty, XamarinFileAccess.ReadStringFromFile("appointments.lst"));

            var screen = device.Menu("reload");

            Assert.Contains("pager [pages]", screen);
            Assert.Matches(ThreeDotsAndPlus, Cell(14));
            // Reading the file back through a fresh storage object must give the same booking ids,
            // in the same order, as the list in memory.
            var stored = new JaldaRa.Meta.Logic.XamarinLocalStorage { Appointments = new List<Booking>() }.LoadAppointments();
            Assert.Equal(SimpleCultureManager.BookingsOfCurrentCalendar.Select(b => b.BookingId), stored.Select(b => b.BookingId));
        }
    }
}
