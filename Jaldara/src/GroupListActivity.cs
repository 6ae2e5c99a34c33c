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
	public class GroupListActivity : Activity
	{
		private ListView listView;
		private ProgressBar progressBar;
		

		private string eventId;
		private string tabId;
		private string tabName;
		
		protected override void OnCreate (Bundle savedInstanceState)
		{
			base.OnCreate (savedInstanceState);
			
			// Sets the layout and the xml layout.
			this.SetTheme (Helper.Helper.HigherHoneycomb () ? Resource.Style.AppTheme : Resource.Style.AppThemeLight);
			this.SetContentView (Resource.Layout.MainLayout);
			
			// Initialize global components.
			this.InitializeViewComponents ();

            this.HideUi();

			// Load the intent.
			if (savedInstanceState == null) {
				this.eventId = this.Intent.GetStringExtra ("event_id");
				this.tabId = this.Intent.GetStringExtra ("tab_id");
				this.tabName = this.Intent.GetStringExtra ("tab_name");

				this.RefreshList ();

				this.ShowUi ();
			} else {
                GalreRa.Service.Json.ApiKey = savedInstanceState.GetString("api_key");

				this.eventId = savedInstanceState.GetString ("event_id");
				this.tabId = savedInstanceState.GetString ("tab_id");
				this.tabName = savedInstanceState.GetString ("tab_name");
				
				// Load detailfields.
				LogicCore.Instance.GetEventDetailFields (this.eventId, FinishedLoadingDetails);
			}


			// Init the actionbar.
			this.InitActionBar ();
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
				{ "PageName", "GroupView" }
			});
		}

		/// <summary>
		/// Tab id and name are saved alongside the event id because the shared lists are not part
		/// of the saved state.
		/// </summary>
		protected override void OnSaveInstanceState (Bundle outState)
		{
			outState.PutString ("event_id", this.eventId);
			outState.PutString ("tab_id", this.tabId);
			outState.PutString ("tab_name", this.tabName);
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
				// The title comes from tabName, which is why InitActionBar runs only after the
				// extras or saved state are read.
				this.ActionBar.Title = this.tabName;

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
			return true;
		}
		/// <summary>
		/// Gets called when events has been loaded.
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="args"></param>
		private void FinishedLoadingDetails (object sender, GalreRa.Logic.LogicEventArgs args)
		{			
			// This runs before the success check and picks the tab by the saved tabId out of the
			// freshly loaded event; with no tabs loaded, or no tab left under that id, there are no
			// groups and the screen closes.
			SimpleCultureManager.GroupsOfCurrentTab = SimpleCultureManager.TabsOfCurrentEvent?.Find (tab => tab.Id == this.tabId)?.Items;

			this.RunOnUiThread (() => {
				if (args.Success && SimpleCultureManager.GroupsOfCurrentTab != null) {
					this.RefreshList ();

					this.ShowUi ();
				} else {
					this.Finish ();
				}
			});
		}
		
		
		private  void RefreshList ()
		{		
			int layoutId = Resource.Layout.TwoLineListItem;
			if (!Helper.Helper.HigherHoneycomb()) {
				layoutId = Resource.Layout.TwoLineListItemLight;
			}

            // Each row shows a group with its filled and total field count, for example "(2/4)".
            var listAdapter = new DetailViewListAdapter(this,
                            SimpleCultureManager.GroupsOfCurrentTab.ConvertAll<DetailListItem>(group => new DetailListItem
                            {
                                HasIconField = false,
                                Headline = group.Text,
                                IsClickable = true,
                                isSectionHeader = false,
                                IsSingleRow = false,
                                Subtitle = String.Format("({0}/{1})", group.NumberOfFieldsWithContent, group.NumberOfFields)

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
			var fieldListIntent = new Intent (this, typeof(FieldListActivity));
			// The position maps straight to GroupsOfCurrentTab, in the same order the adapter was
			// built from.
			var item = SimpleCultureManager.GroupsOfCurrentTab [itemClickEventArgs.Position];
			
            // FieldListActivity reads its fields from this shared field, so it is set before the
            // activity starts.
            SimpleCultureManager.FieldsOfCurrentGroup = item.Items;
			
			fieldListIntent.PutExtra ("event_id", this.eventId);
			fieldListIntent.PutExtra ("tab_id", this.tabId);
			fieldListIntent.PutExtra ("group_id", item.Id);

			this.StartActivity (fieldListIntent);
		}
	}
}
