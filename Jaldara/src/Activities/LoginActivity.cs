
/*
 * Runs the launcher login screen. It binds the layout's fields, prefills them from saved settings
 * and, when the button is pressed, hands the credentials to LogicCore. The callbacks run in a
 * fixed chain: a successful login triggers InitDataset, and only a successful dataset load opens
 * MainFragmentHolderActivity. A failure at either step shows a toast and brings the form back.
 * HideUi and ShowUi swap the form for the progress bar while a request runs, and OnResume shows
 * the form again whenever the screen returns.
 */
using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.OS;
using Android.Views.InputMethods;
using Android.Widget;
using Android.Views;
using JaldaRa.Meta.Logic;
using Jaldara.Fragments;
using Jaldara.Helper;
using GalreRa.Local;
using GalreRa.Logic;
using System.Collections.Generic;
using GalreRa.Service;
using Xamarin;

namespace Jaldara.Activities
{
    /// <summary>
    /// Marked as the launcher entry point and locked to portrait, so this is the first screen shown
    /// when the app starts.
    /// </summary>
    [Activity(Label = "Jaldara", MainLauncher = true, ScreenOrientation = ScreenOrientation.Portrait)]
    public class LoginActivity : Activity
    {
        #region globals
        /// <summary>
        /// View references are looked up once in InitViewComponents and stay null until OnCreate
        /// has run it.
        /// </summary>
        EditText tx_username;
        EditText tx_password;
        TextView loginHeader;
        ProgressBar progressBar;
        Button btn_login;
        CheckBox cb_saveLogin;
        #endregion

        protected override void OnCreate(Bundle bundle)
        {
            // Analytics is set up first in OnCreate; OnResume checks IsInitialized again before
            // tracking, so either path may initialise it.
            Insights.Initialize("YOUR_INSIGHTS_API_KEY", this, false);
            base.OnCreate(bundle);
            // Honeycomb is API level 11 so styles defined in styles.xml v11 can only be used starting with API lvl 11
            SetTheme(Helper.Helper.HigherHoneycomb() ? Resource.Style.MyTheme : Resource.Style.MyTheme_small);
            // The theme is applied before SetContentView so the inflated layout picks up that
            // theme's styles.
            SetContentView(Resource.Layout.LoginActivity);

            // Lookup must come before filling, because FillViewComponents dereferences every field
            // found here.
            InitViewComponents();
            FillViewComponents();
        }

        private void InitViewComponents()
        {
            loginHeader = FindViewById<TextView>(Resource.Id.login_label);
            progressBar = FindViewById<ProgressBar>(Resource.Id.sign_in_progress_bar);
            cb_saveLogin = FindViewById<CheckBox>(Resource.Id.cb_savedLogin);
            tx_username = FindViewById<EditText>(Resource.Id.tx_username);
            tx_password = FindViewById<EditText>(Resource.Id.tx_password);
            btn_login = FindViewById<Button>(Resource.Id.btn_login);
        }

        public void FillViewComponents()
        {
            loginHeader.Text = GalreRa.l12n.Strings.Get("login_label");
            tx_username.Hint = GalreRa.l12n.Strings.Get("enter_username_hint");
            tx_password.Hint = GalreRa.l12n.Strings.Get("enter_password_hint");
            // The "savelogin" flag defaults to false when absent. It drives both the checkbox and
            // whether the stored credentials are filled in below.
            cb_saveLogin.Checked = UserSettings.GetBoolean("savelogin", false);

            if (UserSettings.GetBoolean("savelogin", false))
            {
                tx_username.Text = UserSettings.GetString("username");
                tx_password.Text = UserSettings.GetString("password");
            }
            else
            {
                // Without a saved login, both fields are cleared explicitly rather than left with
                // whatever they held.
                tx_username.Text = string.Empty;
                tx_password.Text = string.Empty;
            }

            btn_login.Click += BtnLoginOnClick;
        }

        protected override void OnResume()
        {
            base.OnResume();
            // The form is shown on every resume, so coming back from the main screen doesn't leave
            // the progress bar up after a successful login hid the form.
            ShowUi();
            // Initialises analytics only if it is not already running, then records one page view
            // each time the screen resumes.
            if (!Insights.IsInitialized)
            {
                Insights.Initialize("YOUR_INSIGHTS_API_KEY", this, false);
            }
            Insights.Track("PageViewed", new Dictionary<string, string>{{"PageName", "LoginView"}});
        }

        /// <summary>
        /// Replaces every input with the progress bar while a request is in flight, which also
        /// keeps the button from being pressed again.
        /// </summary>
        private void HideUi()
        {
            btn_login.Visibility = ViewStates.Gone;
            progressBar.Visibility = ViewStates.Visible;
            loginHeader.Visibility = ViewStates.Gone;
            tx_password.Visibility = ViewStates.Gone;
            tx_username.Visibility = ViewStates.Gone;
            cb_saveLogin.Visibility = ViewStates.Gone;
        }

        private void ShowUi()
        {
            btn_login.Visibility = ViewStates.Visible;
            progressBar.Visibility = ViewStates.Gone;
            loginHeader.Visibility = ViewStates.Visible;
            tx_password.Visibility = ViewStates.Visible;
            tx_username.Visibility = ViewStates.Visible;
            cb_saveLogin.Visibility = ViewStates.Visible;
        }

        private void BtnLoginOnClick(object sender, System.EventArgs eventArgs)
        {
            // The form is hidden before the call so the progress bar shows during login; the
            // save-login choice is passed along with the typed credentials.
            HideUi();
            LogicCore.Instance.Login(tx_username.Text, tx_password.Text, cb_saveLogin.Checked, OnLoginFinished);
        }

        /// <summary>
        /// LogicCore calls this when login ends. Success chains straight into loading the dataset,
        /// and failure goes to the shared toast path.
        /// </summary>
        private void OnLoginFinished(object sender, LogicEventArgs args)
        {
            if (args.Success)
            {
                 LogicCore.Instance.InitDataset(OnDatasetLoaded);
            }
            else
            {
                ShowLoginFailedToastMessage();
            }
        }

        /// <summary>
        /// Second stage of the chain: the app moves on to the pager screen only when the dataset
        /// loads. The form stays hidden here, and OnResume shows it again if the user comes back.
        /// </summary>
        private void OnDatasetLoaded(object sender, LogicEventArgs logicEventArgs)
        {
            if (logicEventArgs.Success)
            {
                var i = new Intent(this, typeof(MainFragmentHolderActivity));
                StartActivity(i);
                
            }
            else
            {
                ShowLoginFailedToastMessage();
            }
        }

        /// <summary>
        /// Both the toast and the restored form are posted with RunOnUiThread, so this can be
        /// called from a LogicCore callback on another thread.
        /// </summary>
        private void ShowLoginFailedToastMessage()
        {
            RunOnUiThread(() => 
            { 
                Toast.MakeText(this, GalreRa.l12n.Strings.Get("login_failed"), ToastLength.Short).Show(); 
                ShowUi();
            });
        }
    }
}
