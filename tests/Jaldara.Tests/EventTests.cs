/*
 * Walks from a calendar day to a booking's event page and checks what the rows of its details list
 * open. They lead to the note popup, contact pages and the detail-field chain TabListActivity,
 * GroupListActivity, FieldListActivity, FieldDetailActivity. Row indices only hold after TapDay,
 * the listview1 booking tap and Page(0), in that order. The last tests break loading on purpose,
 * by an expired key or a server that cannot be reached, and require the screens to close without a
 * crash.
 */
using Android.Runtime;
using GalreRa.Local;
using GalreRa.Service;
using JaldaRa.Meta.Service;
using Xunit;

namespace Jaldara.Tests
{
    public class EventTests : AppTest
    {
        public EventTests(StandInServer server) : base(server)
        {
        }

        /// <summary>
        /// Opens the gala's stage build booking on the 14th and shows its event page.
        /// </summary>
        private void OpenGalaEventPage()
        {
            SignIn();
            TapDay(ThisMonth, 14);
            device.Item("listview1", 1);
            device.Page(0);
        }

        [Fact]
        public void EventDetailsOpenTheNoteTheContactsAndTheDetails()
        {
            OpenGalaEventPage();
            var rows = Rows("listView_event_detail");
            Assert.Equal(Text("internal_contact_name") + " | Maria Keller", rows[3]);

            // Row 2 opens the note popup, rows 3 and 4 the two contacts, and row 5 the detail
            // fields. Back after each returns to this list so the next index still applies.
            Assert.Contains("popup_note_text: \"Sold out. Press seats in row C.\"", device.Item("listView_event_detail", 2));
            device.Back();
            Assert.Contains("title: Maria Keller", device.Item("listView_event_detail", 3));
            device.Back();
            Assert.Contains("title: Sofia Brandt", device.Item("listView_event_detail", 4));
            device.Back();
            device.Item("listView_event_detail", 5);
            Assert.Equal("TabListActivity", Activity);
            device.Back();

            // Row 7 on page 2 opens the same event in EventDetailActivity. Its own list repeats
            // the note at row 2 and the contact at row 3.
            device.Page(2);
            device.Item("listview", 7);
            Assert.Equal("EventDetailActivity", Activity);
            Assert.Contains("txt_eventNote: \"Sold out. Press seats in row C.\"", device.Item("event_detailActivity_listView", 2));
            device.Back();
            Assert.Contains("title: Maria Keller", device.Item("event_detailActivity_listView", 3));
        }

        [Fact]
        public void EventWithoutContactsShowsAToast()
        {
            SignIn();
            device.Menu("mi_settings");
            // Choosing the second calendar switches the current one, so the booking on the 8th
            // comes from it. Its event page has no contact, so row 3 stays on
            // BookingDetailsHolderActivity and shows a toast.
            device.Select("menuSpinner_calendarChoser", 1);
            device.Back();
            TapDay(ThisMonth, 8);
            device.Item("listview1", 0);
            device.Page(0);

            var screen = device.Item("listView_event_detail", 3);

            Assert.Equal("BookingDetailsHolderActivity", Activity);
            Assert.Contains("toast: Keine Kontaktperson hinterlegt", screen);
        }

        [Fact]
        public void DetailFieldsShowCountsContentAndOpenTheDownloadLink()
        {
            OpenGalaEventPage();
            device.Item("listView_event_detail", 5);
            Assert.Equal(new[] { "Organisation | (3/5)", "Technics | (2/3)" }, Rows("list"));

            device.Item("list", 0);
            Assert.Equal("GroupListActivity", Activity);
            Assert.Equal(new[] { "Schedule | (2/3)", "Documents | (1/2)" }, Rows("list"));

            device.Item("list", 1);
            Assert.Equal("FieldListActivity", Activity);
            Assert.Equal("Stage plan | Stage plan, version 3 (PDF)", Rows("list")[0]);

            var screen = device.Item("list", 0);
            Assert.Contains("title: Stage plan", screen);
            var rows = Rows("list");
            Assert.StartsWith(Text("changed_at") + " | ", rows[1]);
            Assert.Equal(Text("changed_by") + " | Ben Okafor", rows[2]);

            Assert.Contains("system: VIEW https://files.example.org/stageplan-v3.pdf", device.Item("list", 0));

            // Four Backs climb from the field detail screen to the event page, and one more leaves
            // the booking so TapDay can pick another day.
            for (var i = 0; i < 4; i++)
                device.Back();
            device.Back();
            TapDay(ThisMonth, 7);
            device.Item("listview1", 0);
            device.Page(0);
            screen = device.Item("listView_event_detail", 5);
            Assert.Contains("tx_message: \"" + Text("label_no_detailfields_available") + "\"", screen);

            // Details that cannot be loaded close their screen with a toast.
            device.Back();
            // With an expired key the fields cannot load. The tap must leave the user on
            // BookingDetailsHolderActivity with the no_data_loaded toast, not in a crash.
            Json.ApiKey = "expired";
            device.Item("listView_event_detail", 5);
            Assert.Equal("BookingDetailsHolderActivity", Activity);
            Assert.Equal(Text("no_data_loaded"), device.LastToast);
            Assert.Empty(device.Crashes);
        }

        [Fact]
        public void DetailScreensBroughtBackWithoutTheirDataCloseWhenItCannotBeLoaded()
        {
            OpenGalaEventPage();
            device.Item("listView_event_detail", 5);
            device.Item("list", 0);
            device.Item("list", 1);
            device.Item("list", 0);
            Assert.Equal("FieldDetailActivity", Activity);

            // The process ended with the loaded details, and the server cannot be reached.
            SimpleCultureManager.TabsOfCurrentEvent = null;
            UserSettings.Put("server", "http://127.0.0.1:1");
            // Each recreated screen must close itself and reveal its parent, until TabListActivity
            // remains.
            foreach (var screen in new[] { "FieldDetailActivity", "FieldListActivity", "GroupListActivity" })
            {
                Assert.Equal(screen, Activity);
                StandIn.Recreate();
            }
            Assert.Equal("TabListActivity", Activity);
            Assert.Empty(device.Crashes);
        }
    }
}
