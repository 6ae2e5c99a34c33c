/*
 * Loads one contact by its id through LogicCore.Instance.GetOneContact and shows a progress bar
 * until the Callback reports the result. On success the details list is filled from
 * SimpleCultureManager.CurrentContact. On failure a message and a no-connection view are shown.
 * The contact id and Json.ApiKey are saved with the instance state and restored before the request
 * is repeated. Taps on list rows are matched by their localized headline and open a note dialog,
 * an email, a call or a website. The menu offers a call dialog listing the non-empty numbers, plus
 * email and website actions.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Text;

using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.OS;
using Android.Runtime;
using Android.Util;
using Android.Views;
using Android.Webkit;
using Android.Widget;

using Java.Lang;
using Jaldara.Fragments;
using JaldaRa.Meta.Service;
using JaldaRa.Meta.Logic;
using JaldaRa.Model;
using GalreRa.Logic;
using GalreRa.l12n;
using GalreRa.Service;
using rx.ui.library.UIElements;

namespace Jaldara.Activities
{
	[Activity (Label = "@string/contactDetails", ScreenOrientation = ScreenOrientation.Portrait,
	 UiOptions = Android.Content.PM.UiOptions.SplitActionBarWhenNarrow)]			
	public class ContactDetailsActivity : Activity
	{
		private TextView mContactIdLabel;
		private TextView mContactIdEntry;
		private TextView mContactForenameEntry;
		private TextView mContactSurnameEntry;
		
		private RelativeLayout no_connection_relativeLayout;
		
		private LinearLayout linear_note;
		private TextView tx_note;

		private TableLayout tableLayout;
		
		private ProgressBar progress;
		
		private ListView listView;

		private string contactId;

		/// <summary>
		/// Parallel to the rows of the call dialog, so the row at position i dials mCallNumbers[i].
		/// It is rebuilt each time the dialog is opened.
		/// </summary>
		private List<string> mCallNumbers = new List<string> ();
		
		protected override void OnCreate (Bundle bundle)
		{
			base.OnCreate (bundle);

			this.SetTheme (Jaldara.Helper.Helper.HigherHoneycomb () ? Resource.Style.AppTheme_Holo : Resource.Style.AppTheme_Light);
			this.SetContentView (Resource.Layout.contact_details);

			InitializeViewComponents ();
			// The progress bar stays visible from here until Callback calls ShowUi.
			HideUi ();


			if (bundle == null) {
				// A fresh start takes the id from the intent. After recreation it comes from the
				// saved state instead.
				this.contactId = Intent.GetStringExtra ("contact_id");

				LogicCore.Instance.GetOneContact (contactId,
					Callback);

			} else {
				this.contactId = bundle.GetString ("contact_id");

				// Json.ApiKey is restored before the request is made again, so the request runs
				// with the same key as before.
				Json.ApiKey = bundle.GetString ("api_key");

				LogicCore.Instance.GetOneContact (contactId,
					Callback);
			}
		}

		protected override void OnResume ()
		{
			base.OnResume ();
			if (!Xamarin.Insights.IsInitialized) {
				Xamarin.Insights.Initialize ("YOUR_INSIGHTS_API_KEY", this, false);
			}

			Xamarin.Insights.Track ("PageViewed", new Dictionary<string, string> () { { "PageName", "ContactDetailView" } });
		}

		protected override void OnSaveInstanceState (Bundle outState)
		{
			outState.PutString ("contact_id", this.contactId);
			outState.PutString ("api_key", Json.ApiKey);
			base.OnSaveInstanceState (outState);
		}
		
		private void InitializeViewComponents ()
		{
			linear_note = FindViewById<LinearLayout> (Resource.Id.linear_note);
			tx_note = FindViewById<TextView> (Resource.Id.tx_note);
			
			tableLayout = FindViewById<TableLayout> (Resource.Id.details_layout);
			
			progress = FindViewById<ProgressBar> (Resource.Id.progress);
			
			no_connection_relativeLayout = FindViewById<RelativeLayout> (Resource.Id.no_connection);
			
			listView = FindViewById<ListView> (Resource.Id.listView);
			// This handler only reacts to the note row. FillViewComponents later adds a second
			// handler for the contact rows.
			listView.ItemClick += ListViewOnItemClick;
		}
		
		private void ListViewOnItemClick (object sender, AdapterView.ItemClickEventArgs itemClickEventArgs)
		{
			// The rows are rebuilt with ToDetailListItem and indexed by the tapped position, so
			// this relies on the same order that was given to the adapter.
			var selected = SimpleCultureManager.CurrentContact.ToDetailListItem () [itemClickEventArgs.Position];
			
			// Rows are told apart by comparing the headline with the localized text, so a change
			// to the string resources changes which row matches.
			if (selected.Headline.Equals (Strings.Get ("note"))) {
				
				var view = this.LayoutInflater.Inflate (Resource.Layout.note_dialog, null);
				Dialog dialog = new Dialog (this, Resource.Style.AppTheme_Dialog);
				
				TextView tx_note = view.FindViewById<TextView> (Resource.Id.tx_note);
				
				tx_note.Text = SimpleCultureManager.CurrentContact.Note;
				
				dialog.SetContentView (view);
				dialog.Show ();
			}
		}
		
		/// <summary>
		/// Receives the result of GetOneContact. All UI work is posted with RunOnUiThread, so views
		/// are only touched on the UI thread. On failure the message is looked up as a string key,
		/// the progress bar is hidden and the no-connection layout is shown.
		/// </summary>
		private void Callback (object sender, LogicEventArgs logicEventArgs)
		{
			
			RunOnUiThread (() => {
				if (logicEventArgs.Success) {
					
					FillViewComponents ();
					ShowUi ();
					
				} else {
					Toast.MakeText (this, Strings.Get (logicEventArgs.Message), ToastLength.Long).Show ();
					ShowUi ();
					no_connection_relativeLayout.Visibility = Android.Views.ViewStates.Visible;
				}
			}
			);
		}

		/// <summary>
		/// Both helpers post their change through RunOnUiThread, so they can be called from any
		/// thread.
		/// </summary>
		private void ShowUi ()
		{
			RunOnUiThread (() => {
				progress.Visibility = Android.Views.ViewStates.Gone;
			}
			);
		}

		private void HideUi ()
		{
			RunOnUiThread (() => {
				progress.Visibility = Android.Views.ViewStates.Visible;
			}
			);
		}
		
		private void FillViewComponents ()
		{
			// The title and the up button are set before the null check below, so they are applied
			// even when no contact is loaded.
			if (Android.OS.Build.VERSION.SdkInt >= Android.OS.BuildVersionCodes.Honeycomb) {
				this.ActionBar.Title = SimpleCultureManager.FullContactName ();
				this.ActionBar.SetDisplayHomeAsUpEnabled (true);
			}
			if (SimpleCultureManager.CurrentContact == null) {
				return;
			}
			
			tx_note.Text = SimpleCultureManager.CurrentContact.Note;
			
			// Seven icons, passed to DetailViewListAdapter in this order together with the
			// contact's detail rows.
			var icons = new int[] { Resource.Drawable.ic_tag_grey600_48dp, 
				Resource.Drawable.ic_mobile_grey600_48dp,
				Resource.Drawable.ic_email_gray600_48dp,
				Resource.Drawable.ic_phone_grey600_48dp,
				Resource.Drawable.ic_phone_grey600_48dp,
				Resource.Drawable.ic_phone_grey600_48dp,
				Resource.Drawable.ic_check_grey600_48dp };
			
			// Devices for which Helper.HigherHoneycomb is false get the older row layout.
			var rowLayout = Resource.Layout.detail_list_item_value_grey;
			if (!Jaldara.Helper.Helper.HigherHoneycomb ()) {
				rowLayout = Resource.Layout.detail_list_item_value_grey_old;
			}
			
			DetailViewListAdapter adapter = new DetailViewListAdapter (this, SimpleCultureManager.CurrentContact.ToDetailListItem (), icons, rowLayout);
			
			listView.Adapter = adapter;
			listView.ItemClick += ContactListViewOnItemClick;
		}
		
		private void ContactListViewOnItemClick (object sender, AdapterView.ItemClickEventArgs itemClickEventArgs)
		{
			var selected = SimpleCultureManager.CurrentContact.ToDetailListItem () [itemClickEventArgs.Position];

			// Each headline is checked on its own against the localized keys. Email and website
			// rows open their intent directly, while phone rows first check the device features.
			if (selected.Headline.Equals (Strings.Get ("email0"))) {
				IntentManager.Email (ApplicationContext, SimpleCultureManager.CurrentContact.Email0);
			}
			
			if (selected.Headline.Equals (Strings.Get ("email1"))) {
				IntentManager.Email (ApplicationContext, SimpleCultureManager.CurrentContact.Email1);
			}
			
			if (selected.Headline.Equals (Strings.Get ("phone_number0"))) {
				// Devices without telephony get a toast instead of a call intent.
				if (PackageManager.HasSystemFeature (PackageManager.FeatureTelephony)) {
					IntentManager.Call (ApplicationContext, SimpleCultureManager.CurrentContact.PhoneNumber);
				} else {
					Toast.MakeText (this, Strings.Get ("call_not_available"), ToastLength.Long).Show ();
				}
				
			}
			
			if (selected.Headline.Equals (Strings.Get ("phone_number1"))) {
				if (PackageManager.HasSystemFeature (PackageManager.FeatureTelephony)) {
					IntentManager.Call (ApplicationContext, SimpleCultureManager.CurrentContact.PhoneNumber1);
				} else {
					Toast.MakeText (this, Strings.Get ("call_not_available"), ToastLength.Long).Show ();
				}
				
			}
			
			if (selected.Headline.Equals (Strings.Get ("mobile_number0"))) {
				if (PackageManager.HasSystemFeature (PackageManager.FeatureTelephony)) {
					IntentManager.Call (ApplicationContext, SimpleCultureManager.CurrentContact.MobileNumber);
				} else {
					Toast.MakeText (this, Strings.Get ("call_not_available"), ToastLength.Long).Show ();
				}
				
			}
			
			if (selected.Headline.Equals (Strings.Get ("mobile_number1"))) {
				if (PackageManager.HasSystemFeature (PackageManager.FeatureTelephony)) {
					IntentManager.Call (ApplicationContext, SimpleCultureManager.CurrentContact.MobileNumber1);
				} else {
					Toast.MakeText (this, Strings.Get ("call_not_available"), ToastLength.Long).Show ();
				}
				
			}
			
			if (selected.Headline.Equals (Strings.Get ("website"))) {
				IntentManager.Website (ApplicationContext, SimpleCultureManager.CurrentContact.Website);
			}

		}
		
		private void ToggleNote ()
		{
			// Fades the note bar in when it is gone and out when it is visible, so each call flips
			// its state.
			if (linear_note.Visibility == Android.Views.ViewStates.Gone) {
				var anim = Android.Views.Animations.AnimationUtils.LoadAnimation (this, Android.Resource.Animation.FadeIn);
				linear_note.StartAnimation (anim);
				linear_note.Visibility = Android.Views.ViewStates.Visible;
			} else {
				var anim = Android.Views.Animations.AnimationUtils.LoadAnimation (this, Android.Resource.Animation.FadeOut);
				linear_note.StartAnimation (anim);
				linear_note.Visibility = Android.Views.ViewStates.Gone;
			}
		}
		
		public override bool OnCreateOptionsMenu (IMenu menu)
		{
			MenuInflater.Inflate (Resource.Menu.contact_details_actions, menu);
			return true;
		}
		
		public override bool OnOptionsItemSelected (IMenuItem item)
		{
			switch (item.ItemId) {
			case Resource.Id.action_call:
				var view = this.LayoutInflater.Inflate (Resource.Layout.call_dialog, null);
				Dialog dialog = new Dialog (this, Resource.Style.AppTheme_Dialog);
				System.Collections.ArrayList dataList = new System.Collections.ArrayList ();
				// The list is cleared before it is refilled, which keeps its indices aligned with
				// dataList for this dialog only.
				mCallNumbers.Clear ();
				
				if (SimpleCultureManager.CurrentContact != null) {
					
					// A number is listed only if it is non-null and non-empty, in the order
					// phone0, mobile0, phone1, mobile1. For example, with an empty phone and a set
					// mobile, row 0 and mCallNumbers[0] are both the mobile number.
					if (SimpleCultureManager.CurrentContact.PhoneNumber != null && !SimpleCultureManager.CurrentContact.PhoneNumber.Equals (string.Empty)) {
						dataList.Add (Strings.Get ("phone_number0") + ": " + SimpleCultureManager.CurrentContact.PhoneNumber);
						mCallNumbers.Add (SimpleCultureManager.CurrentContact.PhoneNumber);
					}
				
					if (SimpleCultureManager.CurrentContact.MobileNumber != null && !SimpleCultureManager.CurrentContact.MobileNumber.Equals (string.Empty)) {
						dataList.Add (Strings.Get ("mobile_number0") + ": " + SimpleCultureManager.CurrentContact.MobileNumber);
						mCallNumbers.Add (SimpleCultureManager.CurrentContact.MobileNumber);
					}
				
					if (SimpleCultureManager.CurrentContact.PhoneNumber1 != null && !SimpleCultureManager.CurrentContact.PhoneNumber1.Equals (string.Empty)) {
						dataList.Add (Strings.Get ("phone_number1") + ": " + SimpleCultureManager.CurrentContact.PhoneNumber1);
						mCallNumbers.Add (SimpleCultureManager.CurrentContact.PhoneNumber1);
					}
				
					if (SimpleCultureManager.CurrentContact.MobileNumber1 != null && !SimpleCultureManager.CurrentContact.MobileNumber1.Equals (string.Empty)) {
						dataList.Add (Strings.Get ("mobile_number1") + ": " + SimpleCultureManager.CurrentContact.MobileNumber1);
						mCallNumbers.Add (SimpleCultureManager.CurrentContact.MobileNumber1);
					}
				}
				
				ListView lv = view.FindViewById<ListView> (Resource.Id.listView_call);
				
				lv.Adapter = new ArrayAdapter (this, Android.Resource.Layout.SimpleListItem1, dataList);
				lv.ItemClick += LvOnItemClick;
				dialog.SetContentView (view);
				
				// With no numbers the dialog is built but not shown, and a toast explains why.
				if (dataList.Count > 0) {
					dialog.Show ();
				} else {
					Toast.MakeText (this, Strings.Get ("no_number_available"), ToastLength.Long).Show ();
				}
				
				break;
			case Resource.Id.action_email:
				// Email and website do nothing until a contact has been loaded.
				if (SimpleCultureManager.CurrentContact != null) {
					IntentManager.Email (ApplicationContext, SimpleCultureManager.CurrentContact.Email0);
				}
				break;

			case Resource.Id.action_website:
				if (SimpleCultureManager.CurrentContact != null) {
					IntentManager.Website (ApplicationContext, SimpleCultureManager.CurrentContact.Website);
				}
				break;
			case Android.Resource.Id.Home:
				Finish ();
				break;
			}
			// Returns true for every item, including ones not listed in the switch.
			return true;
		}
		
		private void LvOnItemClick (object sender, AdapterView.ItemClickEventArgs itemClickEventArgs)
		{
			if (PackageManager.HasSystemFeature (PackageManager.FeatureTelephony)) {
				// The position is checked against mCallNumbers before it is used to pick a number
				// to dial.
				if (itemClickEventArgs.Position >= 0 && itemClickEventArgs.Position < mCallNumbers.Count) {
					IntentManager.Call (ApplicationContext, mCallNumbers [itemClickEventArgs.Position]);
				}
			} else {
				Toast.MakeText (this, Strings.Get ("call_not_available"), ToastLength.Long).Show ();
			}
		}
	}
}
