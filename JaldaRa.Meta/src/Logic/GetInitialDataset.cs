/*
 * Builds the first dataset in one background step. It loads the calendar list, chooses the current
 * calendar, and fetches that calendar's bookings from one year before now to one year after. Each
 * result goes to SimpleCultureManager as soon as it arrives, so a failure part way leaves the
 * earlier fields set and reports through HandleWebException or "No data loaded".
 */
using System;
using GalreRa.Local;
using GalreRa.Logic;
using GalreRa.Model.KkApi;
using Newtonsoft.Json;
using GalreRa.Service;
using JaldaRa.Meta.Service;
using System.Linq;

namespace JaldaRa.Meta.Logic
{
    public class GetInitialDataset : LogicBase
    {
        public GetInitialDataset()
        { }

        public override void Execute()
        {
            try
            {
                var calendars = JaldaRaApi.Instance.GetCalendars();
                SimpleCultureManager.Calendars = calendars;

                Calendar calendar;
                if (UserSettings.Contains("calendar_id"))
                {
                    string lastCalendarId = UserSettings.GetString("calendar_id");
                    // A stored id that matches no calendar falls back straight to the first
                    // calendar, not to the Default one. An empty list throws into the catch below.
                    calendar = calendars.FirstOrDefault(calendarChecker => calendarChecker.Id.Equals(lastCalendarId)) ?? calendars[0];
                }
                else
                {
                    calendar = calendars.FirstOrDefault(calendarChecker => calendarChecker.Default) ?? calendars[0];
                }

                SimpleCultureManager.CurrentCalendar = calendar;

                // The window is computed from now rather than read from BookingsStartDate and
                // BookingsEndDate, and the result is not written to local storage.
                var bookingResult = JaldaRaApi.Instance.GetBookings(calendar.Id, DateTime.Now.AddYears(-1), DateTime.Now.AddYears(1), SimpleCultureManager.CurrentColorScheme);
                SimpleCultureManager.BookingsOfCurrentCalendar = bookingResult;

                OnFinished("Got Initial Data", true);
            }
            catch (System.Net.WebException e)
            {
                HandleWebException(e);
            }
            catch (Exception)
            {
                OnFinished("No data loaded", false);
            }
        }
    }
}
