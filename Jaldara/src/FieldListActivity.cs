/*
 * Lists the fields of one group within one tab of an event's detail data. Each row shows the
 * field's text, with its content underneath or an empty subtitle when the content is blank. On a
 * fresh start the rows come from the shared SimpleCultureManager.FieldsOfCurrentGroup, and the
 * title comes from the matching group in GroupsOfCurrentTab; the group screen sets both before it
 * launches this one. After a restore, the event's details are reloaded through LogicCore, and both
 * selections are rebuilt from the saved tab and group ids. Tapping a clickable field starts
 * FieldDetailActivity with the event, tab, group and field ids.
 */
using System;

using System.Collections.Generic;
using System.Linq;

using Android.App;
using Android.Content;
using Android.OS;
using Android.Views;
using Android.Widget;
using Jaldara.Fragments;
using JaldaRa.Model;
using JaldaRa.Meta.Logic;
using JaldaRa.Meta.Service;
using GalreRa.Model.KkApi;

namespace Jaldara
{
	[Activity (ScreenOrientation = Android.Content.PM.ScreenOrientation.Portrait)]
	public class FieldListActivity : Activity
	{
		private ListView listView;
		private ProgressBar progressBar;
		
		private string eventId;
		private string tabId;
		private string groupId;
		/// <summary>
		/// The title is kept separately and saved, because on restore the group lookup only happens
		/// after the asynchronous reload, while the action bar is set up straight away.
		/// </summary>
		private string title;
		
		protected override void OnCreate (Bundle savedInstanceState)
		{
			base.OnCreate (savedInstanceState);
			
					
			// Sets the layout and the xml layout.
			this.SetTheme (Helper.Helper.HigherHoneycomb () ? Resource.Style.AppTheme : Resource.Style.AppThemeLight);
			this.SetContentView (Resource.Layout.MainLayout);
			
			// Initialize global components.
			this.InitializeViewComponents ();

            // The progress bar stays up until the list is filled, either at once or in
            // FinishedLoadingDetails.
            this.HideUi();
			
			if (savedInstanceState == null) {
				this.eventId = this.Intent.GetStringExtra ("event_id");
				this.tabId = this.Intent.GetStringExtra ("tab_id");
				this.groupId = this.Intent.GetStringExtra ("group_id");

				// Reads the group's text from the shared selection set by the group screen before
				// it started this one.
				this.title = SimpleCultureManager.GroupsOfCurrentTab.Find(group => group.Id == this.groupId).Text;

				this.RefreshList ();

				this.ShowUi ();
			} else {
                // The API key is restored before the reload request is made.
                GalreRa.Service.Json.ApiKey = savedInstanceState.GetString("api_key");

				this.eventId = savedInstanceState.GetString ("event_id");
				this.tabId = savedInstanceState.GetString ("tab_id");
				this.groupId = savedInstanceState.GetString ("group_id");
				this.title = savedInstanceState.GetString ("actionbar_title");
				
				// Load detailfields.
				LogicCore.Instance.GetEventDetailFields (this.eventId, FinishedLoadingDetails);
			}
			// Init the actionbar.
			this.InitActionBar ();
		}
		protected override void OnSaveInstanceState (Bundle outState)
		{
			outState.PutString ("event_id", this.eventId);
			outState.PutString ("tab_id", this.tabId);
			outState.PutString ("group_id", this.groupId);
			outState.PutString ("api_key", GalreRa.Service.Json.ApiKey);
			// The title is saved under its own key, because it comes from shared data that a
			// recreated process would not have.
			outState.PutString ("actionbar_title", this.title);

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
				this.ActionBar.Title = this.title;
				
				// Display a home button.
				this.ActionBar.SetDisplayHomeAsUpEnabled (true);
						
			}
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
				{ "PageName", "DetailFieldsView" }
			});
		}
		
		/// <summary>
		/// List Ui <-> Activity actions.
		/// </summary>
		/// <param name="item"></param>
		/// <returns></returns>
		public override bool OnOptionsItemSelected (IMenuItem item)
		{
			switch (item.ItemId) {
				case Android.Resource.Id.Home:
					this.Finish ();
					break;
			}
			// Returning true marks every menu selection as handled, not only Home.
			return true;
		}
		
		/// <summary>
		/// Gets called when events has been loaded.
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="args"></param>
		private void FinishedLoadingDetails (object sender, GalreRa.Logic.LogicEventArgs args)
		{			
			// Both selections are rebuilt from the saved ids: first the tab's groups, then the
			// group's fields. With no tabs loaded, or no tab or group left under those ids, they
			// stay empty and the screen closes.
			SimpleCultureManager.GroupsOfCurrentTab = SimpleCultureManager.TabsOfCurrentEvent?.Find (tab => tab.Id == this.tabId)?.Items;
			SimpleCultureManager.FieldsOfCurrentGroup = SimpleCultureManager.GroupsOfCurrentTab?.Find (group => group.Id == this.groupId)?.Items;
			
			// Views may only be touched on the UI thread, so showing the list or closing happens
			// there.
			this.RunOnUiThread (() => {
				if (args.Success && SimpleCultureManager.FieldsOfCurrentGroup != null) {
					this.RefreshList ();
					
					this.ShowUi ();
				} else {
					this.Finish ();
				}
			});
		}
		
		private void RefreshList ()
		{
			int layoutId = Resource.Layout.TwoLineListItem;
			if (!Helper.Helper.HigherHoneycomb()) {
				layoutId = Resource.Layout.TwoLineListItemLight;
			}

            // ConvertAll keeps the order of FieldsOfCurrentGroup, so row positions match list
            // indexes; for example, row 2 is the field at index 2. Blank or whitespace content
            // becomes an empty subtitle.
            var listAdapter = new DetailViewListAdapter(this,
                            SimpleCultureManager.FieldsOfCurrentGroup.ConvertAll<DetailListItem>(field => new DetailListItem
                            {
                                HasIconField = false,
                                Headline = field.Text,
                                IsClickable = field.IsClickable(),
                                isSectionHeader = false,
                                Subtitle = (String.IsNullOrWhiteSpace(field.Content) ? String.Empty : field.Content)

                            }),
                            new int[] { Resource.Drawable.Row_with_Arrow }, layoutId);

			this.listView.Adapter = listAdapter;
			this.listView.ItemClick += ListViewOnItemClick;
		}
		
		/// <summary>
		/// Gets components from the Ui.
		/// </summary>
		private void InitializeViewComponents ()
		{
			this.listView = this.FindViewById<ListView> (Resource.Id.list);
			this.progressBar = this.FindViewById<ProgressBar> (Resource.Id.progress);
		}
		
		/// <summary>
		/// Shows the ui.
		/// </summary>
		private void ShowUi ()
		{
			this.listView.Visibility = Android.Views.ViewStates.Visible;
			this.progressBar.Visibility = Android.Views.ViewStates.Gone;
		}
		
		/// <summary>
		/// Hides the ui.
		/// </summary>
		private void HideUi ()
		{
			this.listView.Visibility = Android.Views.ViewStates.Gone;
			this.progressBar.Visibility = Android.Views.ViewStates.Visible;
		}
		
		private void ListViewOnItemClick (object sender, AdapterView.ItemClickEventArgs itemClickEventArgs)
		{
			// Indexes the shared list directly by row position, which relies on the one-to-one
			// order made by ConvertAll in RefreshList.
			var element = SimpleCultureManager.FieldsOfCurrentGroup [itemClickEventArgs.Position];
			
			// Only fields that report themselves clickable open a detail screen; other taps do
			// nothing.
			if (element.IsClickable ()) {
				var detailFieldIntent = new Intent (this, typeof(FieldDetailActivity));
				
				detailFieldIntent.PutExtra ("event_id", this.eventId);
				detailFieldIntent.PutExtra ("tab_id", this.tabId);
				detailFieldIntent.PutExtra ("group_id", this.groupId);
				// Passing ids instead of objects lets FieldDetailActivity find the field again
				// after a restore.
				detailFieldIntent.PutExtra ("field_id", element.Id);
				
				this.StartActivity (detailFieldIntent);
			}
		}
	}
}
