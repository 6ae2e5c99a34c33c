/*
 * Checks the month helpers on fixed dates, with no device or server involved. It tests how many
 * blank cells pad a month into Monday-first weeks, and under which days of a month each
 * appointment is filed. Booking builds an appointment from two parsed date texts, so each case
 * reads as its start and end.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using GalreRa.Model.KkApi;
using Xunit;
using MonthHelper = CalendarLogic.Helper.Helper;

namespace Jaldara.Tests
{
    public class CalendarMonthTests
    {
        private static IAppointment Booking(string start, string end)
        {
            return new Booking { Start = DateTime.Parse(start), End = DateTime.Parse(end) };
        }

        [Fact]
        public void PaddingFillsMondayFirstWeeks()
        {
            Assert.Equal(0, MonthHelper.FindInsertAmountForMonday(new DateTime(2026, 6, 1)));   // Monday
            // A month starting on a Sunday needs six blanks, Monday to Saturday, before its first
            // cell.
            Assert.Equal(6, MonthHelper.FindInsertAmountForMonday(new DateTime(2026, 11, 1)));  // Sunday
            // The Sunday variant is given a month's last day and counts the cells after it up to
            // the week's Sunday. 31 July 2026 is a Friday, which leaves Saturday and Sunday, so 2;
            // 31 May 2026 is a Sunday, so 0.
            Assert.Equal(2, MonthHelper.FindInsertAmountForSunday(new DateTime(2026, 7, 31)));  // Friday
            Assert.Equal(0, MonthHelper.FindInsertAmountForSunday(new DateTime(2026, 5, 31)));  // Sunday
        }

        [Fact]
        public void AppointmentsAreMappedToEveryDayTheyTouch()
        {
            var inside = Booking("2026-12-03 10:00", "2026-12-05 12:00");
            var fromLastMonth = Booking("2026-11-28 10:00", "2026-12-02 12:00");
            var intoNextMonth = Booking("2026-12-30 10:00", "2027-01-03 12:00");
            var wholeMonth = Booking("2026-11-15 10:00", "2027-01-15 12:00");
            var otherMonth = Booking("2026-10-01 10:00", "2026-10-02 12:00");

            var days = MonthHelper.FindAppointmentsForMonth(new DateTime(2026, 12, 1),
                new List<IAppointment> { inside, fromLastMonth, intoNextMonth, wholeMonth, otherMonth });

            // All 31 days of December are keys, even days no booking touches. Bookings reaching
            // across the month's edges are cut to their days inside December, and a booking wholly
            // outside the month appears under none.
            Assert.Equal(Enumerable.Range(1, 31), days.Keys.OrderBy(d => d));
            Assert.Equal(new[] { 3, 4, 5 }, days.Where(d => d.Value.Contains(inside)).Select(d => d.Key).OrderBy(d => d));
            Assert.Equal(new[] { 1, 2 }, days.Where(d => d.Value.Contains(fromLastMonth)).Select(d => d.Key).OrderBy(d => d));
            Assert.Equal(new[] { 30, 31 }, days.Where(d => d.Value.Contains(intoNextMonth)).Select(d => d.Key).OrderBy(d => d));
            Assert.All(days.Values, list => Assert.Contains(wholeMonth, list));
            Assert.DoesNotContain(days.Values, list => list.Contains(otherMonth));
        }
    }
}
