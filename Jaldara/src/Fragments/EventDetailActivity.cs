
/*
 * Shows the details of one event as a sectioned list and lets the user open the event's note or
 * its contacts. The event id comes from the launching Intent. After the activity is recreated, the
 * id comes from saved state, and the saved API key is put back into Json.ApiKey before loading
 * starts. LogicCore.GetEvent fetches the event and calls Callback. On success, UpdateView reads
 * SimpleCultureManager.CurrentEvent, builds a DetailViewListAdapter from its detail items and
 * swaps the progress bar for the list. Item clicks are matched by each entry's localised headline
 * to decide what to open.
 */
using System;
using System.Collections.Generic;
using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.OS;
using Android.Views;
using Android.Widget;
using Java.Lang;
using JaldaRa.Meta.Logic;
using JaldaRa.Meta.Service;
using Jaldara.Activities;
using Jaldara.Helper;
using GalreRa.Logic;
using GalreRa.Local;
using GalreRa.Model.KkApi;
using GalreRa.Service;
using Debug = System.Diagnostics.Debug;
using Xamarin;
using Jaldara;
using App = Android.App.Application;
using Application = Android.App.Application;
using Event = GalreRa.Model.KkApi.Event;
using R = Jaldara.Resource;

namespace Jaldara.Fragments
{
    [Activity(Label = "EventDetails", ScreenOrientation = ScreenOrientation.Portrait)]
    public class EventDetailActivity : Activity
    {
        /// <summary>
        /// Copy of SimpleCultureManager.CurrentEvent, taken when the list is built.
        /// </summary>
        private Event currentEvent;
        private ListView listView;
        private ProgressBar progressBar;

        public EventDetailActivity()
        {
        }

        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            SetTheme(Helper.Helper.HigherHoneycomb() ? Resource.Style.MyTheme : Resource.Style.MyTheme_small);
            SetContentView(Resource.Layout.EventDetailActivity);

            InitializeViewComponents();

            string eventId;
            // A fresh start reads the id from the Intent extra. A restored instance reads it from
            // the bundle and also restores the API key saved in OnSaveInstanceState before
            // requesting the event again.
            if (savedInstanceState == null)
            {
                eventId = Intent.GetStringExtra("event_id");
            }
            else
            {
                Json.ApiKey = savedInstanceState.GetString("api_key");
                eventId = savedInstanceState.GetString("event_id");
            }

            // The list stays hidden behind the progress bar until Callback posts UpdateView.
            HideUi();
            LogicCore.Instance.GetEvent(eventId, Callback);
        }

        protected override void OnResume()
        {
            base.OnResume();
            // Initialises analytics only if it is not already running, then records one page view
            // each time the screen resumes.
            if (!Insights.IsInitialized)
            {
                Insights.Initialize("YOUR_INSIGHTS_API_KEY", this, false);
            }
            Insights.Track("PageViewed", new Dictionary<string, string>{{"PageName", "EventDetailView"}});
        }

        private void FillViewComponents()
        {
            // The ActionBar is used only from Honeycomb on. It gets the event title and an up
            // arrow, which OnOptionsItemSelected handles.
            if (Build.VERSION.SdkInt >= BuildVersionCodes.Honeycomb)
            {
                ActionBar.Title = SimpleCultureManager.CurrentEvent.Title;
                ActionBar.SetDisplayHomeAsUpEnabled(true);
            }
        }
        public override bool OnOptionsItemSelected(IMenuItem item)
        {
            switch (item.ItemId)
            {
                // The up arrow closes this screen and returns to the one that started it.
                case Android.Resource.Id.Home:
                    Finish();
                    break;
            }
            return true;
        }


        /// <summary>
        /// Stores the id of the event this screen was started for, which holds also before loading
        /// finished.
        /// </summary>
        protected override void OnSaveInstanceState(Bundle outState)
        {
            outState.PutString("event_id", Intent.GetStringExtra("event_id"));
            outState.PutString("api_key", Json.ApiKey);
            base.OnSaveInstanceState(outState);
        }

        /// <summary>
        /// LogicCore may call back off the UI thread, so view work is posted to it. A failed load
        /// shows its message and closes the screen.
        /// </summary>
        private void Callback(object sender, LogicEventArgs logicEventArgs)
        {
            // On failure, logicEventArgs.Message is looked up as a localisation key rather than
            // shown as it is.
            if (logicEventArgs.Success)
                RunOnUiThread(UpdateView);
            else
                RunOnUiThread(() => { Toast.MakeText(this, GalreRa.l12n.Strings.Get(logicEventArgs.Message), ToastLength.Long).Show(); Finish(); });
        }

        private void InitializeViewComponents()
        {
            listView = FindViewById<ListView>(Resource.Id.event_detailActivity_listView);
            progressBar = FindViewById<ProgressBar>(Resource.Id.event_detail_progressBar);
        }


        private void UpdateView()
        {
            FillViewComponents();
            currentEvent = SimpleCultureManager.CurrentEvent;
            // Below Honeycomb the smaller row layout is used, matching the small theme.
            var resource = Resource.Layout.DetailViewListRow;
            if (!Helper.Helper.HigherHoneycomb())
            {
                resource = Resource.Layout.DetailViewListRow_small;
            }      
            // Only one section header icon is supplied, so the event's detail items may use
            // section header position 0 only.
            var adapter = new DetailViewListAdapter(this, currentEvent.ToDetailListItem(),
                new[] { Resource.Drawable.ic_detail_section_header_event }, resource);
            listView.Adapter = adapter;
            // The click handler later rebuilds ToDetailListItem and indexes it by position, so
            // that call must give items in the same order as the list handed to the adapter here.
            listView.ItemClick += ListViewOnItemClick;
            ShowUi();
        }

        private void ListViewOnItemClick(object sender, AdapterView.ItemClickEventArgs itemClickEventArgs)
        {
            var contactIntent = new Intent(this, typeof(ContactDetailsActivity));
            // The detail items are rebuilt from the current event rather than read from the
            // adapter.
            var currentItem = SimpleCultureManager.CurrentEvent.ToDetailListItem()[itemClickEventArgs.Position];
            // The note dialog opens only when the clicked row's headline equals the localised
            // "note" text and the event has a non-null, non-empty note.
            if (currentItem.Headline.Equals(GalreRa.l12n.Strings.Get("note")) && SimpleCultureManager.CurrentEvent.Note != null && !SimpleCultureManager.CurrentEvent.Note.Equals(string.Empty))
            {
                var noteView = LayoutInflater.Inflate(R.Layout.EventNoteDialogFragment, null);
                // The dialog uses the small dialog style whatever the API level.
                Dialog noteDialog = new Dialog(this, Resource.Style.MyDialog_small);

                var tx_noteContent = noteView.FindViewById<TextView>(R.Id.txt_eventNote);
                tx_noteContent.Text = SimpleCultureManager.CurrentEvent.Note;
                noteDialog.SetContentView(noteView);



                noteDialog.Show();

            
            }
            // The three headline checks are separate ifs. As long as the three localised labels
            // differ, a click matches at most one of them.
            if (currentItem.Headline.Equals(GalreRa.l12n.Strings.Get("internal_contact_name")))
            {
                // An empty internal contact id shows a toast instead; a non-empty one is passed to
                // ContactDetailsActivity as the contact_id extra.
                if (!SimpleCultureManager.CurrentEvent.InternalContactId.Equals(string.Empty))
                {
                    contactIntent.PutExtra("contact_id", SimpleCultureManager.CurrentEvent.InternalContactId);
                    StartActivity(contactIntent);
                }
                else
                {
                    Toast.MakeText(this, "Keine Kontaktperson hinterlegt", ToastLength.Long).Show();
                }
            }
            if (currentItem.Headline.Equals(GalreRa.l12n.Strings.Get("external_contact_name")))
            {
                // The external contact follows the same rule, using ExternalContactId.
                if (!SimpleCultureManager.CurrentEvent.ExternalContactId.Equals(string.Empty))
                {
                    contactIntent.PutExtra("contact_id", SimpleCultureManager.CurrentEvent.ExternalContactId);
                    StartActivity(contactIntent);
                }
                else
                {
                    Toast.MakeText(this, "Keine Kontaktperson hinterlegt", ToastLength.Long).Show();
                }
            }
        }

        /// <summary>
        /// ShowUi and HideUi are opposites: exactly one of the list and the progress bar is
        /// visible.
        /// </summary>
        private void ShowUi()
        {
            listView.Visibility = ViewStates.Visible;
            progressBar.Visibility = ViewStates.Gone;
        }

        private void HideUi()
        {
            listView.Visibility = ViewStates.Gone;
            progressBar.Visibility = ViewStates.Visible;
        }

        public void ToggleNote()
        {
        }
    }
}
