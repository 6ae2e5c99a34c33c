/*
 * Holds the app's shared state as static properties: the current contact, booking, calendar, event
 * and field selections, the lists fetched by the logic operations, local storage and the booking
 * date window. Init must run first; it loads user settings with defaults, attaches storage, sets
 * the window and translations, and marks bookings for reload. AdjustDateSpan and
 * ChangeCurrentCalendarFromId set ReloadBookings, and LoadBookingsForCurrentCalendar clears it
 * while starting a fetch. The fetch operations assign these properties from worker threads, and
 * nothing here synchronizes that access.
 */
using System;
using System.Collections.Generic;
using JaldaRa.Meta.Logic;
using GalreRa.Local;
using GalreRa.Logic;
using GalreRa.l12n;
using GalreRa.Model.KkApi;

namespace JaldaRa.Meta.Service
{
	public class SimpleCultureManager
	{
        public static string CultureIdentifier { get; set; }

        public static Contact CurrentContact { get; set; }

        public static Booking CurrentBooking { get; set; }

        public static Calendar CurrentCalendar { get; set; }

        public static Event CurrentEvent { get; set; }

        public static Tab CurrentTab { get; set; }

        public static List<Calendar> Calendars { get; set; }

        public static List<Booking> BookingsOfCurrentCalendar { get; set; }

        public static List<Booking> BookingsOfCurrentEvent { get; set; }

        public static List<Allocation> Allocations { get; set; }

        public static List<Contact> Contacts { get; set; }

        public static List<Tab> TabsOfCurrentEvent { get; set; }

        public static List<Group> GroupsOfCurrentTab { get; set; }

        public static List<Field> FieldsOfCurrentGroup { get; set; }

        public static Field CurrentField { get; set; }

        public static DateTime CurrentDate { get; set; }

        public static XamarinLocalStorage Storage { get; set; }

        public static int CurrentColorScheme { get; set; }

        /// <summary>
        /// This is set when the calendar or date window changes, and cleared when a fetch is
        /// started, not when it finishes.
        /// </summary>
        public static bool ReloadBookings { get; set; }

        public static DateTime BookingsStartDate { get; set; }

        public static DateTime BookingsEndDate { get; set; }

        public static string EventIdForCurrentBookings { get; set; }
		
		/// <summary>
		/// CurrentContact must be set first, for example by GetContact. A null name part is
		/// concatenated as an empty string.
		/// </summary>
		public static string FullContactName()
		{
			return CurrentContact.Forename + " " + CurrentContact.Surname;
		}

        public SimpleCultureManager()
        {
        }

        public static void Init(XamarinLocalStorage xamarinLocalStorage, XamarinLocalSettings xamarinLocalSettings, string translationDataAsJsonString)
        {
            ILocalSettings localSettings = xamarinLocalSettings;

            // These defaults are handed to UserSettings.Load together with the stored settings.
            var defaultSettings = new Dictionary<string, string>()
            {
                { "username", string.Empty },
                { "password", string.Empty },
                { "nightmode_enabled", "false" },
                { "apikey", string.Empty },
                { "client_is_authenticated", "false" },
                { "color_scheme", "0" },
                { "calendar_id", "0" },
                { "server", "https://bookings.example" },
                { "cyclic_auto_focus", "true" },
                { "sync_interval", "30" },
            };

            UserSettings.Load(localSettings, defaultSettings);

            Storage = xamarinLocalStorage;

            // Init always resets the window to one year either side of now, discarding any span
            // AdjustDateSpan widened earlier.
            BookingsStartDate = DateTime.Now.AddYears(-1);
            BookingsEndDate = DateTime.Now.AddYears(1);


            // RestoreSettings below overwrites this with DateTime.Today, so after Init CurrentDate
            // is today's midnight.
            CurrentDate = DateTime.Now;

            // Translations are loaded here, before any operation can call Strings.Get, which Login
            // uses for its messages.
            Strings.InitWithJson(translationDataAsJsonString);

            RestoreSettings();

            ReloadBookings = true;
        }

        /// <summary>
        /// Widens the window on one side, only when includeDate falls outside it, leaving a year of
        /// margin. With a window from a year back to a year ahead, a date 18 months back moves the
        /// start to 30 months back and sets ReloadBookings. A date inside the window, or equal to a
        /// bound, changes nothing, and the window never shrinks here.
        /// </summary>
        public static void AdjustDateSpan(DateTime includeDate)
        {
            if (includeDate < BookingsStartDate)
            {
                BookingsStartDate = includeDate.AddYears(-1);
                ReloadBookings = true;
            }
            else if (includeDate > SimpleCultureManager.BookingsEndDate)
            {
                BookingsEndDate = includeDate.AddYears(1);
                ReloadBookings = true;
            }
        }

        public static void RestoreSettings()
        {
            CurrentDate = DateTime.Today;
            CurrentColorScheme = UserSettings.GetInt("color_scheme", 0);
        }

        public static void ChangeCurrentCalendarFromId(string calendarId)
        {
            // List.Find gives null when no calendar has this id, which leaves CurrentCalendar
            // null. Calendars itself must already be loaded.
            SimpleCultureManager.CurrentCalendar = SimpleCultureManager.Calendars.Find(calendar => calendar.Id.Equals(calendarId));
            ReloadBookings = true;
        }

        public static void LoadBookingsForCurrentCalendar(EventHandler<LogicEventArgs> callback)
        {
            // CurrentCalendar must be set. The flag is cleared as soon as the fetch starts, so a
            // failed fetch does not mark bookings for reload again.
            LogicCore.Instance.GetBookings(SimpleCultureManager.CurrentCalendar.Id, callback);
            ReloadBookings = false;
        }
    }
}
