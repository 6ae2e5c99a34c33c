/*
 * Shows a month calendar of the bookings held in the shared SimpleCultureManager state. When the
 * shown month changes, the shared date span is adjusted, and bookings are reloaded only if the
 * state then asks for it. During a reload the calendar hides behind a progress bar until the load
 * callback redraws it. After recreation the API key is restored from the bundle and the dataset is
 * reinitialised before drawing. Tapping an entry makes its booking the shared current booking and
 * opens its details.
 */
using System;
using System.Collections.Generic;
using Android.App;
using CalendarComponent.Droid;
using Android.Content;
using Android.OS;
using Android.Views;
using Android.Widget;
using Jaldara.Activities;
using JaldaRa.Meta.Logic;
using JaldaRa.Meta.Service;
using GalreRa.Logic;
using GalreRa.Model.KkApi;
using GalreRa.Service;
using Booking = GalreRa.Model.KkApi.Booking;
using Strings = GalreRa.l12n.Strings;

namespace Jaldara.Droid.Fragments
{
    public class CalendarFragment : Android.Support.V4.App.Fragment
    {
        private CalendarView calendarView;
        private View view;
        private RelativeLayout fragmentContainer;
        private ProgressBar progressBar_calendarFragment;

        public CalendarFragment()
        {
        }

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            base.OnCreateView(inflater, container, savedInstanceState);
            // The calendar's own view is created separately and added into fragmentContainer.
            // HideUi and ShowUi toggle the field view, not this local, while this local is what
            // gets returned.
            View view = inflater.Inflate(Resource.Layout._03_calendar_layout, null);
            fragmentContainer = view.FindViewById<RelativeLayout>(Resource.Id.fragmentContainer_list_fragment);
            progressBar_calendarFragment = view.FindViewById<ProgressBar>(Resource.Id.progressBar_calendarFragment);

            calendarView = new CalendarView(Activity, new List<IAppointment>());
            this.view = calendarView.CreateCalendarView();

            // This is reset on every view creation, so the calendar always opens on today rather
            // than on a previously shown day.
            SimpleCultureManager.CurrentDate = DateTime.Today;
            calendarView.SetCurrentDate(SimpleCultureManager.CurrentDate);


            calendarView.SetOnDayClickedEvent(AppointmentListOnItemClick);

            // AdjustDateSpan must run first because ReloadBookings is read after it. When a reload
            // is needed, the calendar stays hidden until FinishedLoadingBookings calls ShowUi.
            calendarView.MonthChanged += (sender, args) =>
            {
                SimpleCultureManager.AdjustDateSpan(calendarView.GetCurrentDate());
                if (SimpleCultureManager.ReloadBookings)
                {
                    HideUi();
                    SimpleCultureManager.LoadBookingsForCurrentCalendar(FinishedLoadingBookings);
                }
            };

            fragmentContainer.AddView(this.view);

            HideUi();

            // A null bundle means first creation, so the already loaded bookings are drawn at
            // once. After recreation the API key is restored before InitDataset, and its Callback
            // does the drawing.
            if (savedInstanceState == null)
            {
                UpdateCalendarView();
            }
            else
            {
                Json.ApiKey = savedInstanceState.GetString("api_key");
                LogicCore.Instance.InitDataset(Callback);
            }
            return view;
        }

        public DateTime GetCurrentDate()
        {
            return calendarView.GetCurrentDate();
        }

        /// <summary>
        /// Both branches run on the UI thread and end in ShowUi. Success converts each loaded
        /// booking to IAppointment for the calendar. Failure shows a toast whose text is looked up
        /// from the message key.
        /// </summary>
        private void FinishedLoadingBookings(object sender, LogicEventArgs e)
        {
            if (e.Success)
            {
                Activity.RunOnUiThread(() =>
                {
                    calendarView.UpdateAppointments(SimpleCultureManager.BookingsOfCurrentCalendar.ConvertAll(appointment => ((IAppointment) appointment)));
                    ShowUi();
                });
            }
            else
            {
                Activity.RunOnUiThread(() =>
                {
                    Toast.MakeText(Activity, Strings.Get(e.Message), ToastLength.Long).Show();
                    ShowUi();
                });
            }
        }

        private void HideUi()
        {
            view.Visibility = ViewStates.Gone;
            progressBar_calendarFragment.Visibility = ViewStates.Visible;
        }

        private void ShowUi()
        {
            view.Visibility = ViewStates.Visible;
            progressBar_calendarFragment.Visibility = ViewStates.Gone;
        }

        public override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            RetainInstance = false;
        }

        /// <summary>
        /// On failure the calendar is revealed without new appointments, so it shows whatever it
        /// held before.
        /// </summary>
        private void Callback(object sender, LogicEventArgs logicEventArgs)
        {
            if (logicEventArgs.Success)
            {
                Activity.RunOnUiThread(UpdateCalendarView);
            }
            else
            {
                Activity.RunOnUiThread(() =>
                {
                    Toast.MakeText(Activity, Strings.Get("no_data_loaded"), ToastLength.Long).Show();
                    ShowUi();
                });
            }
        }

        public override void OnSaveInstanceState(Bundle outState)
        {
            outState.PutString("api_key", Json.ApiKey);
            base.OnSaveInstanceState(outState);
        }

        /// <summary>
        /// Does nothing before OnCreateView has built the calendar. Clearing ReloadBookings records
        /// that the shared bookings are now drawn.
        /// </summary>
        public void UpdateCalendarView()
        {
            if (calendarView != null)
            {
                calendarView.SetCurrentDate(SimpleCultureManager.CurrentDate);
                calendarView.UpdateAppointments(new List<IAppointment>(SimpleCultureManager.BookingsOfCurrentCalendar));
                SimpleCultureManager.ReloadBookings = false;
                ShowUi();
            }
        }

        /// <summary>
        /// The calendar resolves the tapped position to its booking, which becomes the shared
        /// current booking read by the details screen. Only the types "internal" and "external"
        /// open that screen, passing the matching detail type as an int extra. Any other type does
        /// nothing.
        /// </summary>
        private void AppointmentListOnItemClick(object sender, AdapterView.ItemClickEventArgs itemClickEventArgs)
        {
            SimpleCultureManager.CurrentBooking = (Booking) calendarView.GetAppointment(itemClickEventArgs.Position);

            if (SimpleCultureManager.CurrentBooking.Type.Equals("internal"))
            {
                Intent intent = new Intent(Activity, typeof (BookingDetailsHolderActivity));
                intent.PutExtra("booking_type", (int) BookingDetailType.Internal);
                StartActivity(intent);
            }

            if (SimpleCultureManager.CurrentBooking.Type.Equals("external"))
            {
                Intent intent = new Intent(Activity, typeof (BookingDetailsHolderActivity));
                intent.PutExtra("booking_type", (int) BookingDetailType.External);
                StartActivity(intent);
            }
        }

        public override void OnAttach(Activity activity)
        {
            base.OnAttach(activity);
        }

        /// <summary>
        /// Both action bar items are shown while this fragment is active; ContactListFragment hides
        /// them.
        /// </summary>
        public override void OnPrepareOptionsMenu(IMenu menu)
        {
            IMenuItem searchItem = menu.FindItem(Resource.Id.actionbar_open_search);
            IMenuItem addItem = menu.FindItem(Resource.Id.actionbar_open_add);
            searchItem.SetVisible(true);
            addItem.SetVisible(true);
            base.OnPrepareOptionsMenu(menu);
        }
    }
}
