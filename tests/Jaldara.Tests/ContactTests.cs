/*
 * Drives the contact tab through the device fixture. A search fills contact_listView, and a tap
 * opens ContactDetailsActivity. Its rows and menu actions are then checked by the system intent
 * they start or by the toast shown instead.
 */
using Xunit;

namespace Jaldara.Tests
{
    public class ContactTests : AppTest
    {
        public ContactTests(StandInServer server) : base(server)
        {
        }

        /// <summary>
        /// Page 1 is the contact tab, the second tab in the order SignInTests asserts. The filter
        /// text is typed and submitted, so this must run after SignIn. The returned screen is not
        /// used here.
        /// </summary>
        private string Search(string text)
        {
            device.Page(1);
            device.Type("customer_filter_text_customer", text);
            return device.Search("customer_filter_text_customer");
        }

        [Fact]
        public void SearchListsTheMatchingContactsAndATapOpensOne()
        {
            SignIn();
            Search("kell");

            Assert.Equal(new[]
            {
                "Jonas Keller | Jonas Keller (Technics)  ic_contact",
                "Maria Keller | Maria Keller (Event office)  ic_contact",
                "Tom Kellermann | Kellermann Catering  ic_contact"
            }, Rows("contact_listView"));

            // Index 1 is the second row, Maria Keller, which the title check below relies on.
            device.Item("contact_listView", 1);
            Assert.Equal("ContactDetailsActivity", Activity);
            Assert.Contains("title: Maria Keller  [home]", device.Screen());
        }

        [Fact]
        public void ContactDetailsShowTheirSectionsAndStartCallsMailsAndLinks()
        {
            // telephony: true is what lets the call entries start CALL intents; the next test
            // signs in without it.
            SignIn(telephony: true);
            Search("kell");
            device.Item("contact_listView", 1);
            var rows = Rows("listView");
            // Later taps depend on this 16-row layout: 9 and 12 are another mail and phone, and 15
            // opens the note.
            Assert.Equal(16, rows.Count);
            Assert.Equal(Text("contact_section_mobile") + "  ic_mobile_grey600_48dp", rows[4]);
            Assert.Equal(Text("email0") + " | maria.keller@venue.example", rows[8]);

            var screen = device.Menu("action_call");
            Assert.Contains("listView_call [list] 4 rows", screen);
            Assert.Contains("system: CALL tel:+49 170 1112233", device.Item("listView_call", 1));
            device.Back();

            Assert.Contains("system: SENDTO mailto:maria.keller@venue.example", device.Menu("action_email"));
            Assert.Contains("system: VIEW https://venue.example/team", device.Menu("action_website"));
            Assert.Contains("system: SENDTO mailto:m.keller@mail.example", device.Item("listView", 9));
            Assert.Contains("system: CALL tel:+49 30 1234568", device.Item("listView", 12));

            screen = device.Item("listView", 15);
            Assert.Contains("tx_note: \"Responsible for all gala events. Prefers calls before 10:00.\"", screen);
        }

        [Fact]
        public void NoNumberOrNoTelephonyShowsAToastInsteadOfCalling()
        {
            SignIn();
            Search("kell");
            device.Item("contact_listView", 1);

            // Without telephony, the phone row and an entry of the call chooser both end in the
            // call_not_available toast.
            Assert.Contains("toast: " + Text("call_not_available"), device.Item("listView", 11));
            device.Menu("action_call");
            Assert.Contains("toast: " + Text("call_not_available"), device.Item("listView_call", 0));
            // Two Backs close the chooser and the details screen, so the next search starts from
            // the main screen.
            device.Back();
            device.Back();

            Search("hansen");
            device.Item("contact_listView", 0);
            var screen = device.Menu("action_call");
            Assert.Contains("toast: " + Text("no_number_available"), screen);
            Assert.DoesNotContain("dialog:", screen);
            // No intent may have been started anywhere in this test, since every call attempt
            // ended in a toast.
            Assert.Empty(device.SystemIntents);
        }
    }
}
