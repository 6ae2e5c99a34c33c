/*
 * Lists the bookings that belong to the event of the current booking. On first creation the event
 * id comes from SimpleCultureManager.CurrentBooking; after recreation it comes from the saved
 * bundle, along with the API key. Either way LogicCore.GetBookingsOfEvent is requested, and the
 * list stays hidden behind a progress bar until its callback fills
 * SimpleCultureManager.BookingsOfCurrentEvent. Tapping an entry makes that booking the shared
 * current booking and opens its details as an internal booking.
 */
using System;
using System.Collections.Generic;
using Android.App;
using Android.Content;
using Android.OS;
using Android.Views;
using Android.Widget;
using Jaldara.Activities;
using Jaldara.Droid;
using JaldaRa.Meta.Logic;
using JaldaRa.Meta.Service;
using GalreRa.Logic;
using GalreRa.Model.KkApi;
using GalreRa.Service;
using Strings = GalreRa.l12n.Strings;

namespace Jaldara.Fragments
{
    public class BookingsOfEventListFragment : Android.Support.V4.App.Fragment
    {
        private View view;
        private ListView listView;
        private ProgressBar details_progressBar;
        private List<Allocation> allocations;
        private BookingListViewAdapter adapter;
        private RelativeLayout no_connection_relativeLayout;

        public BookingsOfEventListFragment()
        {
        }

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            Console.WriteLine("OnCreateView");
            view = inflater.Inflate(Resource.Layout._08_event_detail_holder_layout, null);
            details_progressBar = view.FindViewById<ProgressBar>(Resource.Id.progressBar_event_detail);
            listView = view.FindViewById<ListView>(Resource.Id.listView_event_detail);
            listView.ItemClick += ListViewOnItemClick;
            // HideUi touches both listView and the progress bar, so it must run after both lookups
            // above.
            HideUi();
            if (savedInstanceState == null)
            {
                LogicCore.Instance.GetBookingsOfEvent(SimpleCultureManager.CurrentBooking.EventId, Callback);
            }
            else
            {
                Json.ApiKey = savedInstanceState.GetString("api_key");
                LogicCore.Instance.GetBookingsOfEvent(savedInstanceState.GetString("event_id"), Callback);
            }

            return view;
        }

        /// <summary>
        /// The position indexes the shared BookingsOfCurrentEvent list directly, the same list the
        /// adapter was built from. Replacing CurrentBooking here also changes the event id that
        /// OnSaveInstanceState later stores for this fragment.
        /// </summary>
        private void ListViewOnItemClick(object sender, AdapterView.ItemClickEventArgs itemClickEventArgs)
        {
            SimpleCultureManager.CurrentBooking = SimpleCultureManager.BookingsOfCurrentEvent[itemClickEventArgs.Position];

            Intent intent = new Intent(Activity, typeof (BookingDetailsHolderActivity));
            intent.PutExtra("booking_type", (int) BookingDetailType.Internal);
            StartActivity(intent);
            
        }

        private void HideUi()
        {
            details_progressBar.Visibility = ViewStates.Visible;
            listView.Visibility = ViewStates.Gone;
        }

        private void ShowUi()
        {
            details_progressBar.Visibility = ViewStates.Gone;
            listView.Visibility = ViewStates.Visible;
        }

        public override void OnSaveInstanceState(Bundle outState)
        {
            outState.PutString("api_key", Json.ApiKey);
            // The event of the current booking, whose bookings this list loaded.
            outState.PutString("event_id", SimpleCultureManager.CurrentBooking.EventId);
            base.OnSaveInstanceState(outState);
        }

        /// <summary>
        /// Activity is checked before any UI work because the fragment may be detached by the time
        /// the request finishes; in that case the result is dropped. On success a new adapter is
        /// built over the shared list and the list is revealed.
        /// </summary>
        private void Callback(object sender, LogicEventArgs logicEventArgs)
        {
            if (logicEventArgs.Success)
            {
                if (Activity != null)
                {
                    Activity.RunOnUiThread(() =>
                    {
                        adapter = new BookingListViewAdapter(Activity, SimpleCultureManager.BookingsOfCurrentEvent,
                            null, Resource.Layout.booking_list_item);
                        listView.Adapter = adapter;
                        ShowUi();
                    });
                }
            }
            else if (Activity != null)
            {
                Activity.RunOnUiThread(() =>
                {
                    Toast.MakeText(Activity, Strings.Get(logicEventArgs.Message), ToastLength.Long).Show();
                });
            }
        }
    }
}
