/*
 * Starts data operations on their own threads. Every public method builds one LogicBase operation,
 * subscribes the caller's handler to its Finished event, runs Execute on a new Thread and returns
 * at once. The operations place their results in SimpleCultureManager's static properties, so a
 * handler reads the data from there rather than from the event. There is a single shared instance,
 * and its constructor also fills the static client description properties.
 */
using System;
using GalreRa.Logic;
using GalreRa.Model.KkApi;
using GalreRa.Service;
using System.Threading;
using System.Reflection;
using JaldaRa.Meta.Service;

namespace JaldaRa.Meta.Logic
{
	public class LogicCore
	{
        /// <summary>
        /// This is created during type initialization, so the constructor runs once, before the
        /// first use of Instance or of the static properties below.
        /// </summary>
        private static readonly LogicCore sInstance = new LogicCore();

        private LogicCore()
        {
            // This takes the four-part assembly version of the executing assembly as text.
            AssemblyVersion = Assembly.GetExecutingAssembly().GetName().Version.ToString();
            ClientType = 12;
            OsType = "Android";
        }

        public static string AssemblyVersion { get; set; }

        public static int ClientType { get; set; }

        public static string OsType { get; set; }

        public static LogicCore Instance
		{
			get
			{
                return sInstance;
			}
		}

		public bool IsSynchronizedWithServer{ get; set;}

		public void Login (string username, string password, bool saveLogin, EventHandler<LogicEventArgs> callback)
		{
			var login = new Login (username, password, saveLogin);
			// The handler is attached before the thread starts, so it cannot miss a Finished
			// raised by a fast Execute.
			login.Finished += callback;

			// A new Thread is a foreground thread by default, so a running operation keeps the
			// process alive until Execute returns. Execute and its OnFinished call run on that
			// thread, not on the caller's.
			new Thread (login.Execute).Start ();
		}

		public void GetContacts (string query, EventHandler<LogicEventArgs> callback)
		{
			var getContacts = new GetContacts (query);
			getContacts.Finished += callback;

			new Thread (getContacts.Execute).Start ();
		}

		public void GetOneContact (string contactId, EventHandler<LogicEventArgs> callback)
		{
			var getContact = new GetContact (contactId);
			getContact.Finished += callback;

			new Thread (getContact.Execute).Start ();
		}

        public void GetOneBooking(string bookingId, EventHandler<LogicEventArgs> callback)
        {
            var getBooking = new GetBooking(bookingId);
            getBooking.Finished += callback;

            new Thread(getBooking.Execute).Start();
        }

        public void GetBookings(string calendarId, EventHandler<LogicEventArgs> callback)
        {
            // The date window is read from SimpleCultureManager at call time, so AdjustDateSpan
            // must run before this to cover a newly shown date.
            var getBookings = new GetBookings(calendarId, SimpleCultureManager.BookingsStartDate, SimpleCultureManager.BookingsEndDate);
            getBookings.Finished += callback;

            new Thread(getBookings.Execute).Start();
        }

        public void GetBookingsOfEvent(string eventId, EventHandler<LogicEventArgs> callback)
        {
			var getBookingsOfEvent = new GetBookingsOfEvent (eventId);
			getBookingsOfEvent.Finished += callback;

			new Thread (getBookingsOfEvent.Execute).Start();
        }

        public void GetEvent(string eventId, EventHandler<LogicEventArgs> callback)
        {
            var getEvent = new GetEvent(eventId);
            getEvent.Finished += callback;

            new Thread(getEvent.Execute).Start();
        }

        public void GetEventDetailFields(string eventId, EventHandler<LogicEventArgs> callback)
        {
            var getFields = new GetEventDetailFields(eventId);
            getFields.Finished += callback;

            new Thread(getFields.Execute).Start();
        }

        public void GetCalendars (EventHandler<LogicEventArgs> callback)
		{
			var getCalendars = new GetCalendars ();
			getCalendars.Finished += callback;

			new Thread (getCalendars.Execute).Start ();
		}

		public void GetAllocations (string bookingId, EventHandler<LogicEventArgs> callback)
		{
			var getAllocations = new GetAllocations (bookingId);
			getAllocations.Finished += callback;

			new Thread (getAllocations.Execute).Start ();
		}

        /// <summary>
        /// Unlike GetCalendars, this also picks a remembered calendar and loads its bookings on the
        /// same thread.
        /// </summary>
        public void InitDataset(EventHandler<LogicEventArgs> callback)
        {
            var initDataset = new GetInitialDataset();
            initDataset.Finished += callback;

            new Thread(initDataset.Execute).Start();
        }
    }
}
