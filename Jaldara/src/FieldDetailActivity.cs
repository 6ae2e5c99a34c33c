/*
 * Shows one field of an event's detail data as a short list: a header row built from the field,
 * then optional rows for when and by whom it was changed. The field is looked up by id in the
 * shared SimpleCultureManager.FieldsOfCurrentGroup selection. On a fresh start that selection is
 * already set by the screen that launched this one, so the list is built at once. After a restore,
 * the event's details are reloaded through LogicCore and the selection is rebuilt from the saved
 * tab and group ids before the list is built. When the field has a download URL, tapping the
 * header opens it with an outside viewer.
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
	public class FieldDetailActivity : Activity
	{
		private ListView listView;
		private ProgressBar progressBar;

		/// <summary>
		/// The event, tab, group and field ids give the path to this field; they are kept so the
		/// shared selections can be rebuilt after a restore.
		/// </summary>
		private string eventId;
		private string tabId;
		private string groupId;
		private string fieldId;
		
		/// <summary>
		/// Set by RefreshList and read again by the click handler to get the download URL.
		/// </summary>
		private Field field;
		
		protected override void OnCreate (Bundle savedInstanceState)
		{
			base.OnCreate (savedInstanceState);
			
			// Sets the layout and the global action bar.
			this.SetTheme (Helper.Helper.HigherHoneycomb () ? Resource.Style.AppTheme : Resource.Style.AppThemeLight);
			this.SetContentView (Resource.Layout.MainLayout);
			
			// Global components.
			this.InitializeViewComponents ();
			
			this.InitActionBar ();

            // The progress bar stays visible until a list is ready; on the restore path that waits
            // for FinishedLoadingDetails.
            this.HideUi();
			
			if (savedInstanceState == null) {
				this.eventId = this.Intent.GetStringExtra ("event_id");
				this.tabId = this.Intent.GetStringExtra ("tab_id");
				this.groupId = this.Intent.GetStringExtra ("group_id");
				this.fieldId = this.Intent.GetStringExtra ("field_id");

				this.RefreshList ();

				this.ShowUi ();
			} else {
                // The API key is restored before the reload is started, so that the request can
                // use it.
                GalreRa.Service.Json.ApiKey = savedInstanceState.GetString("api_key");

				this.eventId = savedInstanceState.GetString ("event_id");
				this.tabId = savedInstanceState.GetString ("tab_id");
				this.groupId = savedInstanceState.GetString ("group_id");
				this.fieldId = this.Intent.GetStringExtra ("field_id");
				
				// Load detailfields.
				LogicCore.Instance.GetEventDetailFields (this.eventId, FinishedLoadingDetails);
			}
			
		}
		protected override void OnSaveInstanceState (Bundle outState)
		{
			outState.PutString ("event_id", this.eventId);
			outState.PutString ("tab_id", this.tabId);
			outState.PutString ("group_id", this.groupId);
			outState.PutString ("field_id", this.fieldId);
			// The API key is saved with the ids, so that a recreated process can make the reload
			// request.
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

				// Display a home button.
				this.ActionBar.SetDisplayHomeAsUpEnabled (true);
			}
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
			// Returning true for every item marks each menu selection as handled, not only Home.
			return true;
		}
		
		/// <summary>
		/// Gets called when events has been loaded.
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="args"></param>
		private void FinishedLoadingDetails (object sender, GalreRa.Logic.LogicEventArgs args)
		{			
			// This rebuilds the shared tab and group selection from the saved ids so that
			// RefreshList can find the field; with no tabs loaded, or no tab or group left under
			// those ids, the selection stays empty and the screen closes.
			SimpleCultureManager.GroupsOfCurrentTab = SimpleCultureManager.TabsOfCurrentEvent?.Find (tab => tab.Id == this.tabId)?.Items;
			SimpleCultureManager.FieldsOfCurrentGroup = SimpleCultureManager.GroupsOfCurrentTab?.Find (group => group.Id == this.groupId)?.Items;
			
			// Views may only be changed on the UI thread, so the result is checked and shown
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
		
		protected override void OnResume ()
		{
			base.OnResume ();

			// Analytics & Errorreporting.
			// https://xamarin.com/insights
			// http://blog.xamarin.com/introducing-xamarin-insights-mobile-error-reporting/
			if (!Xamarin.Insights.IsInitialized)
				Xamarin.Insights.Initialize (XamarinInsights.ApiKey, this);
			Xamarin.Insights.Track ("PageViewed", new Dictionary<string, string> {
				{ "PageName", "DetailFieldView" }
			});
		}
		
		private void RefreshList ()
		{
			// Lookup is by id, not position, because after a restore only the ids survive.
			this.field = SimpleCultureManager.FieldsOfCurrentGroup.Find (fieldItem => fieldItem.Id == fieldId);
			
			this.ActionBar.Title = this.field.Text;
			
			// The light row layout goes with the light theme chosen in OnCreate for older
			// platforms.
			int layoutId = Resource.Layout.TwoLineListItem;
			if (!Helper.Helper.HigherHoneycomb()) {
				layoutId = Resource.Layout.TwoLineListItemLight;
			}
			
			// With a download URL the header shows the field's text above its content as a
			// clickable row; without one it shows only the content as multiline text that cannot
			// be clicked.
			List<DetailListItem> items = new List<DetailListItem> ();
			
			// Does this detailfield contains a downloadlink?
			if (!string.IsNullOrWhiteSpace (this.field.DownloadUrl)) {
				// Add header.
				items.Add (new DetailListItem () {
					HasIconField = false,
					Headline = this.field.Text,
					Subtitle = this.field.Content,
					IsClickable = true,
					isSectionHeader = false,
					IsSingleRow = true
				});
			} else {
				// Add header.
				items.Add (new DetailListItem () {
					HasIconField = false,
					Headline = this.field.Content,
					IsClickable = false,
					isSectionHeader = false,
					IsSingleRow = true,
					IsTextFieldMultiline = true,
				});
			}
			
			// Change date and author rows are each added only when their value is non-blank, so
			// the list has one to three rows.
			if (!string.IsNullOrWhiteSpace (this.field.ChangedAt)) {
				// Add change date of this detailfield.
				items.Add (new DetailListItem () {
					HasIconField = false,
					Headline = GalreRa.l12n.Strings.Get ("changed_at"),
					Subtitle = this.field.ChangedAt,
					IsClickable = false,
					isSectionHeader = false,
					IsSingleRow = false,
					IsTextFieldMultiline = true
				});
			}
			
			if (!string.IsNullOrWhiteSpace (this.field.ChangedBy)) {
				// Add changed by row of this detailfield.
				items.Add (new DetailListItem () {
					HasIconField = false,
					Headline =  GalreRa.l12n.Strings.Get ("changed_by"),
					Subtitle = this.field.ChangedBy,
					IsClickable = false,
					isSectionHeader = false,
					IsSingleRow = false,
					IsTextFieldMultiline = true
				});
			}

			// The single arrow drawable is handed to the adapter for its row layout.
			DetailViewListAdapter listAdapter = new DetailViewListAdapter (this, items, new int[]{Resource.Drawable.Row_with_Arrow}, layoutId);
			
			this.listView.Adapter = listAdapter;
			this.listView.ItemClick += ListViewOnItemClick;
		}
		
		/// <summary>
		/// Gets components from the Ui.
		/// </summary>
		private void InitializeViewComponents ()
		{
			listView = FindViewById<ListView> (Resource.Id.list);
			progressBar = FindViewById<ProgressBar> (Resource.Id.progress);
		}
		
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
		
		/// <summary>
		/// Only row 0 reacts, because the header is always the first item and is the only row
		/// marked clickable when a download URL exists.
		/// </summary>
		private void ListViewOnItemClick (object sender, AdapterView.ItemClickEventArgs itemClickEventArgs)
		{
			if (itemClickEventArgs.Position == 0 && !string.IsNullOrWhiteSpace (this.field.DownloadUrl)) {
				Android.Net.Uri uri = Android.Net.Uri.Parse (this.field.DownloadUrl);
				// An ACTION_VIEW intent lets the system pick an app that can handle the URL's
				// scheme.
				Intent intent = new Intent (Intent.ActionView, uri);
				this.StartActivity (intent);
			}

		}
	}
}
