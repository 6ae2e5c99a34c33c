/*
 * Keeps contacts, appointments and calendars as in-memory lists and mirrors each list to its own
 * JSON file through XamarinFileAccess. The Persist methods serialize the current list and
 * overwrite its file. The Load methods parse the file back and return the parsed list, and the
 * ById helpers search such a freshly loaded list. GetBookings fills Appointments and then calls
 * PersistAppointments.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Newtonsoft.Json;
using Newtonsoft.Json.Serialization;
using GalreRa.Local;
using GalreRa.Model.KkApi;

namespace JaldaRa.Meta.Logic
{
	public class XamarinLocalStorage
	{
		public List<Contact> Contacts { get; set; }

        public List<Booking> Appointments { get; set; }

        public List<Calendar> Calendars { get; set; }

        /// <summary>
        /// One lock is shared by all three Persist methods, so writers on different worker threads
        /// never serialize or write at the same time. The Load methods do not take it.
        /// </summary>
        object threadLock = new object ();

        public XamarinLocalStorage ()
		{
		}

        public void PersistContacts()
        {
            lock (threadLock)
            {
                // Serializing a copy keeps later changes to the live list out of the JSON. The
                // property must not be null, because the List constructor throws
                // ArgumentNullException on null.
                var json = JsonConvert.SerializeObject(new List<Contact>(Contacts));
                XamarinFileAccess.WriteStringToFile(json, "contacts.lst");
            }
        }

        public  void PersistAppointments()
        {
            lock (threadLock)
            {
                var json = JsonConvert.SerializeObject(new List<Booking>(Appointments));
                XamarinFileAccess.WriteStringToFile(json, "appointments.lst");
            }
        }

        public void PersistCalendar()
        {
            lock (threadLock)
            {
                var json = JsonConvert.SerializeObject(new List<Calendar>(Calendars));
                XamarinFileAccess.WriteStringToFile(json, "calendars.lst");
            }
        }

        public List<Booking> LoadAppointments()
        {
            var json = XamarinFileAccess.ReadStringFromFile("appointments.lst");
            List<Booking> loaded = null;

            // When text was read, the in-memory Appointments list is cleared and the parsed list
            // returned. On null or empty text nothing is cleared and null comes back, so callers
            // must handle null.
            if (!string.IsNullOrEmpty(json))
            {
                loaded = JsonConvert.DeserializeObject<List<Booking>>(json);
                Appointments.Clear();
            }

            return loaded;
        }

        public List<Contact> LoadContacts()
        {
            var json = XamarinFileAccess.ReadStringFromFile("contacts.lst");
            List<Contact> loaded = null;

            if (!string.IsNullOrEmpty(json))
            {
                loaded = JsonConvert.DeserializeObject<List<Contact>>(json);
                Contacts.Clear();
            }

            return loaded;
        }

        public List<Calendar> LoadCalendars()
        {
            var json = XamarinFileAccess.ReadStringFromFile("calendars.lst");
            List<Calendar> loaded = null;

            if (!string.IsNullOrEmpty(json))
            {
                loaded = JsonConvert.DeserializeObject<List<Calendar>>(json);
                Calendars.Clear();
            }

            return loaded;
        }

        public Booking LoadAppointmentById(string id)
        {
            // Each call rereads and parses the file. The id is compared with each booking's
            // EventId, so the result is the first stored booking of that event.
            var appointments = LoadAppointments();

            // No stored appointments (no file yet) find none.
            return appointments?.FirstOrDefault(appointment => appointment.EventId.Equals(id));
        }

        public Contact LoadContactById(string id)
        {
            var contacts = LoadContacts();

            // Contacts are matched on Id. As with the appointment lookup, null or empty file text
            // gives null.
            return contacts?.FirstOrDefault(contact => contact.Id.Equals(id));
        }
    }
}
