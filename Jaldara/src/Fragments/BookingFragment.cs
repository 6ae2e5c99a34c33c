/*
 * Fragment that shows SimpleCultureManager.CurrentBooking as a list of detail rows. The public
 * isInhibition flag picks the regular or the inhibition row set, and is read both when rows are
 * built and when a row is tapped. On recreation the booking is restored from JSON kept in the
 * bundle before the rows are built. Tapping the event data row opens EventDetailActivity for the
 * booking's event. Tapping the note row shows the event note (inhibition) or the booking note in a
 * dialog, if that note is not empty.
 */
using Android.App;
using Android.OS;
using Android.Views;
using Android.Widget;
using Jaldara.Adapter;
using Jaldara.Helper;
using JaldaRa.Model;
using JaldaRa.Meta.Logic;
using JaldaRa.Meta.Service;
using GalreRa.l12n;
using GalreRa.Logic;
using GalreRa.Model.KkApi;
using GalreRa.Service;
using System;

namespace Jaldara.Fragments
{
    public class BookingFragment : Android.Support.V4.App.Fragment
    {
        private ListView listView;
        private DetailViewListAdapter adapter;
        private ProgressBar details_progressBar;
        private RelativeLayout no_connection_relativeLayout;
        private Button btn_reconnect;
        private View view;
        /// <summary>
        /// Chooses between ToInhibitionDetailListItem and ToDetailListItem; it must hold the same
        /// value in ShowContent and ListViewOnItemClick so click positions match the shown rows.
        /// </summary>
        public bool isInhibition = false;

		public override Android.Views.View OnCreateView(Android.Views.LayoutInflater inflater, Android.Views.ViewGroup container, Android.OS.Bundle savedInstanceState)
		{
            
            view = inflater.Inflate(Resource.Layout.detail_view, null);
            InitializeViewComponents();
            HideUi();

            // Both branches end in ShowContent; the restore branch first replaces the shared
            // CurrentBooking with the saved copy.
            if (savedInstanceState == null)
            {
                ShowContent();
            }
            else
            {
                SimpleCultureManager.CurrentBooking = Booking.toObject(savedInstanceState.GetString("bookingAsJson"));
                ShowContent();
            }
			return view;
		}

        private void InitializeViewComponents() 
        {
            listView = view.FindViewById<ListView>(Resource.Id.listview);
            details_progressBar = view.FindViewById<ProgressBar>(Resource.Id.booking_progressBar);
            no_connection_relativeLayout = view.FindViewById<RelativeLayout>(Resource.Id.listview_no_connection_relativeLayout);
            
        }

        /// <summary>
        /// On success the rows are rebuilt from CurrentBooking; on failure the localized message is
        /// toasted and the no-connection panel is shown over the list.
        /// </summary>
        private void Callback(object sender, LogicEventArgs logicEventArgs)
        {
            if (logicEventArgs.Success)
            {
                if (Activity != null)
                    Activity.RunOnUiThread(() =>
                    {
                        ShowContent();
                    });
            }
            else if (Activity != null)
            {
                Activity.RunOnUiThread (delegate {
                    Toast.MakeText(Activity, Strings.Get(logicEventArgs.Message), ToastLength.Long).Show();
					ShowUi();
                    no_connection_relativeLayout.Visibility = ViewStates.Visible;
				});
            }

        }

        private void ShowContent()
        {
            // The normal item layout is used when HigherHoneycomb is true; the dark variant is
            // used otherwise.
            int resource;
            if (Helper.Helper.HigherHoneycomb())
            {
                resource = Resource.Layout.detail_view_item;
            }
            else
            {
                resource = Resource.Layout.detail_view_item_dark;
            }

            if (!isInhibition)
            {
                adapter = new DetailViewListAdapter(Activity, SimpleCultureManager.CurrentBooking.ToDetailListItem(), new[] { Resource.Drawable.loading_background }, resource);
            } 
            else if (isInhibition)
            {
                adapter = new DetailViewListAdapter(Activity, SimpleCultureManager.CurrentBooking.ToInhibitionDetailListItem(), new[] { Resource.Drawable.loading_background }, resource);
            }

            listView.Adapter = adapter;
            listView.ItemClick += ListViewOnItemClick;
            ShowUi();
            // Hides the no-connection panel that a failed Callback may have shown.
            no_connection_relativeLayout.Visibility = ViewStates.Gone;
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
            // The booking is serialized to JSON so OnCreateView can rebuild it with
            // Booking.toObject after recreation.
            outState.PutString("bookingAsJson", Booking.ToJson(SimpleCultureManager.CurrentBooking));
            base.OnSaveInstanceState(outState);
        }

        private void ListViewOnItemClick(object sender, AdapterView.ItemClickEventArgs itemClickEventArgs)
        {
            // Rows are rebuilt with the same method ShowContent used, so the click position
            // indexes the same list the adapter shows, as long as CurrentBooking and isInhibition
            // have not changed since.
            DetailListItem detailItem;
            if (isInhibition)
            {
                detailItem = SimpleCultureManager.CurrentBooking.ToInhibitionDetailListItem()[itemClickEventArgs.Position];
            }
            else
            {
                detailItem = SimpleCultureManager.CurrentBooking.ToDetailListItem()[itemClickEventArgs.Position];
            }

            // Rows are identified by their localized headline, so a row reacts only if its
            // Headline equals the current translation of event_data or note.
            if (detailItem.Headline.Equals(Strings.Get("event_data")))
            {
                var detailIntent = new Android.Content.Intent(Activity, typeof(EventDetailActivity));
                detailIntent.PutExtra("event_id", SimpleCultureManager.CurrentBooking.EventId);
                StartActivity(detailIntent);
            }
            if (detailItem.Headline.Equals(Strings.Get("note")))
            {
                if (isInhibition)
                {
                    // A null or empty note opens no dialog, so tapping the row does nothing.
                    if (SimpleCultureManager.CurrentBooking.EventNote != null &&
                        !SimpleCultureManager.CurrentBooking.EventNote.Equals(String.Empty))
                    {
                        View dialogView = Activity.LayoutInflater.Inflate(Resource.Layout.note_dialog, null);
                        // Each tap builds a new Dialog with the Dialog style around a freshly
                        // inflated note_dialog view.
                        Dialog dialog = new Dialog(Activity, Resource.Style.Dialog);
                        TextView text = dialogView.FindViewById <TextView>(Resource.Id.note);
                        text.Text = SimpleCultureManager.CurrentBooking.EventNote;
                        dialog.SetContentView(dialogView);
                        dialog.Show();
                    }   
                }
                else
                {
                    if (SimpleCultureManager.CurrentBooking.BookingNote != null &&
                        !SimpleCultureManager.CurrentBooking.BookingNote.Equals(String.Empty))
                    {
                        View dialogView = Activity.LayoutInflater.Inflate(Resource.Layout.note_dialog, null);
                        Dialog dialog = new Dialog(Activity, Resource.Style.Dialog);
                        TextView text = dialogView.FindViewById<TextView>(Resource.Id.note);
                        text.Text = SimpleCultureManager.CurrentBooking.BookingNote;
                        dialog.SetContentView(dialogView);
                        dialog.Show();
                    }
                }

            }
        }

        public override void OnAttach(Android.App.Activity activity)
        {
            base.OnAttach(activity);
        }
    }
}
