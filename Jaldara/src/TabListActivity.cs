/*
 * Loads an event's detail fields through LogicCore each time the screen is created, then lists the
 * tabs it finds in SimpleCultureManager.TabsOfCurrentEvent, each with its filled and total field
 * counts. Only the event id, plus the API key on a restore, is carried across restarts, because
 * the tab data comes from the load. A failed load shows a toast and closes the screen; an empty
 * tab list shows a message in place of the list. Tapping a tab stores its groups in
 * SimpleCultureManager.GroupsOfCurrentTab and starts GroupListActivity with the event id, tab id
 * and tab name.
 */
using System;

using System.Collections.Generic;

using Android.App;
using Android.Content;
using Android.OS;
using Android.Widget;
using Jaldara.Fragments;
using JaldaRa.Model;
using JaldaRa.Meta.Logic;
using JaldaRa.Meta.Service;
using GalreRa.Model.KkApi;

namespace Jaldara
{
	[Activity (ScreenOrientation = Android.Content.PM.ScreenOrientation.Portrait)]			
	public class TabListActivity : Activity
	{
		private ListView listView;
		private ProgressBar progressBar;
		

		/// <summary>
		/// The message view is shown only when the event has no tabs.
		/// </summary>
		private TextView tx_message;

		private string eventId;
		
		protected override void OnCreate (Bundle savedInstanceState)
		{
			base.OnCreate (savedInstanceState);
			
			// Sets the layout and the xml layout.
			this.SetTheme (Helper.Helper.HigherHoneycomb () ? Resource.Style.AppTheme : Resource.Style.AppThemeLight);
			this.SetContentView (Resource.Layout.MainLayout);

			// The title is a fixed localized string, so the action bar can be set up before any
			// data arrives.
			this.InitActionBar ();
			
			// Read extras.
			if (savedInstanceState == null) {
				this.eventId = this.Intent.GetStringExtra ("event_id");
			} else {
				// The API key is restored before the load call at the end of OnCreate, so the
				// request can use it.
				GalreRa.Service.Json.ApiKey = savedInstanceState.GetString ("api_key");
				this.eventId = savedInstanceState.GetString ("event_id");
			}
			
			// Initialize global components.
			this.InitializeViewComponents ();

            // The progress bar stays up until FinishedLoadingDetails decides between the list and
            // the empty message.
            this.HideUi();
			
			// Loads the details.
			LogicCore.Instance.GetEventDetailFields (this.eventId, FinishedLoadingDetails);
		}

		protected override void OnResume ()
		{
			base.OnResume ();

			// Analytics & Errorreporting.
			// https://xamarin.com/insights
			// http://blog.xamarin.com/introducing-xamarin-insights-mobile-error-reporting/
			if (!Xamarin.Insights.IsInitialized)
				Xamarin.Insights.Initialize (XamarinInsights.ApiKey, this);
			Xamarin.Insights.Track ("PageViewed", new Dictionary<string, string> {
				{ "PageName", "TabView" }
			});
		}

		protected override void OnSaveInstanceState (Bundle outState)
		{
			outState.PutString ("event_id", this.eventId);
			outState.PutString ("api_key", GalreRa.Service.Json.ApiKey);
			
			base.OnSaveInstanceState (outState);
		}

		/// <summary>
		/// Init the action bar.
		/// </summary>
		private void InitActionBar ()
		{
			// Is honeycomb?
			if (Build.VERSION.SdkInt >= BuildVersionCodes.Honeycomb) {
                // Sets the actionbar title.
                this.ActionBar.Title = GalreRa.l12n.Strings.Get("details");

                // Display a home button.
                this.ActionBar.SetDisplayHomeAsUpEnabled (true);
			}
		}
		
		/// <summary>
		/// List Ui <-> Activity actions.
		/// </summary>
		/// <param name="item"></param>
		/// <returns></returns>
		public override bool OnOptionsItemSelected (Android.Views.IMenuItem item)
		{
			switch (item.ItemId) {
				case Android.Resource.Id.Home:
					this.Finish ();
					break;
			}
			return true;
		}

		/// <summary>
		/// Gets called when details of a event has been loaded.
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="args"></param>
		private void FinishedLoadingDetails (object sender, GalreRa.Logic.LogicEventArgs args)
		{
			if (args.Success) {
				// Views may only be changed on the UI thread, so both outcomes are handled there.
				this.RunOnUiThread (() => {
					int layoutId = Resource.Layout.TwoLineListItem;
					if (!Helper.Helper.HigherHoneycomb()) {
						layoutId = Resource.Layout.TwoLineListItemLight;
					}

					// With zero tabs, the message view replaces the list and no click handler is
					// attached.
					if (SimpleCultureManager.TabsOfCurrentEvent.Count > 0) {

                        // Each tab's subtitle is its filled count over its total; a tab with 3 of
                        // 5 fields filled shows "(3/5)".
                        var listAdapter = new DetailViewListAdapter(this,
                            SimpleCultureManager.TabsOfCurrentEvent.ConvertAll<DetailListItem>(tab => new DetailListItem
                            {
                                HasIconField = false,
                                Headline = tab.Text,
                                IsClickable = true,
                                isSectionHeader = false,
                                IsSingleRow = false,
                                Subtitle = String.Format("({0}/{1})", tab.NumberOfFieldsWithContent, tab.NumberOfFields)

                            }),
                            new int[] { Resource.Drawable.Row_with_Arrow }, layoutId);

                        this.listView.Adapter = listAdapter;
                        this.listView.ItemClick += ListViewOnItemClick;
				
                        this.ShowUi();
					} else {
                        this.ShowNoDetailfieldsUi();
					}
                    
				});
			} else {
				this.RunOnUiThread (() => {
					// The toast uses the application's context via this activity and is shown
					// before Finish, so the user sees why the screen closed.
					Toast.MakeText (this, GalreRa.l12n.Strings.Get ("no_data_loaded"), ToastLength.Long).Show ();
					this.Finish ();
				});
			}
		}
		
		
		
		/// <summary>
		/// Gets components from the Ui.
		/// </summary>
		private void InitializeViewComponents ()
		{
			this.listView = this.FindViewById<ListView> (Resource.Id.list);
			this.progressBar = this.FindViewById<ProgressBar> (Resource.Id.progress);
			this.tx_message = this.FindViewById<TextView> (Resource.Id.tx_message);
		}

        /// <summary>
        /// Show the ui for when no detailfields exist.
        /// </summary>
	    private void ShowNoDetailfieldsUi ()
	    {
	        this.listView.Visibility = Android.Views.ViewStates.Gone;
            this.progressBar.Visibility = Android.Views.ViewStates.Gone;
            this.tx_message.Visibility = Android.Views.ViewStates.Visible;

            // The message text is set here, not in the layout, so it follows the localized string
            // table.
            this.tx_message.Text = GalreRa.l12n.Strings.Get("label_no_detailfields_available");
	    }

		/// <summary>
		/// Shows the ui.
		/// </summary>
		private void ShowUi ()
		{
			this.listView.Visibility = Android.Views.ViewStates.Visible;
			this.progressBar.Visibility = Android.Views.ViewStates.Gone;
            this.tx_message.Visibility = Android.Views.ViewStates.Gone;
		}

		/// <summary>
		/// Hides the ui.
		/// </summary>
		private void HideUi ()
		{
			this.listView.Visibility = Android.Views.ViewStates.Gone;
			// The message view is left as the layout sets it; only ShowUi and ShowNoDetailfieldsUi
			// change it.
			this.progressBar.Visibility = Android.Views.ViewStates.Visible;
		}

		private void ListViewOnItemClick (object sender, AdapterView.ItemClickEventArgs itemClickEventArgs)
		{
			var groupListIntent = new Intent (this, typeof(GroupListActivity));
			// Row position maps straight to the index in TabsOfCurrentEvent, because ConvertAll
			// kept the order.
			var item = SimpleCultureManager.TabsOfCurrentEvent [itemClickEventArgs.Position];

            // GroupListActivity reads this shared selection on a fresh start, so it has to be set
            // before the activity is started.
            SimpleCultureManager.GroupsOfCurrentTab = item.Items;

			groupListIntent.PutExtra ("tab_name", item.Text);
			groupListIntent.PutExtra ("event_id", this.eventId);
			groupListIntent.PutExtra ("tab_id", item.Id);
			this.StartActivity (groupListIntent);
		}
	}
}
