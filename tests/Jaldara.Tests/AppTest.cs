using System;
using System.Collections.Generic;
using System.Linq;
using Device;
using GalreRa.l12n;
using GalreRa.Local;
using Xunit;
using MonthHelper = CalendarLogic.Helper.Helper;

namespace Jaldara.Tests
{
    /// <summary>
    /// Drives the app on the device host against the server stand-in, in English.
    /// </summary>
    [Collection("server")]
    public abstract class AppTest
    {
        protected readonly StandInServer server;
        protected readonly Host device = new Host();

        protected AppTest(StandInServer server)
        {
            this.server = server;
            // A fresh install: no stored settings, no stored bookings.
            XamarinFileAccess.WriteStringToFile(string.Empty, "settings.cfg");
            XamarinFileAccess.WriteStringToFile(string.Empty, "appointments.lst");
        }

        protected string Start(bool telephony = false)
        {
            return device.Start(server.Url, "en", telephony);
        }

        protected string SignIn(bool telephony = false)
        {
            Start(telephony);
            device.Type("tx_username", LogicCoreTests.User);
            device.Type("tx_password", LogicCoreTests.Password);
            var screen = device.Click("btn_login");
            Assert.Equal("MainFragmentHolderActivity", Activity);
            return screen;
        }

        protected string Activity
        {
            get { return device.Current?.GetType().Name; }
        }

        /// <summary>
        /// The rows of a list, grid or spinner on screen, as the app's adapter draws them.
        /// </summary>
        protected List<string> Rows(string id)
        {
            var lines = device.Screen().Split('\n').Select(l => l.TrimEnd('\r')).ToList();
            var at = lines.FindIndex(l => l.StartsWith("  " + id + " ["));
            Assert.True(at >= 0, id + " is not on the screen:\n" + string.Join("\n", lines));
            return lines.Skip(at + 1).TakeWhile(l => l.StartsWith("    ")).Select(l => l.Substring(l.IndexOf(": ") + 2)).ToList();
        }

        /// <summary>
        /// Taps a day of the shown month in the calendar grid.
        /// </summary>
        protected string TapDay(DateTime month, int day)
        {
            return device.Item("gridview2", MonthHelper.FindInsertAmountForMonday(new DateTime(month.Year, month.Month, 1)) + day - 1);
        }

        protected static string Text(string key)
        {
            return Strings.Get(key);
        }

        protected static DateTime ThisMonth
        {
            get { return new DateTime(DateTime.Today.Year, DateTime.Today.Month, 1); }
        }
    }
}
