/*
 * Fragment that loads the allocations of a booking and lists them. OnCreateView shows the progress
 * bar and asks LogicCore for the allocations. The booking id comes from
 * SimpleCultureManager.CurrentBooking, or from the saved bundle, together with the API key, when
 * the fragment is recreated. Callback switches to the UI thread and binds
 * SimpleCultureManager.Allocations to the list when it has entries. On failure it shows the
 * localized error message and the no-connection panel.
 */
using Android.App;
using Android.OS;
using Android.Views;
using Android.Widget;
using Jaldara.Droid.Adapter;
using JaldaRa.Meta.Logic;
using JaldaRa.Meta.Service;
using GalreRa.Logic;
using GalreRa.Model.KkApi;
using GalreRa.Service;
using System;
using System.Collections.Generic;
using GalreRa.l12n;
using Android.Content;

namespace Jaldara.Fragments
{
    public class AllocationListFragment : Android.Support.V4.App.Fragment
    {
        private View view;
        private ListView listView;
        private ProgressBar details_progressBar;
        private List<Allocation> allocations;
        private AllocationListAdapter adapter;
        private RelativeLayout no_connection_relativeLayout;
		
        public override Android.Views.View OnCreateView(Android.Views.LayoutInflater inflater, Android.Views.ViewGroup container, Android.OS.Bundle savedInstanceState)
        {
            Console.WriteLine("OnCreateView");
            view = inflater.Inflate(Resource.Layout.tickets_for_booking_list_view, null);
            details_progressBar = view.FindViewById<ProgressBar>(Resource.Id.booking_progressBar);
            listView = view.FindViewById<ListView>(Resource.Id.tickets_for_booking_listView);
            no_connection_relativeLayout = view.FindViewById<RelativeLayout>(Resource.Id.listview_no_connection_relativeLayout);

            // The progress bar stays visible until Callback runs ShowUi, whether the load succeeds
            // or fails.
            HideUi();

            if (savedInstanceState == null)
            {
                LogicCore.Instance.GetAllocations(SimpleCultureManager.CurrentBooking.BookingId, Callback);
            }
            else
            {
                // The key is restored before the request is made, so the reload uses the same
                // credentials as before recreation.
                Json.ApiKey = savedInstanceState.GetString("api_key");
                LogicCore.Instance.GetAllocations(savedInstanceState.GetString("booking_id"), Callback);
            }
            
            
			return view;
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

        public override void OnSaveInstanceState(Bundle outState) {
            
            outState.PutString("api_key", Json.ApiKey);
            // Stores the booking id so a recreated fragment can request the same allocations from
            // the bundle.
            outState.PutString("booking_id", SimpleCultureManager.CurrentBooking.BookingId);
            base.OnSaveInstanceState(outState);
        }

        private void Callback(object sender, LogicEventArgs logicEventArgs)
        {
            if (logicEventArgs.Success)
            {
                // Activity is null once the fragment is detached; a result arriving then is
                // dropped without touching the views.
                if (Activity != null)
                    Activity.RunOnUiThread(() =>
                    {
                        // With no allocations, no adapter is set and the list is shown empty.
                        if (SimpleCultureManager.Allocations.Count != 0)
                        {
                            adapter = new AllocationListAdapter(
                                SimpleCultureManager.Allocations,
                                Resource.Layout.tickets_for_booking_list_item,
                                Activity);

                            listView.Adapter = adapter;
                        }
                        ShowUi();
                    });
            }
            else if (Activity != null)
            {
                Activity.RunOnUiThread (delegate {
					// The event's Message is used as a key into the localized strings.
					Toast.MakeText(Activity, Strings.Get(logicEventArgs.Message), ToastLength.Long).Show();
					ShowUi();
                    no_connection_relativeLayout.Visibility = ViewStates.Visible;
				});
            }
        }
    }
}
