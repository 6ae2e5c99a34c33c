/*
 * Shows the current booking in a swipeable pager of fragments, with the title taken from
 * SimpleCultureManager.CurrentBooking. The booking type, read from the "booking_type" intent extra
 * or from the saved state, decides the pages. An appointment gets four pages and opens on the
 * booking details page. An inhibition gets a single booking page. OnSaveInstanceState stores the
 * fragment instances, the titles and the type under fixed keys, and OnCreate reads them back under
 * the same keys when the activity is recreated.
 */
using System;
using System.Collections.Generic;
using System.Text;

using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Webkit;
using Android.Widget;

using Java.Lang;
using Android.Support.V4.App;
using  Android.Support.V4.View;
using Jaldara.Fragments;
using JaldaRa.Droid.Adapter;
using JaldaRa.Meta.Service;
using JaldaRa.Meta.Logic;
using JaldaRa.Model;
using GalreRa.l12n;
using GalreRa.Service;
using GalreRa.Model.KkApi;

namespace Jaldara.Activities
{
	[Activity (Label = "@string/appointment", ScreenOrientation = ScreenOrientation.Portrait)]			
	public class BookingDetailsHolderActivity : FragmentActivity
	{
		string LOGTAG = "rx.dev.jaldara";
		/// <summary>
		/// Page order in the pager follows this list, so it must match the order of the titles
		/// given to MainPagerAdapter.
		/// </summary>
		private List<Android.Support.V4.App.Fragment> mFragments = null;
		private MainPagerAdapter mPagerAdapter;

		private ProgressBar mProgress;
		private ViewPager mPagerView;
		
		private EventDetailFragment mEventFragment;
		private BookingFragment mBookingFragment;
		private AllocationListFragment mAllocationFragment;
		private BookingsOfEventListFragment mBookingsOfEventListFragment;

		private LinearLayout mLinearNote;
		private TextView mTxNote;
		
		private bool eventLoaded = false;
		private bool allocationsLoaded = false;
		
		/// <summary>
		/// Holds the int value of a BookingTypes member. If the intent has no "booking_type" extra
		/// it is -1, neither branch in OnCreate matches, and no adapter is set on the pager.
		/// </summary>
		private int bookingType;
		
		protected override void OnCreate (Bundle bundle)
		{
			base.OnCreate (bundle);
			// The theme is set before SetContentView so the layout is inflated with it.
			this.SetTheme (Jaldara.Helper.Helper.HigherHoneycomb () ? Resource.Style.AppTheme_Holo : Resource.Style.AppTheme_Light);
			this.SetContentView (Resource.Layout.booking_holder);
			
			// Runs after SetContentView, because it looks up views in that layout, and before the
			// adapter setup below, which uses mPagerView.
			InitViewComponents ();
			
			string fragTitle;
			// A null bundle means a fresh start, so the fragments are created here. Otherwise the
			// instances kept by the fragment manager are fetched back.
			if (bundle == null) {
				bookingType = this.Intent.GetIntExtra ("booking_type", -1);
				fragTitle = SimpleCultureManager.CurrentBooking.EventTitle;
				if (bookingType == (int)BookingTypes.Appointment) {
					mEventFragment = new EventDetailFragment ();
					mAllocationFragment = new  AllocationListFragment ();
					mBookingFragment = new BookingFragment ();
					// The flag is set on both the fresh and the restored BookingFragment, so it
					// matches the current booking type in either case.
					mBookingFragment.isInhibition = false;
					mBookingsOfEventListFragment = new BookingsOfEventListFragment ();
				} else if (bookingType == (int)BookingTypes.Inhibition) {
					mBookingFragment = new BookingFragment ();
					mBookingFragment.isInhibition = true;
				}
			} else {
				// These keys are the ones written in OnSaveInstanceState.
				fragTitle = bundle.GetString ("eventTitle");
				bookingType = bundle.GetInt ("booking_type");
				if (bookingType == (int)BookingTypes.Appointment) {
					// GetFragment returns the instances the fragment manager already holds, so the
					// pager uses the restored fragments and does not create duplicates.
					mEventFragment = (EventDetailFragment)SupportFragmentManager.GetFragment (bundle, "event_fragment");
					mBookingFragment = (BookingFragment)SupportFragmentManager.GetFragment (bundle, "booking_fragment");
					mAllocationFragment = (AllocationListFragment)SupportFragmentManager.GetFragment (bundle, "allocation_fragment");
					mBookingsOfEventListFragment = (BookingsOfEventListFragment)SupportFragmentManager.GetFragment (bundle, "bookings_fragment");
					mBookingFragment.isInhibition = false;
				} else if (bookingType == (int)BookingTypes.Inhibition) {
					mBookingFragment = (BookingFragment)SupportFragmentManager.GetFragment (bundle, "booking_fragment");
					mBookingFragment.isInhibition = true;
				}
			}
			
			// The action bar is only touched when Helper.HigherHoneycomb reports that one is
			// available.
			if (Jaldara.Helper.Helper.HigherHoneycomb ()) {
				ActionBar.SetDisplayHomeAsUpEnabled (true);
				ActionBar.Title = fragTitle;
			}
			
			if (bookingType == (int)BookingTypes.Appointment) {
				// With this order the pages are 0 event details, 1 bookings of the event, 2
				// booking details and 3 allocations.
				this.mFragments = new List<Android.Support.V4.App.Fragment> () { mEventFragment, mBookingsOfEventListFragment, mBookingFragment, mAllocationFragment };
				this.InitialisePagingAdapter ();
			} else if (bookingType == (int)BookingTypes.Inhibition) {
				this.mFragments = new List<Android.Support.V4.App.Fragment> () { mBookingFragment };
				this.InitialiseInhibitionPagingAdapter (bundle);
			}
		}
		
		protected override void OnResume ()
		{
			base.OnResume ();
			
			if (!Xamarin.Insights.IsInitialized) {
				Xamarin.Insights.Initialize ("YOUR_INSIGHTS_API_KEY", this, false);
			}
			
			Xamarin.Insights.Track ("PageViewed", new Dictionary<string, string> () { { "PageName", "BookingDetailView" } });
		}
		
		/**	
		 *  Initialising the PagingAdapter
		 */
		private void InitialisePagingAdapter ()
		{
			// A limit of 4 covers all three pages besides the current one, so none of the four
			// fragments is torn down while swiping.
			mPagerView.OffscreenPageLimit = 4;
			this.mPagerAdapter = new MainPagerAdapter (SupportFragmentManager, this.mFragments, new List<Java.Lang.String> () {
								new Java.Lang.String (Strings.Get ("event_details_title")),
								new Java.Lang.String (Strings.Get ("bookings")),
								new Java.Lang.String (Strings.Get ("booking_details_title")),
								new Java.Lang.String (Strings.Get ("allocations_title"))
			});
			this.mPagerView.Adapter = mPagerAdapter;
			// Index 2 is the booking details page in the fragment list above, so that page opens
			// first.
			this.mPagerView.CurrentItem = 2;
		}

		/**
		 * initialises page adapter for inhibitions (only 1 fragment)
		 *  */
		private void InitialiseInhibitionPagingAdapter (Bundle bundle)
		{
			string title = string.Empty;
			// On a fresh start the page title comes from the current booking's type. After
			// recreation it comes from "fragment_title", which OnSaveInstanceState writes for
			// inhibitions.
			if (bundle == null)
				title = SimpleCultureManager.CurrentBooking.Bookingtype;
			else
				title = bundle.GetString ("fragment_title");

			mPagerView.OffscreenPageLimit = 1;
			mPagerAdapter = new MainPagerAdapter (SupportFragmentManager, mFragments,
				new List<Java.Lang.String> () {
			new Java.Lang.String (title)
			});
			mPagerView.Adapter = mPagerAdapter;
			mPagerView.CurrentItem = 0;
		}
		
		protected override void OnSaveInstanceState (Bundle outState)
		{
			// The keys used here must match the ones read in OnCreate, or the restored fields
			// there come back without the saved instances.
			if (bookingType == (int)BookingTypes.Appointment) {
				SupportFragmentManager.PutFragment (outState, "booking_fragment", mBookingFragment);
				SupportFragmentManager.PutFragment (outState, "allocation_fragment", mAllocationFragment);
				SupportFragmentManager.PutFragment (outState, "event_fragment", mEventFragment);
				SupportFragmentManager.PutFragment (outState, "bookings_fragment", mBookingsOfEventListFragment);
			} else if (bookingType == (int)BookingTypes.Inhibition) {
				SupportFragmentManager.PutFragment (outState, "booking_fragment", mBookingFragment);
				outState.PutString ("fragment_title", SimpleCultureManager.CurrentBooking.Bookingtype);
			}
			// The event title and the type are saved for both booking types, because OnCreate
			// reads them before it branches.
			outState.PutString ("eventTitle", SimpleCultureManager.CurrentBooking.EventTitle);
			outState.PutInt ("booking_type", bookingType);
			base.OnSaveInstanceState (outState);
		}
		
		/**
		 * Initiates all the views in this activity
		 * 
		 */
		private void InitViewComponents ()
		{
			this.mProgress = FindViewById<ProgressBar> (Resource.Id.progress_bar);
			this.mPagerView = FindViewById<ViewPager> (Resource.Id.pager);
			mLinearNote = FindViewById<LinearLayout> (Resource.Id.linear_note);
			mTxNote = FindViewById<TextView> (Resource.Id.tx_note);
		}
		
		/**
		 * Toggles the visibility of the pagerview and the progress wheel
		 * 
		 */
		private void HideUi ()
		{
			// Invisible keeps the pager's space in the layout while the progress bar shows. ShowUi
			// instead sets the progress bar to Gone.
			this.mPagerView.Visibility = Android.Views.ViewStates.Invisible;
			this.mProgress.Visibility = Android.Views.ViewStates.Visible;
		}
		
		private void ShowUi ()
		{
			this.mPagerView.Visibility = Android.Views.ViewStates.Visible;
			this.mProgress.Visibility = Android.Views.ViewStates.Gone;
		}
		
		/// <summary>
		/// Home finishes the activity. The method returns true for every item, so every selection
		/// counts as handled here.
		/// </summary>
		public override bool OnOptionsItemSelected (IMenuItem item)
		{
			switch (item.ItemId) {
			case Android.Resource.Id.Home:
				Finish ();
				break;
			}
			return true;
		}
	}
}
