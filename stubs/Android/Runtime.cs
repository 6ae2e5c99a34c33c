// Stand-in for the device (Android / Xamarin bindings): Android.Runtime, and StandIn, the part that
// plays the phone itself: the activity stack, the UI thread's queue and the wait until the app is idle.
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Diagnostics;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Runtime.ExceptionServices;
using System.Threading;
using Android.App;
using Android.Content;
using Android.Content.Res;
using Android.Views;
using Activity = Android.App.Activity;

namespace Android.Runtime
{
    public enum JniHandleOwnership { DoNotTransfer = 0, TransferLocalRef = 1, TransferGlobalRef = 2 }

    [AttributeUsage(AttributeTargets.Assembly)]
    public class ResourceDesignerAttribute : Attribute
    {
        public ResourceDesignerAttribute(string fullName) { FullName = fullName; }
        public string FullName { get; }
        public bool IsApplication { get; set; }
    }

    /// <summary>Joins library resource ids to the app's by calling the app designer's UpdateIdValues once.</summary>
    public static class ResourceIdManager
    {
        private static readonly object gate = new object();
        private static bool done, running;
        private static Type appResource;

        public static void UpdateIdValues()
        {
            lock (gate)
            {
                if (done || running) return;   // the designer's static constructors call back in here
                running = true;
                try
                {
                    var type = AppResourceType;
                    if (type == null) return;
                    type.GetMethod("UpdateIdValues", BindingFlags.Public | BindingFlags.Static).Invoke(null, null);
                    done = true;
                }
                finally { running = false; }
            }
        }

        /// <summary>The app's Resource class: the loaded class named Resource with a public static UpdateIdValues().</summary>
        internal static Type AppResourceType
        {
            get
            {
                if (appResource != null) return appResource;
                var assemblies = new List<Assembly>();
                if (StandIn.AppAssembly != null) assemblies.Add(StandIn.AppAssembly);
                assemblies.AddRange(AppDomain.CurrentDomain.GetAssemblies().Where(a => !a.IsDynamic && !IsPlatform(a.GetName().Name)));
                foreach (var assembly in assemblies)
                {
                    Type[] types;
                    try { types = assembly.GetTypes(); } catch (ReflectionTypeLoadException e) { types = e.Types.Where(t => t != null).ToArray(); }
                    var found = types.FirstOrDefault(t => t.Name == "Resource" && !t.IsNested
                        && t.GetMethod("UpdateIdValues", BindingFlags.Public | BindingFlags.Static, Type.EmptyTypes) != null);
                    if (found != null) return appResource = found;
                }
                return null;
            }
        }

        private static bool IsPlatform(string name) =>
            name.StartsWith("System") || name.StartsWith("Microsoft") || name == "mscorlib" || name == "netstandard"
            || name == "Mono.Android" || name.StartsWith("Newtonsoft") || name.StartsWith("xunit");
    }

    /// <summary>
    /// The phone: starts the app, keeps the activity stack, runs the UI thread's queue and tells when
    /// the app is idle. The thread that calls Start (and the host's later calls) is the UI thread.
    /// </summary>
    public static class StandIn
    {
        public static string Language { get; set; }           // null: the machine's language
        public static bool Telephony { get; set; }
        public static string ResourceRoot { get; set; } = AppContext.BaseDirectory;
        public static int IdleTimeoutMs { get; set; } = 20000;
        public static int QuietMs { get; set; } = 100;

        internal static Assembly AppAssembly;
        public static Application App { get; private set; }
        internal static readonly List<Activity> Stack = new List<Activity>();
        internal static readonly List<string> SystemIntentList = new List<string>();
        internal static readonly List<string> CrashList = new List<string>();
        private static string lastToast;

        public static Activity Current { get { lock (Stack) return Stack.Count == 0 ? null : Stack[Stack.Count - 1]; } }
        public static IReadOnlyList<Activity> Activities { get { lock (Stack) return Stack.ToArray(); } }
        public static string LastToast { get { lock (Stack) return lastToast; } internal set { lock (Stack) { lastToast = value; ToastCount++; } } }
        /// <summary>How many toasts were shown so far (a screen shows the toast only while it is new).</summary>
        public static int ToastCount { get; private set; }
        public static IReadOnlyList<string> SystemIntents { get { lock (SystemIntentList) return SystemIntentList.ToArray(); } }
        public static IReadOnlyList<string> Crashes { get { lock (CrashList) return CrashList.ToArray(); } }

        // ---- the UI thread ----
        private static int uiThread = -1;
        private static readonly ConcurrentQueue<Action> queue = new ConcurrentQueue<Action>();
        private static readonly AutoResetEvent wake = new AutoResetEvent(false);
        private static int busyThreads, httpInFlight;
        private static readonly object marker = new object();
        // Flows to every thread and pool work item the app starts; counts those running right now.
        private static readonly AsyncLocal<object> appContext = new AsyncLocal<object>(OnContextChanged);
        private static bool listening;
        private static CultureInfo[] machineCulture;   // the device's locale follows the language it is told

        public static bool IsUiThread => Environment.CurrentManagedThreadId == uiThread;

        private static void OnContextChanged(AsyncLocalValueChangedArgs<object> a)
        {
            if (!a.ThreadContextChanged || Environment.CurrentManagedThreadId == uiThread) return;
            if (a.PreviousValue == null && a.CurrentValue != null) Interlocked.Increment(ref busyThreads);
            else if (a.PreviousValue != null && a.CurrentValue == null) Interlocked.Decrement(ref busyThreads);
            wake.Set();
        }

        /// <summary>Makes the calling thread the UI thread (each host call does this first).</summary>
        public static void Enter()
        {
            uiThread = Environment.CurrentManagedThreadId;
            if (listening) return;
            listening = true;
            DiagnosticListener.AllListeners.Subscribe(new HttpCounter());
            // An exception that ends one of the app's own threads is the app's crash: recorded, not the host's end.
            try { ExceptionHandling.SetUnhandledExceptionHandler(e => appContext.Value == marker && Crashed(e, " (on a background thread)")); }
            catch (InvalidOperationException) { }
        }

        internal static void Post(Action action) { queue.Enqueue(action); wake.Set(); }
        internal static void OnUi(Action action) { if (IsUiThread) action(); else Post(action); }

        /// <summary>Runs app code on the UI thread as the phone would; an exception is the app's crash and is recorded.</summary>
        public static void Run(Action action)
        {
            var outer = appContext.Value;
            appContext.Value = marker;          // threads and work items the app starts from here carry it
            try { action(); }
            catch (Exception e) { Crashed(e, ""); }
            finally { appContext.Value = outer; }
        }

        private static bool Crashed(Exception e, string where)
        {
            var inner = e is TargetInvocationException && e.InnerException != null ? e.InnerException : e;
            lock (CrashList) CrashList.Add(inner.GetType().Name + ": " + inner.Message + where);
            Console.Error.WriteLine("app crashed" + where + ": " + inner);
            return true;
        }

        /// <summary>
        /// Runs the UI queue and lays out the screen until the queue stays empty for QuietMs while no
        /// app thread runs and no HTTP request is in flight; gives up after IdleTimeoutMs.
        /// </summary>
        public static bool RunUntilIdle()
        {
            var clock = Stopwatch.StartNew();
            long quietSince = -1;
            while (clock.ElapsedMilliseconds < IdleTimeoutMs)
            {
                if (queue.TryDequeue(out var action)) { Run(action); quietSince = -1; continue; }
                bool changed = false;
                Run(() => changed = Layout());
                if (changed) { quietSince = -1; continue; }
                if (Volatile.Read(ref busyThreads) > 0 || Volatile.Read(ref httpInFlight) > 0) { quietSince = -1; wake.WaitOne(10); continue; }
                if (quietSince < 0) quietSince = clock.ElapsedMilliseconds;
                if (clock.ElapsedMilliseconds - quietSince >= QuietMs) return true;
                wake.WaitOne(5);
            }
            return false;
        }

        /// <summary>The layout pass: creates pending options menus and pager pages, reports spinner selections.</summary>
        private static bool Layout()
        {
            var activity = Current;
            if (activity == null || !activity.resumed) return false;
            bool changed = activity.EnsureOptionsMenu();
            foreach (var root in activity.Roots())
                changed |= LayoutTree(root);
            return changed;
        }

        private static bool LayoutTree(View view)
        {
            if (view == null || view.Visibility == ViewStates.Gone) return false;
            bool changed = view.OnLayout();
            foreach (var child in view.LayoutChildren())
                changed |= LayoutTree(child);
            return changed;
        }

        // ---- starting the app ----
        public static void Start(Assembly app)
        {
            Enter();
            lock (Stack) { foreach (var a in Stack) a.Detach(); Stack.Clear(); lastToast = null; }
            lock (SystemIntentList) SystemIntentList.Clear();
            lock (CrashList) CrashList.Clear();
            while (queue.TryDequeue(out _)) { }
            machineCulture ??= new[] { CultureInfo.CurrentCulture, CultureInfo.CurrentUICulture };
            var told = Language == null ? null : CultureInfo.CreateSpecificCulture(Language);
            CultureInfo.CurrentCulture = CultureInfo.DefaultThreadCurrentCulture = told ?? machineCulture[0];
            CultureInfo.CurrentUICulture = CultureInfo.DefaultThreadCurrentUICulture = told ?? machineCulture[1];
            AppAssembly = app;
            ResTable.Reset();
            ResourceIdManager.UpdateIdValues();
            var types = app.GetTypes();
            var appType = types.FirstOrDefault(t => t.GetCustomAttribute<ApplicationAttribute>() != null) ?? typeof(Application);
            var launcher = types.First(t => t.GetCustomAttribute<ActivityAttribute>()?.MainLauncher == true);
            Run(() =>
            {
                App = (Application)Activator.CreateInstance(appType, IntPtr.Zero, JniHandleOwnership.DoNotTransfer);
                App.OnCreate();
                Launch(App, new Intent(App, launcher).AddFlags(ActivityFlags.NewTask), -1);
            });
            RunUntilIdle();
        }

        internal static void Launch(Context from, Intent intent, int requestCode)
        {
            if (!IsUiThread) { Post(() => Launch(from, intent, requestCode)); return; }
            if (intent.Component == null)
            {
                lock (SystemIntentList) SystemIntentList.Add(intent.ToString());
                return;
            }
            var top = Current;
            var activity = (Activity)Activator.CreateInstance(intent.Component);
            activity.Intent = intent;
            activity.requestCode = requestCode;
            activity.resultTo = requestCode >= 0 ? from as Activity : null;
            top?.PerformPause();
            lock (Stack) Stack.Add(activity);
            activity.PerformCreate();
            if (!activity.finished) activity.PerformResume();
        }

        internal static void Finish(Activity activity)
        {
            if (!IsUiThread) { Post(() => Finish(activity)); return; }
            if (activity.finished) return;
            activity.finished = true;
            bool wasTop = Current == activity;
            lock (Stack) Stack.Remove(activity);
            activity.PerformPause();
            activity.Detach();
            var caller = activity.resultTo;
            if (caller != null && Activities.Contains(caller))
                caller.PerformActivityResult(activity.requestCode, activity.resultCode, activity.resultData);
            var now = Current;
            if (wasTop && now != null && !now.resumed) now.PerformResume();
        }

        /// <summary>
        /// The device turns, or brings the app back after its process ended: the top activity saves
        /// its state and a new one of its class, with the same intent, is created from that state.
        /// </summary>
        public static void Recreate()
        {
            var old = Current;
            if (old == null) return;
            Run(() =>
            {
                var state = new Android.OS.Bundle();
                old.PerformSaveInstanceState(state);
                old.PerformPause();
                old.Detach();
                old.finished = true;
                var fresh = (Activity)Activator.CreateInstance(old.GetType());
                fresh.Intent = old.Intent;
                fresh.requestCode = old.requestCode;
                fresh.resultTo = old.resultTo;
                lock (Stack) Stack[Stack.IndexOf(old)] = fresh;
                fresh.PerformCreate(state);
                if (!fresh.finished) fresh.PerformResume();
            });
            RunUntilIdle();
        }

        /// <summary>The back key: closes an open dialog first, else the activity's OnBackPressed.</summary>
        public static void Back()
        {
            var activity = Current;
            if (activity == null) return;
            var dialog = activity.TopDialog;
            if (dialog != null) dialog.Dismiss();
            else activity.OnBackPressed();
        }

        private sealed class HttpCounter : IObserver<DiagnosticListener>, IObserver<KeyValuePair<string, object>>
        {
            public void OnNext(DiagnosticListener listener)
            {
                if (listener.Name == "HttpHandlerDiagnosticListener") listener.Subscribe(this, name => true);
            }
            public void OnNext(KeyValuePair<string, object> e)
            {
                if (e.Key == "System.Net.Http.HttpRequestOut.Start") Interlocked.Increment(ref httpInFlight);
                else if (e.Key == "System.Net.Http.HttpRequestOut.Stop") { Interlocked.Decrement(ref httpInFlight); wake.Set(); }
            }
            public void OnError(Exception error) { }
            public void OnCompleted() { }
        }
    }
}
