/*
 * Shows the details of one event as a list of headline/value rows and opens related screens from
 * them. The event id comes from the current booking or, after recreation, from the saved bundle.
 * LogicCore.GetEvent loads the event into SimpleCultureManager.CurrentEvent, and the callback
 * builds the list on the UI thread. Rows are recognised by their localised headline: the note row
 * opens a popup, the contact rows open contact details by id, and the details row opens a tab list
 * for the event.
 */
using System;
using Android.App;
using Android.Content;
using Android.OS;
using Android.Views;
using Android.Widget;
using Jaldara.Activities;
using Jaldara.Droid;
using JaldaRa.Meta.Logic;
using JaldaRa.Meta.Service;
using JaldaRa.Model;
using GalreRa.Logic;
using GalreRa.Service;
using Strings = GalreRa.l12n.Strings;
using Event = GalreRa.Model.KkApi.Event;

namespace Jaldara.Fragments
{
    public class EventDetailFragment : Android.Support.V4.App.Fragment
    {
        private Event currentEvent;
        private ListView listView;
        private ProgressBar progressBar;
        private RelativeLayout no_connection_relativeLayout;

        public EventDetailFragment()
        {
        }

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            View view = inflater.Inflate(Resource.Layout._08_event_detail_holder_layout, null);
            InitializeViewComponents(view);
            HideUi();
            // The id comes from the current booking on first creation and from the bundle after
            // recreation; a bundle saved before the event loaded holds no id and counts as none.
            string currentEventId;
            if (savedInstanceState == null || savedInstanceState.GetString("event_id") == null)
            {
                currentEventId = SimpleCultureManager.CurrentBooking.EventId;
                LogicCore.Instance.GetEvent(currentEventId, Callback);
            }
            else
            {
                Json.ApiKey = savedInstanceState.GetString("api_key");
                currentEventId = savedInstanceState.GetString("event_id");
                LogicCore.Instance.GetEvent(currentEventId, Callback);
            }
            return view;
        }

        private void FillViewComponents()
        {
        }

        /// <summary>
        /// Nothing is saved until the event has loaded, which is why OnCreateView treats a missing
        /// event_id as a fresh start. In that case the API key is not saved either.
        /// </summary>
        public override void OnSaveInstanceState(Bundle outState)
        {
            if (SimpleCultureManager.CurrentEvent != null)
            {
                outState.PutString("event_id", SimpleCultureManager.CurrentEvent.Id);
                outState.PutString("api_key", Json.ApiKey);
            }
            base.OnSaveInstanceState(outState);
        }

        /// <summary>
        /// Activity is checked before any UI work, since the fragment may be detached when the
        /// request returns. On failure the list area is revealed together with the no-connection
        /// layout and a toast.
        /// </summary>
        private void Callback(object sender, LogicEventArgs logicEventArgs)
        {
            if (logicEventArgs.Success)
            {
                if (Activity != null)
                {
                    Activity.RunOnUiThread(UpdateView);
                }
            }
            else
            {
                if (Activity != null)
                {
                    Activity.RunOnUiThread(() =>
                    {
                        Toast.MakeText(Activity, Strings.Get(logicEventArgs.Message), ToastLength.Long).Show();
                        ShowUi();
                        no_connection_relativeLayout.Visibility = ViewStates.Visible;
                    });
                }
            }
        }

        private void InitializeViewComponents(View view)
        {
            listView = view.FindViewById<ListView>(Resource.Id.listView_event_detail);
            progressBar = view.FindViewById<ProgressBar>(Resource.Id.progressBar_event_detail);
            no_connection_relativeLayout = view.FindViewById<RelativeLayout>(Resource.Id.relativeLayout_no_connection);
        }

        private void UpdateView()
        {
            FillViewComponents();
            currentEvent = SimpleCultureManager.CurrentEvent;

            // The row layout depends on the API level: from Honeycomb on, rows use the layout with
            // an arrow; older levels use the variant without one.
            int listItemResource = Resource.Layout.detail_list_item;

            if (!Helper.Helper.HigherHoneycomb())
            {
                listItemResource = Resource.Layout.detail_list_item_no_arrow;
            }

            // Rows come from CurrentEvent.ToDetailListItem(). The click handler rebuilds the same
            // rows to map a position back to its row, so both calls must yield the same order.
            DetailViewListAdapter adapter = new DetailViewListAdapter(Activity, currentEvent.ToDetailListItem(), new[] {Resource.Drawable.img_green_arrow_eventdetail}, listItemResource);
            listView.Adapter = adapter;
            listView.ItemClick += ListViewOnItemClick;
            ShowUi();
        }

        /// <summary>
        /// The intent targets contact details and is replaced only for the details row. Each
        /// headline check is independent, so a row matching none of them does nothing.
        /// </summary>
        private void ListViewOnItemClick(object sender, AdapterView.ItemClickEventArgs itemClickEventArgs)
        {
            Intent intent = new Intent(Activity, typeof(ContactDetailsActivity));
            DetailListItem listItem = SimpleCultureManager.CurrentEvent.ToDetailListItem()[itemClickEventArgs.Position];

            // The popup opens only when the note is neither null nor empty; otherwise tapping the
            // note row does nothing.
            if (listItem.Headline.Equals(Strings.Get("note")) && SimpleCultureManager.CurrentEvent.Note != null &&
                !SimpleCultureManager.CurrentEvent.Note.Equals(string.Empty))
            {
                View view = Activity.LayoutInflater.Inflate(Resource.Layout.popup_text_field, null);
                Dialog dialog = new Dialog(Activity, Resource.Style.CustomDialog);
                TextView tv_noteText = view.FindViewById<TextView>(Resource.Id.popup_note_text);
                tv_noteText.Text = SimpleCultureManager.CurrentEvent.Note;
                dialog.SetContentView(view);
                dialog.Show();

            }

            // An empty internal contact id shows a fixed toast text instead of opening the contact
            // screen.
            if (listItem.Headline.Equals(Strings.Get("internal_contact_name")))
            {
                if (!SimpleCultureManager.CurrentEvent.InternalContactId.Equals(string.Empty))
                {
                    intent.PutExtra("contact_id", SimpleCultureManager.CurrentEvent.InternalContactId);
                    StartActivity(intent);
                }
                else
                {
                    Toast.MakeText(Activity, "Keine Kontaktperson hinterlegt", ToastLength.Long).Show();
                }
            }
            // The external contact row follows the same rule as the internal one, using
            // ExternalContactId.
            if (listItem.Headline.Equals(Strings.Get("external_contact_name")))
            {
                if (!SimpleCultureManager.CurrentEvent.ExternalContactId.Equals(string.Empty))
                {
                    intent.PutExtra("contact_id", SimpleCultureManager.CurrentEvent.ExternalContactId);
                    StartActivity(intent);
                }
                else
                {
                    Toast.MakeText(Activity, "Keine Kontaktperson hinterlegt", ToastLength.Long).Show();
                }
            }
            if (listItem.Headline.Equals(Strings.Get("details")))
            {
                // The details row opens the tab list with the event id instead of the contact
                // screen.
                intent = new Intent(Activity, typeof (TabListActivity));
                intent.PutExtra("event_id", SimpleCultureManager.CurrentEvent.Id);
                StartActivity(intent);
            }
        }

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
