// Stand-in for the device (Android / Xamarin bindings): the application, activities, the action
// bar and dialogs. Lifecycle calls come from StandIn, which keeps the activity stack.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using Android.Content;
using Android.Content.PM;
using Android.Content.Res;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Widget;

namespace Android.App
{
    public enum Result { Canceled = 0, Ok = -1, FirstUser = 1 }

    [AttributeUsage(AttributeTargets.Class)]
    public sealed class ActivityAttribute : Attribute
    {
        public string Label { get; set; }
        public bool MainLauncher { get; set; }
        public ScreenOrientation ScreenOrientation { get; set; }
        public UiOptions UiOptions { get; set; }
    }

    [AttributeUsage(AttributeTargets.Class)]
    public sealed class ApplicationAttribute : Attribute { }

    public class Application : ContextWrapper
    {
        public Application() { }
        public Application(IntPtr javaReference, JniHandleOwnership transfer) { }
        public virtual void OnCreate() { }
    }

    public class FragmentTransaction : Java.Lang.Object { }

    public class ActionBar : Java.Lang.Object
    {
        internal bool HomeAsUp;
        internal int SelectedNavigationItem;

        public string Title { get; set; }
        public void SetDisplayHomeAsUpEnabled(bool showHomeAsUp) => HomeAsUp = showHomeAsUp;
        public void SetSelectedNavigationItem(int position) => SelectedNavigationItem = position;

        public class Tab : Java.Lang.Object
        {
            public int Position { get; internal set; }
        }

        public interface ITabListener
        {
            void OnTabReselected(Tab tab, FragmentTransaction ft);
            void OnTabSelected(Tab tab, FragmentTransaction ft);
            void OnTabUnselected(Tab tab, FragmentTransaction ft);
        }
    }

    public class Activity : ContextWrapper
    {
        internal readonly FrameLayout Content;
        internal bool resumed, finished;
        internal int requestCode = -1;
        internal Activity resultTo;
        internal Result resultCode = Result.Canceled;
        internal Intent resultData;
        internal readonly List<Dialog> Dialogs = new List<Dialog>();
        private readonly Dictionary<int, Dialog> managedDialogs = new Dictionary<int, Dialog>();
        internal SimpleMenu OptionsMenu;
        private ActionBar actionBar;

        public Activity() { Content = new FrameLayout(this); }

        public Intent Intent { get; set; }
        public LayoutInflater LayoutInflater => new LayoutInflater(this);
        public MenuInflater MenuInflater => new MenuInflater(this);
        public IWindowManager WindowManager { get; } = new WindowManagerImpl();

        public ActionBar ActionBar
        {
            get
            {
                if (actionBar == null)
                {
                    var label = GetType().GetCustomAttribute<ActivityAttribute>()?.Label;
                    actionBar = new ActionBar { Title = label == null ? null : ResTable.Text(label) };
                }
                return actionBar;
            }
        }

        protected virtual void OnCreate(Bundle savedInstanceState) { }
        protected virtual void OnResume() { }
        protected virtual void OnSaveInstanceState(Bundle outState) { }
        protected virtual void OnActivityResult(int requestCode, Result resultCode, Intent data) { }
        protected virtual Dialog OnCreateDialog(int id) => null;
        public virtual bool OnCreateOptionsMenu(IMenu menu) => true;
        public virtual bool OnPrepareOptionsMenu(IMenu menu) => true;
        public virtual bool OnOptionsItemSelected(IMenuItem item) => false;
        public virtual void OnBackPressed() => Finish();

        /// <summary>
        /// This stub only checks that the id names a style found in the values files, throwing
        /// Resources.NotFoundException otherwise, and applies no theme, unlike Android, which sets
        /// the theme on the activity.
        /// </summary>
        public virtual void SetTheme(int resid) => ResTable.CheckStyle(resid);

        public void SetContentView(int layoutResID)
        {
            Content.RemoveAllViews();
            LayoutInflater.Inflate(layoutResID, Content, true);
        }

        public T FindViewById<T>(int id) where T : View => (T)Content.FindViewById(id);
        public View FindViewById(int id) => Content.FindViewById(id);

        public void RunOnUiThread(Action action) => StandIn.OnUi(action);

        public override void StartActivity(Intent intent) => StandIn.Launch(this, intent, -1);
        public void StartActivityForResult(Intent intent, int requestCode) => StandIn.Launch(this, intent, requestCode);
        public void SetResult(Result resultCode, Intent data) { this.resultCode = resultCode; resultData = data; }
        public virtual void Finish() => StandIn.Finish(this);

        /// <summary>
        /// Android calls OnPrepareDialog before each show, and quietly returns without showing when
        /// OnCreateDialog gives null. This stub has no prepare step and throws ArgumentException
        /// for a null dialog.
        /// </summary>
        public void ShowDialog(int id)
        {
            StandIn.OnUi(() =>
            {
                if (!managedDialogs.TryGetValue(id, out var dialog))
                {
                    dialog = OnCreateDialog(id) ?? throw new ArgumentException("OnCreateDialog gave no dialog for id " + id);
                    managedDialogs[id] = dialog;
                }
                dialog.Show();
            });
        }

        // ---- called by StandIn ----
        internal void PerformCreate(Bundle savedInstanceState = null) => OnCreate(savedInstanceState);
        internal void PerformSaveInstanceState(Bundle outState) => OnSaveInstanceState(outState);
        internal void PerformResume() { resumed = true; OnResume(); }
        internal void PerformPause() => resumed = false;
        internal void PerformActivityResult(int request, Result result, Intent data) => OnActivityResult(request, result, data);

        internal virtual void Detach()
        {
            lock (Dialogs) Dialogs.Clear();
        }

        internal Dialog TopDialog { get { lock (Dialogs) return Dialogs.LastOrDefault(); } }

        /// <summary>What is on screen: the content view, then the open dialogs' views.</summary>
        internal IEnumerable<View> Roots()
        {
            yield return Content;
            Dialog[] open;
            lock (Dialogs) open = Dialogs.ToArray();
            foreach (var d in open)
                if (d.ContentView != null) yield return d.ContentView;
        }

        internal virtual IEnumerable<IMenuOwner> MenuFragments() => Enumerable.Empty<IMenuOwner>();

        internal bool EnsureOptionsMenu()
        {
            if (OptionsMenu != null) return false;
            OptionsMenu = new SimpleMenu();
            OptionsMenu.Shown = OnCreateOptionsMenu(OptionsMenu);
            PrepareOptionsMenu();
            return true;
        }

        internal void PrepareOptionsMenu()
        {
            OnPrepareOptionsMenu(OptionsMenu);
            foreach (var f in MenuFragments()) f.PrepareMenu(OptionsMenu);
        }

        internal bool SelectMenuItem(IMenuItem item)
        {
            return OnOptionsItemSelected(item);
        }

        private sealed class WindowManagerImpl : Java.Lang.Object, IWindowManager
        {
            public Display DefaultDisplay { get; } = new Display();
        }
    }

    /// <summary>A fragment that takes part in the options menu (support fragments with HasOptionsMenu).</summary>
    internal interface IMenuOwner
    {
        void PrepareMenu(IMenu menu);
    }

    public class Dialog : Java.Lang.Object
    {
        private readonly Context context;

        /// <summary>
        /// A theme of 0 throws Resources.NotFoundException here, because id 0 is in no table,
        /// unlike Android, where 0 picks the default dialog theme.
        /// </summary>
        public Dialog(Context context, int theme) : this(context) { ResTable.CheckStyle(theme); }
        internal Dialog(Context context) { this.context = context; }

        internal View ContentView { get; private set; }
        internal Activity Owner => context as Activity ?? StandIn.Current;

        public void SetContentView(View view) => ContentView = view;

        public void Show() => StandIn.OnUi(() =>
        {
            var owner = Owner;
            lock (owner.Dialogs) { owner.Dialogs.Remove(this); owner.Dialogs.Add(this); }
        });

        public void Dismiss() => StandIn.OnUi(() =>
        {
            var owner = Owner;
            if (owner != null) lock (owner.Dialogs) owner.Dialogs.Remove(this);
        });
    }

    public class DatePickerDialog : Dialog
    {
        private readonly EventHandler<DateSetEventArgs> callBack;

        public DatePickerDialog(Context context, EventHandler<DateSetEventArgs> callBack, int year, int monthOfYear, int dayOfMonth)
            : base(context)
        {
            this.callBack = callBack;
            Date = new DateTime(year, monthOfYear + 1, dayOfMonth);
        }

        internal DateTime Date { get; private set; }

        /// <summary>The user picks a date and presses "set".</summary>
        internal void Set(DateTime date)
        {
            Date = date.Date;
            Dismiss();
            callBack?.Invoke(this, new DateSetEventArgs(date.Year, date.Month - 1, date.Day));
        }

        public class DateSetEventArgs : EventArgs
        {
            public DateSetEventArgs(int year, int monthOfYear, int dayOfMonth)
            {
                Date = new DateTime(year, monthOfYear + 1, dayOfMonth);
            }
            public DateTime Date { get; }
        }
    }
}
