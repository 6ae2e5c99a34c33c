
/*
 * Hosts the main screen after login: a ViewPager with a calendar page and a contact list page,
 * plus an options menu for settings and reloading bookings. OnCreate either recovers both
 * fragments from the saved state or creates new ones. It then lists them in page order and hands
 * that list, with matching localised titles, to MainPagerAdapter. OnSaveInstanceState stores the
 * same two fragments under the keys OnCreate reads back. Reloading hides the pager behind a
 * progress bar until LogicCore calls Callback. Returning from settings with an OK result refreshes
 * the calendar.
 */
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.OS;
using Android.Support.V4.App;
using Android.Support.V4.View;
using Android.Views;
using Android.Widget;
using Jaldara;
using Jaldara.Droid.Fragments;
using JavaString = Java.Lang.String;
using Exception = System.Exception;
using JaldaRa.Droid.Adapter;
using JaldaRa.Meta.Logic;
using JaldaRa.Meta.Service;
using Jaldara.Helper;
using GalreRa.Logic;
using GalreRa.Local;
using Android.Support.V4.Widget;


namespace Jaldara.Activities
{
    [Activity(Label = "JaldaRa", ScreenOrientation = ScreenOrientation.Portrait)]
    public class MainFragmentHolderActivity : FragmentActivity
    {
        private MainPagerAdapter _pagerAdapter;
        /// <summary>
        /// Page order: index 0 is the calendar and index 1 the contact list. The title list in
        /// InitialisePagingAdapter must follow the same order.
        /// </summary>
        private List<Android.Support.V4.App.Fragment> _fragments;
        public CalendarFragment calendarFragment;
        private ViewPager _pager;
        private ContactListFragment contactListFragment;
        private ProgressBar progressBar_loadCalendar;
        /// <summary>
        /// Set by the first back press and cleared on every resume. The default back action runs
        /// only on a second press while this flag is set.
        /// </summary>
        private bool doubleBackToExitPressedOnce;

        public MainFragmentHolderActivity()
        {
        }
        protected override void OnCreate(Bundle bundle)
        {
            base.OnCreate(bundle);
            // The ActionBar is only touched on the newer theme path, where its title is set to the
            // localised app name.
            if (Helper.Helper.HigherHoneycomb())
            {
                SetTheme(Resource.Style.MyTheme);
                ActionBar.Title = GalreRa.l12n.Strings.Get("app_name");
            }
            else
            {
                SetTheme(Resource.Style.MyTheme_small);
            }
            SetContentView(Resource.Layout.MainFragmentHolderActivity);
            _pager = FindViewById<ViewPager>(Resource.Id.pager);
            progressBar_loadCalendar = FindViewById<ProgressBar>(Resource.Id.progressBar_loadCalendar);

            // With saved state, both fragments are fetched from the fragment manager under the
            // keys written in OnSaveInstanceState. This lets the pager reuse the restored
            // instances rather than new copies.
            if (bundle != null)
            {
                calendarFragment = (CalendarFragment)SupportFragmentManager.GetFragment(bundle, "cal_frag");
                contactListFragment = (ContactListFragment)SupportFragmentManager.GetFragment(bundle, "con_frag");
            }
            else
            {
                calendarFragment = new CalendarFragment();
                contactListFragment = new ContactListFragment();
            }

            _fragments = new List<Android.Support.V4.App.Fragment>
                {
                    calendarFragment, contactListFragment
                    
                };

            // Runs last because it needs both _pager and _fragments to be set.
            InitialisePagingAdapter();
        }

        protected override void OnResume()
        {
            doubleBackToExitPressedOnce = false;
            base.OnResume();
        }

        /// <summary>
        /// The first press only sets the flag and shows a hint toast. The second press goes to the
        /// base class, which by default finishes this activity.
        /// </summary>
        public override void OnBackPressed()
        {
            if (doubleBackToExitPressedOnce)
            {
                base.OnBackPressed();
            }
            else
            {
                doubleBackToExitPressedOnce = true;
                Toast.MakeText(this, GalreRa.l12n.Strings.Get("double_tap_to_logout"), ToastLength.Long).Show();
            }
        }

        protected override void OnSaveInstanceState(Bundle outState)
        {
            // These keys must match the ones OnCreate reads when restoring.
            SupportFragmentManager.PutFragment(outState, "cal_frag", calendarFragment);
            SupportFragmentManager.PutFragment(outState, "con_frag", contactListFragment);
            base.OnSaveInstanceState(outState);
        }

        #region InitialisePagingAdapter
        private void InitialisePagingAdapter()
        {
            // Titles are wrapped as Java strings in the same order as _fragments, so page 0 gets
            // calendar_title and page 1 gets contactlist_title.
            _pagerAdapter = new MainPagerAdapter(
                SupportFragmentManager,
                _fragments,
                new List<JavaString>() { new JavaString(GalreRa.l12n.Strings.Get("calendar_title")), new JavaString(GalreRa.l12n.Strings.Get("contactlist_title")) }
            );

            _pager.Adapter = _pagerAdapter;
        }


        #endregion

        public override bool OnCreateOptionsMenu(IMenu menu)
        {
            MenuInflater.Inflate(Resource.Menu.main_fragment_holder_activity_menu, menu);
            return true;
        }
        
        /// <summary>
        /// is executed if an options item is selected
        /// item.ItemId is the value of the property android:id
        /// </summary>
        public override bool OnOptionsItemSelected(IMenuItem item)
        {
            // Both actions first copy the calendar's current date into SimpleCultureManager, so
            // settings or the reload work from the date the user is viewing.
            switch (item.ItemId) {
                case Resource.Id.mi_settings:
                    var i = new Intent(this, typeof (SettingsActivity));
                    SimpleCultureManager.CurrentDate = calendarFragment.GetCurrentDate();
                    // Request code 0 is the value OnActivityResult checks before refreshing the
                    // calendar after settings.
                    StartActivityForResult(i, 0);
                    break;
                case Resource.Id.reload:
                    // The pager stays hidden until Callback runs.
                    _pager.Visibility = ViewStates.Gone;
                    progressBar_loadCalendar.Visibility = ViewStates.Visible;
                    SimpleCultureManager.CurrentDate = calendarFragment.GetCurrentDate();
                    // Bookings are requested for the calendar held in
                    // SimpleCultureManager.CurrentCalendar.
                    LogicCore.Instance.GetBookings(SimpleCultureManager.CurrentCalendar.Id, Callback);
                    break;
            }
            return true;
        }

        /// <summary>
        /// Ignores logicEventArgs: on success or failure it refreshes the calendar if one exists
        /// and swaps the progress bar back for the pager, on the UI thread.
        /// </summary>
        private void Callback(object sender, LogicEventArgs logicEventArgs)
        {
            RunOnUiThread(() =>
                {
                    if (calendarFragment != null)
                    {
                        calendarFragment.UpdateCalendarView();
                    }
                    _pager.Visibility = ViewStates.Visible;
                    progressBar_loadCalendar.Visibility = ViewStates.Gone;
                });
        }

        protected override void OnActivityResult(int requestCode, Result resultCode, Intent data)
        {
            base.OnActivityResult(requestCode, resultCode, data);
            // Only the settings request (code 0) with an OK result triggers a refresh; any other
            // result leaves the calendar as it is.
            if(requestCode == 0 && resultCode == Result.Ok && calendarFragment != null)
                calendarFragment.UpdateCalendarView();
        }


    }

}
