using System.Linq;
using Android.Content;
using Android.Runtime;
using GalreRa.Service;
using Jaldara.Activities;
using Xunit;

namespace Jaldara.Tests
{
    public class BookingTests : AppTest
    {
        public BookingTests(StandInServer server) : base(server)
        {
        }

        /// <summary>
        /// Signs in and taps a booking of the 14th: 0 the external cleaning, 1 to 4 the gala's.
        /// </summary>
        private string OpenBookingOfThe14th(int position)
        {
            SignIn();
            TapDay(ThisMonth, 14);
            return device.Item("listview1", position);
        }

        [Fact]
        public void InternalBookingOpensFourPagesOnDetailsAndExternalOne()
        {
            var screen = OpenBookingOfThe14th(1);

            Assert.Equal("BookingDetailsHolderActivity", Activity);
            Assert.Contains("title: Spring Gala Concert", screen);
            // Position 1 must open with these four pages in this order, with the booking details
            // page, index 2, already current.
            Assert.Contains("0 \"" + Text("event_details_title") + "\" | 1 \"" + Text("bookings") + "\" | 2 \"" + Text("booking_details_title") + "\" (current) | 3 \"" + Text("allocations_title") + "\"", screen);

            device.Back();
            screen = device.Item("listview1", 0);

            // One Back returns to the 14th's list, so item 0 is the external booking, whose pager
            // has a single page. The screen dump may carry carriage returns, so they are stripped
            // before the "\n" in the expected text is matched.
            Assert.Contains("pager [pages]: 0 \"Cleaning\" (current)\n", screen.Replace("\r", ""));
            Assert.Equal(Text("note") + " | Cleaning company, main hall only.", Rows("listview").Last());

            // Opened with no booking type, it has no pages; turning the device saves and restores it all the same.
            StandIn.Run(() => device.Current.StartActivity(new Intent(device.Current, typeof(BookingDetailsHolderActivity))));
            StandIn.RunUntilIdle();
            StandIn.Recreate();
            Assert.Equal("BookingDetailsHolderActivity", Activity);
            Assert.Empty(device.Crashes);
        }

        [Fact]
        public void BookingDetailsOpenTheNoteAndTheEventData()
        {
            OpenBookingOfThe14th(1);
            Assert.Equal(Text("note") + " | Stage build; truck arrives 07:45.", Rows("listview")[6]);

            var screen = device.Item("listview", 6);
            Assert.Contains("dialog:\n  note: \"Stage build; truck arrives 07:45.\"", screen.Replace("\r", ""));
            device.Back();

            device.Item("listview", 7);
            Assert.Equal("EventDetailActivity", Activity);
            Assert.Equal(Text("title") + " | Spring Gala Concert", Rows("event_detailActivity_listView")[1]);

            device.Back();
            device.Back();
            // The two Backs leave event details and then booking details, returning to the 14th's
            // list. There, item 2 is a booking whose note row shows only its label, and tapping
            // that row opens no dialog.
            device.Item("listview1", 2);
            Assert.Equal(Text("note"), Rows("listview")[6]);
            Assert.DoesNotContain("dialog:", device.Item("listview", 6));

            // An event that cannot be loaded shows why and leaves the booking on screen.
            Json.ApiKey = "expired";
            device.Item("listview", 7);
            Assert.Equal("BookingDetailsHolderActivity", Activity);
            Assert.Equal(Text("access_denied"), device.LastToast);
        }

        [Fact]
        public void AllocationsAreGroupedByTypeAndAFailedLoadShowsThePanel()
        {
            OpenBookingOfThe14th(3);
            device.Page(3);

            var rows = Rows("tickets_for_booking_listView");
            Assert.Equal(8, rows.Count);
            // Of the eight rows, five end in a resource-type icon. Each asserted row reads type
            // label, resource name, count and icon, as in "1x" for the hall.
            Assert.Equal(5, rows.Count(r => r.Contains("  ic_")));
            Assert.Contains(Text("hall") + " | Great Hall | 1x  ic_home_grey600_48dp", rows);
            Assert.Contains(rows, r => r.StartsWith(Text("seating") + " | ") && r.EndsWith("ic_chair_grey600_48dp"));
            Assert.Contains(rows, r => r.StartsWith(Text("service") + " | Catering bar | ") && r.EndsWith("ic_tag_grey600_48dp"));

            device.Back();
            Json.ApiKey = "expired";
            device.Item("listview1", 3);
            var screen = device.Page(3);

            Assert.Contains("listview_no_connection_relativeLayout", screen);
            Assert.Equal(Text("access_denied"), device.LastToast);
        }

        [Fact]
        public void BookingsOfTheEventAreListedAndOpenTheirBooking()
        {
            OpenBookingOfThe14th(1);
            device.Page(1);
            var rows = Rows("listView_event_detail");
            Assert.Equal(5, rows.Count);
            Assert.All(rows, r => Assert.Contains(", Spring Gala Concert | ", r));

            // Keeps the start time shown in the event's list, which is the second column cut
            // before " Uhr". The opened booking's start row, row 4, must show the same text.
            var start = rows[4].Split(" | ")[1].Split(" Uhr")[0];
            device.Item("listView_event_detail", 4);

            Assert.Equal("BookingDetailsHolderActivity", Activity);
            Assert.Equal(Text("starttime") + " | " + start, Rows("listview")[4]);
            device.Back();
            // Back from a booking opened off the event list lands on booking details again, not on
            // the calendar.
            Assert.Equal("BookingDetailsHolderActivity", Activity);
        }
    }
}
