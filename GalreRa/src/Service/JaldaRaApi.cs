/*
 * Client for the remote contact, event, calendar and booking endpoints, reached through a shared
 * Instance. Login must succeed first, because it stores the session key in the static Json.ApiKey,
 * which every other call sends as the RKSID query parameter. Most query methods escape their
 * arguments, issue a GET through Json.KkGet and return the data only when the response reports
 * Success, otherwise null.
 */
using System;
using System.Collections.Generic;
using System.Net;
using GalreRa.Model.KkApi;

namespace GalreRa.Service
{
    public class JaldaRaApi
    {
        /// <summary>
        /// Created once when the type is initialized; the public constructor still allows separate
        /// instances, but all of them share the static key and login state.
        /// </summary>
        private static readonly JaldaRaApi sInstance = new JaldaRaApi();

        public JaldaRaApi()
        {
        
        }

        public static int QueryLimit { get; set; }

        public static JaldaRaApi Instance
        {
            get { return sInstance; }
        }

        public event ProgressEventHandler LoadingProgress;
        
        public List<Contact> GetContacts(string query)
        {
            var arg = string.Format("?RKSID={0}&query={1}", Json.ApiKey, Uri.EscapeDataString(query ?? string.Empty));
            var request = new Json("app/contact/jsonindex" + arg);
            var response = request.KkGet<Contact>();
            return (response.Success) ? response.Data : null;
        }

        public Contact GetOneContact(string contactId)
        {
            var arg = string.Format("?RKSID={0}&id={1}", Json.ApiKey, Uri.EscapeDataString(contactId ?? string.Empty));
            var request = new Json("app/contact/jsonget" + arg);
            var response = request.KkGet<Contact>();
            // Takes the first element, so a successful response must carry at least one contact.
            return (response.Success) ? response.Data.ToArray()[0] : null;
        }

        public Event GetEvent(string eventId)
        {
            var arg = string.Format("?RKSID={0}&id={1}", Json.ApiKey, Uri.EscapeDataString(eventId ?? string.Empty));
            var request = new Json("app/event/jsonget" + arg);
            var response = request.KkGet<Event>();
            return (response.Success) ? response.Data[0] : null;
        }

        public List<Tab> GetDetailFields(string eventId)
        {
            // Starts with & because the path already carries ?type=event.
            var arg = string.Format("&RKSID={0}&id={1}", Json.ApiKey, Uri.EscapeDataString(eventId ?? string.Empty));
            var request = new Json("freefield/jsongetgroups?type=event" + arg);
            // Deserializes the body straight into a list, with no Success check and no null
            // fallback.
            return request.RawGet<List<Tab>>();
        }

        public List<Calendar> GetCalendars()
        {
            var arg = string.Format("?RKSID={0}", Json.ApiKey);
            var request = new Json("app/index/jsongetbasedata" + arg);
            var response = request.KkGet<EventtypesAndCalendars>();
            // Returns only the Calendars list of the first data element.
            return (response.Success) ? response.Data[0].Calendars : null;
        }

        public List<Booking> GetBookings(string calendarId, DateTime start, DateTime end, int colorScheme) 
        {
            // Dates go out as yyyy-MM-dd, only the calendar id is escaped, and colorScheme is sent
            // as its number.
            var arg = 
                string.Format("?RKSID={0}&startdate={1}&enddate={2}&calendar_id={3}&color_theme={4}", 
                Json.ApiKey, start.ToString("yyyy-MM-dd"), end.ToString("yyyy-MM-dd"), Uri.EscapeDataString(calendarId ?? string.Empty), colorScheme);
            var request = new Json("app/calendar/jsongetbookings" + arg);
            var response = request.KkGet<Booking>();
            return (response.Success) ? response.Data : null;
        }

        public Booking GetOneBooking(string bookingId)
        {
            var arg = string.Format("?RKSID={0}&id={1}", Json.ApiKey, Uri.EscapeDataString(bookingId ?? string.Empty));
            var request = new Json("app/booking/jsonget" + arg);
            var response = request.KkGet<Booking>();
            return (response.Success) ? response.Data[0] : null;
        }

        public List<Allocation> GetAllocations(string bookingId)
        {
            var arg = string.Format("?RKSID={0}&id={1}", Json.ApiKey, Uri.EscapeDataString(bookingId ?? string.Empty));
            // Logs the path with the raw id but without the session key.
            Console.WriteLine("app/booking/jsongetallocations?id=" + bookingId);
            var request = new Json("app/booking/jsongetallocations" + arg);
            var response = request.KkGet<Allocation>();
            return (response.Success) ? response.Data : null;
        }

        public List<Booking> GetBookingsByEventId(string eventId)
        {
            var arg = string.Format("?RKSID={0}&event_id={1}", Json.ApiKey, Uri.EscapeDataString(eventId ?? string.Empty));
            Console.WriteLine("app/booking/jsongetbyeventid?event_id=" + eventId);
            var request = new Json("app/booking/jsongetbyeventid" + arg);
            var response = request.KkGet<Booking>();
            return (response.Success) ? response.Data : null;
        }


        /// <summary>
        /// Raises LoadingProgress with the given number only when a handler is attached.
        /// </summary>
        private void OnLoadingProgress(int number)
        {
            if (LoadingProgress == null) return;
            LoadingProgress(this, new ProgressEventHandlerArgs { NumericProgress = number });
        }

        public static bool ClientIsAuthenticated { get; set; }

        /// <summary>
        /// Clears the previous key and flag first, so a failed attempt leaves the client
        /// unauthenticated. On success the key from the first data element is stored; on failure a
        /// WebException carrying the server's error message is thrown, so a normal return always
        /// yields true.
        /// </summary>
        public bool Login(string username, string password)
        {
            ClientIsAuthenticated = false;
            Json.ApiKey = string.Empty;
            // Sends the credentials as escaped query parameters and, unlike the other calls, no
            // RKSID.
            var arg = string.Format("?login={0}&password={1}",
                Uri.EscapeDataString(username ?? string.Empty), Uri.EscapeDataString(password ?? string.Empty));
            var request = new Json("app/index/jsonlogin" + arg);
            var response = request.KkGet<LoginResponse>();
            var result = response.Success;
            if (result)
            {
                Json.ApiKey = response.Data[0].ApiKey;
                ClientIsAuthenticated = true;
            }
            else
            {
                throw new WebException(response.ErrorMessage);
            }
            return ClientIsAuthenticated;
        }
    }
}
