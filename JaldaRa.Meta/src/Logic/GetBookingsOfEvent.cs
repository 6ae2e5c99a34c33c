/*
 * Loads all bookings of one event into SimpleCultureManager.BookingsOfCurrentEvent, records which
 * event they belong to in EventIdForCurrentBookings, and then reports through OnFinished.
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
    public class GetBookingsOfEvent : LogicBase
	{
        private readonly string eventId;

        public GetBookingsOfEvent(string eventId)
        {
            this.eventId = eventId;
        }

        public override void Execute()
        {
            try
            {
                var eventBookings = JaldaRaApi.Instance.GetBookingsByEventId(eventId);
                SimpleCultureManager.BookingsOfCurrentEvent = eventBookings;
                // The id is kept with the list so a reader can check that the list matches the
                // event it shows. Both are set only on success, so after a failure the previous
                // pair stays.
                SimpleCultureManager.EventIdForCurrentBookings = eventId;
                OnFinished("Got Bookings", true);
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
