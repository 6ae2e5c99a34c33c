/*
 * Settings screen where the user picks the active calendar, a color scheme and a current date. The
 * choices are kept in UserSettings and SimpleCultureManager. OnCreate binds the widgets and then
 * fills them. On a fresh start it fills them at once; on recreation it first restores the API key
 * from the bundle and waits for LogicCore to reload its dataset. The selection handlers set
 * SimpleCultureManager.ReloadBookings only when a choice differs from the current one. On back,
 * ReloadBookings either closes at once with an OK result, or hides the controls and fetches
 * bookings for the current calendar. It closes only if that fetch succeeds; on failure it shows a
 * toast and brings the controls back.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.OS;
using Android.Views;
using Android.Widget;
using Jaldara.Adapter;
using Jaldara.Helper;
using JaldaRa.Meta.Logic;
using JaldaRa.Meta.Service;
using GalreRa.l12n;
using GalreRa.Local;
using Jaldara.Fragments;
using Calendar = GalreRa.Model.KkApi.Calendar;

namespace Jaldara.Activities
{
    [Activity(Label = "@string/settings", ScreenOrientation = ScreenOrientation.Portrait)]
    public class SettingsActivity : Activity
    {
        /// <summary>
        /// Dialog id passed to ShowDialog and matched in OnCreateDialog; any other id gets no
        /// dialog.
        /// </summary>
        const int DATE_DIALOG_ID = 0;
        #region Widgets
        private ProgressBar progress;
        private ListView lv;
        private Spinner spinner_colorChoser;
        private TextView tx_title_color;
        private TextView tx_title_cal;
        /// <summary>
        /// Labels for the color spinner; the selected index in this list is the number stored as
        /// color_scheme.
        /// </summary>
        private List<String> color_elements;
        private Button btn_date_picker;
        private TextView tx_version;
        private CalendarChoserAdapter adapter;
        private TextView tx_title_update_calendar;
        private TextView tx_title_date_picker;
        /// <summary>
        /// Date shown on the picker button and used to seed the date dialog; starts as
        /// SimpleCultureManager.CurrentDate and changes in OnDateSet.
        /// </summary>
        private DateTime date;
        private Spinner menuSpinner_calendarChoser;
        #endregion

        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            // The theme is applied before SetContentView so the inflated layout uses it: the light
            // solid bar when HigherHoneycomb is true, the inverse variant otherwise.
            SetTheme(Helper.Helper.HigherHoneycomb() ? Resource.Style.Widget_Sherlock_Light_ActionBar_Solid : Resource.Style.Widget_Sherlock_Light_ActionBar_Solid_Inverse);
            SetContentView(Resource.Layout.settings_view);

            InitViewComponents();

            // Set before FillViewComponents runs, because UpdateDisplay there reads this field to
            // label the button.
            date = SimpleCultureManager.CurrentDate;

            if (Helper.Helper.HigherHoneycomb())
            {
                ActionBar.Title = Strings.Get("settings");
            }

            // A fresh start fills the views right away. A recreated activity first restores the
            // static API key, and filling waits until InitDataset calls back.
            if (savedInstanceState == null)
            {
                FillViewComponents();
            }
            else
            {
                GalreRa.Service.Json.ApiKey = savedInstanceState.GetString("api_key");

                LogicCore.Instance.InitDataset((sender, args) =>
                    {
                        FillViewComponents();
                    });
            }

        }

        protected override void OnResume()
        {
            base.OnResume();
            // Analytics is initialized once per process; a page view is then recorded on every
            // resume, not only on creation.
            if (!Xamarin.Insights.IsInitialized)
            {
                Xamarin.Insights.Initialize("YOUR_INSIGHTS_API_KEY", this, false);
            }

            Xamarin.Insights.Track("PageViewed", new Dictionary<string, string> { { "PageName", "SettingsView" } });
        }

        protected override void OnSaveInstanceState(Bundle outState)
        {
            // Saved so OnCreate can put the key back into Json.ApiKey before reloading the dataset
            // after recreation.
            outState.PutString("api_key", GalreRa.Service.Json.ApiKey);
            base.OnSaveInstanceState(outState);
        }

        private void FillViewComponents()
        {
            // Marshalled to the UI thread because this also runs from InitDataset's callback,
            // whose thread is not fixed here.
            RunOnUiThread(() =>
                {
                    tx_title_cal.Text = Strings.Get("settings_cal_title");
                    tx_title_color.Text = Strings.Get("settings_color_title");

                    menuSpinner_calendarChoser.Adapter = new CalendarChoserAdapter(this,
                    SimpleCultureManager.Calendars);
                    // Selects the calendar whose Id equals the stored calendar_id. If several
                    // match, the last one wins; with no match the spinner keeps its default first
                    // position.
                    foreach (var calendar in SimpleCultureManager.Calendars.Where(calendar => calendar.Id.Equals(UserSettings.GetString("calendar_id"))))
                    {
                        menuSpinner_calendarChoser.SetSelection(SimpleCultureManager.Calendars.IndexOf(calendar));
                    }

                    var packageInfo = PackageManager.GetPackageInfo(PackageName, 0);
                    var version = packageInfo.VersionName;
                    var code = packageInfo.VersionCode;
                    // For versionName 1.2 and versionCode 12 this reads "Version 1.2 (12)".
                    tx_version.Text = "Version " + version + " (" + code + ")";

                    tx_title_date_picker.Text = Strings.Get("title_date_picker");
                    
                    UpdateDisplay(date);
                    btn_date_picker.Click += BtnDatePickerOnClick;

                    color_elements = new List<string>
                        {
                            Strings.Get("booking_state"),
                            Strings.Get("booking_type"),
                            Strings.Get("eventtype0_name"),
                            Strings.Get("eventtype1_name"),
                            Strings.Get("user_colors")
                        };

                    spinner_colorChoser.Adapter = new CalendarColorChoserAdapter(this, color_elements);
                    // Restores the saved scheme index, defaulting to 0, the booking_state entry.
                    spinner_colorChoser.SetSelection(UserSettings.GetInt("color_scheme", 0));
                    spinner_colorChoser.ItemSelected += SpinnerColorChoserOnItemSelected;

                    // Both handlers return early when the position equals the current value, so
                    // selecting the current calendar or scheme does not mark bookings for reload.
                    menuSpinner_calendarChoser.ItemSelected += MenuSpinnerCalendarChoserOnItemSelected;
                    // Cleared after the controls are wired, so only changes made from now on make
                    // leaving the screen reload bookings.
                    SimpleCultureManager.ReloadBookings = false;
                });
        }

        private void MenuSpinnerCalendarChoserOnItemSelected(object sender, AdapterView.ItemSelectedEventArgs itemSelectedEventArgs)
        {
            // Selecting the calendar that is already current changes nothing. Otherwise the new
            // calendar is made current, saved under calendar_id and flagged for a booking reload.
            if (SimpleCultureManager.CurrentCalendar.Id == SimpleCultureManager.Calendars.ElementAt(itemSelectedEventArgs.Position).Id)
                return;

            SimpleCultureManager.CurrentCalendar = SimpleCultureManager.Calendars.ElementAt(itemSelectedEventArgs.Position);
            UserSettings.Put("calendar_id", SimpleCultureManager.CurrentCalendar.Id);

            UserSettings.Save();
            SimpleCultureManager.ReloadBookings = true;
        }

        private void InitViewComponents()
        {
            spinner_colorChoser = FindViewById<Spinner>(Resource.Id.spinner_colorChoser);
            tx_title_cal = FindViewById<TextView>(Resource.Id.tx_title_calendar);
            tx_title_color = FindViewById<TextView>(Resource.Id.tx_title_color);
            btn_date_picker = FindViewById<Button>(Resource.Id.btn_date);
            tx_title_update_calendar = FindViewById<TextView>(Resource.Id.tx_title_update_calendar);
            tx_title_date_picker = FindViewById<TextView>(Resource.Id.tx_title_date);
            menuSpinner_calendarChoser = FindViewById<Spinner>(Resource.Id.menuSpinner_calendarChoser);
            progress = FindViewById<ProgressBar>(Resource.Id.settings_progressBar);
            tx_version = FindViewById<TextView>(Resource.Id.tx_version);
        }

        private void SpinnerColorChoserOnItemSelected(object sender, AdapterView.ItemSelectedEventArgs itemSelectedEventArgs)
        {
            // The spinner position is the scheme number. For example, picking position 2
            // (eventtype0_name) stores 2 under color_scheme, saves it and flags a reload.
            if (SimpleCultureManager.CurrentColorScheme == itemSelectedEventArgs.Position)
                return;

            SimpleCultureManager.CurrentColorScheme = itemSelectedEventArgs.Position;
            UserSettings.Put("color_scheme", SimpleCultureManager.CurrentColorScheme);

            UserSettings.Save();
            SimpleCultureManager.ReloadBookings = true;
        }

        /// <summary>
        /// Swaps the settings controls for the progress bar while bookings load; tx_version is left
        /// as it is.
        /// </summary>
        private void HideUi()
        {
            RunOnUiThread(() =>
                {
                    spinner_colorChoser.Visibility = ViewStates.Gone;
                    progress.Visibility = ViewStates.Visible;
                    tx_title_cal.Visibility = ViewStates.Gone;
                    tx_title_color.Visibility = ViewStates.Gone;
                    btn_date_picker.Visibility = ViewStates.Gone;
                    tx_title_update_calendar.Visibility = ViewStates.Gone;
                    tx_title_date_picker.Visibility = ViewStates.Gone;
                    menuSpinner_calendarChoser.Visibility = ViewStates.Gone;

                });
        }

        /// <summary>
        /// Reverses HideUi; used after a failed booking load so the user can retry.
        /// </summary>
        private void ShowUi()
        {
            RunOnUiThread(() =>
                {
                    spinner_colorChoser.Visibility = ViewStates.Visible;
                    progress.Visibility = ViewStates.Gone;
                    tx_title_cal.Visibility = ViewStates.Visible;
                    tx_title_color.Visibility = ViewStates.Visible;
                    btn_date_picker.Visibility = ViewStates.Visible;
                    tx_title_update_calendar.Visibility = ViewStates.Visible;
                    tx_title_date_picker.Visibility = ViewStates.Visible;
                    menuSpinner_calendarChoser.Visibility = ViewStates.Visible;
                });
        }

        /// <summary>
        /// Makes the clicked calendar current, flags a reload and refreshes the adapter. The id is
        /// written to disk on the next UserSettings.Save, such as the one in ReloadBookings.
        /// </summary>
        private void LvOnItemClick(object sender, AdapterView.ItemClickEventArgs itemClickEventArgs)
        {
            SimpleCultureManager.CurrentCalendar = SimpleCultureManager.Calendars.ElementAt(itemClickEventArgs.Position);
            UserSettings.Put("calendar_id", SimpleCultureManager.CurrentCalendar.Id);
            SimpleCultureManager.ReloadBookings = true;
            adapter.NotifyDataSetChanged();
        }

        private void BtnDatePickerOnClick(object sender, EventArgs eventArgs)
        {
            // ShowDialog with this id leads to OnCreateDialog, which builds the date picker.
            ShowDialog(DATE_DIALOG_ID);
        }

        private void OnDateSet(object sender, DatePickerDialog.DateSetEventArgs e)
        {
            date = e.Date;
            SimpleCultureManager.CurrentDate = date;
            // The new date is stored both here and in SimpleCultureManager, and its date span is
            // adjusted to it before the button is relabeled.
            SimpleCultureManager.AdjustDateSpan(date);
            UpdateDisplay(date);
        }

        private void UpdateDisplay(DateTime date)
        {
            // "d" is the current culture's short date pattern, e.g. month/day/year in en-US.
            btn_date_picker.Text = date.ToString("d");
        }

        protected override Dialog OnCreateDialog(int id)
        {
            switch (id)
            {
                case DATE_DIALOG_ID:
                    // DatePickerDialog counts months from zero while DateTime counts from 1, so
                    // March (3) is passed as 2.
                    return new DatePickerDialog(this, OnDateSet, date.Year, date.Month - 1, date.Day);
            }
            return null;
        }

        public override void OnBackPressed()
        {
            // Base is not called, so back closes the screen only through FinishActivity, after any
            // pending booking reload has succeeded.
            ReloadBookings();
        }

        private void BtnUpdateCalendarOnClick(object sender, EventArgs eventArgs)
        {
            // Forces a reload even if no setting changed.
            SimpleCultureManager.ReloadBookings = true;
            ReloadBookings();
        }

        private void ReloadBookings()
        {
            // With a change pending, settings are saved before the request, and Callback decides
            // whether the screen closes. With nothing pending, the screen closes at once.
            if (SimpleCultureManager.ReloadBookings)
            {
                HideUi();
                UserSettings.Save();
                LogicCore.Instance.GetBookings(SimpleCultureManager.CurrentCalendar.Id, Callback);
            }
            else
                FinishActivity();
        }

        /// <summary>
        /// On success the screen closes with an OK result; on failure it stays open and shows its
        /// controls again so back or a retry can be used.
        /// </summary>
        private void Callback(object sender, GalreRa.Logic.LogicEventArgs logicEventArgs)
        {
            if (logicEventArgs.Success)
            {
                FinishActivity();
            }
            else
            {
                ShowNoConnectionMessage();
            }
        }

        private void ShowNoConnectionMessage()
        {
            // Toast and view changes run on the UI thread because Callback may arrive on another
            // thread.
            RunOnUiThread(() =>
                {
                    Toast.MakeText(ApplicationContext, Strings.Get("no_data_loaded"), ToastLength.Long).Show();
                    ShowUi();
                });
        }

        private void FinishActivity()
        {
            // Returns Result.Ok with an empty Intent to the activity that started this one for a
            // result, then closes.
            Intent resultData = new Intent();
            SetResult(Result.Ok, resultData);
            Finish();
        }
    }
}
