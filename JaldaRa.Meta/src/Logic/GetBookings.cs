/*
 * Fetches the bookings of one calendar between two dates, colored by the current color scheme. It
 * publishes them twice: as SimpleCultureManager.BookingsOfCurrentCalendar and as the local
 * storage's appointments. The appointments are written to disk before success is reported.
 */
using System;
using GalreRa.Local;
using GalreRa.Logic;
using GalreRa.Model.KkApi;
using Newtonsoft.Json;
using GalreRa.Service;
using JaldaRa.Meta.Service;

namespace JaldaRa.Meta.Logic
{
	public class GetBookings : LogicBase
	{
        private readonly string calendarId;
        private readonly DateTime start;
        private readonly DateTime end;

        public GetBookings(string calendarId, DateTime start, DateTime end)
		{
            this.calendarId = calendarId;
            this.start = start;
            this.end = end;
		}

		public override void Execute ()
		{
			try
			{
                var bookingResult = JaldaRaApi.Instance.GetBookings(calendarId, start, end, SimpleCultureManager.CurrentColorScheme);
                SimpleCultureManager.BookingsOfCurrentCalendar = bookingResult;
				// Storage must have been set by SimpleCultureManager.Init. If it is null or
				// persisting throws, BookingsOfCurrentCalendar already holds the new list while
				// failure is reported.
				SimpleCultureManager.Storage.Appointments = bookingResult;
				SimpleCultureManager.Storage.PersistAppointments ();
				OnFinished ("Got Calendars", true);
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
