// Stand-in for the device (Android / Xamarin bindings): contexts, intents, the package manager,
// bundles, build facts and URIs.
using System;
using System.Collections.Generic;
using System.Linq;
using Android.Content.PM;
using Android.Content.Res;
using Android.Runtime;

namespace Android.Content
{
    public abstract class Context : Java.Lang.Object
    {
        private static readonly Resources resources = new Resources();
        private static readonly AssetManager assets = new AssetManager();

        public Resources Resources => resources;
        public AssetManager Assets => assets;
        public Context ApplicationContext => StandIn.App;
        public PackageManager PackageManager { get; } = new PackageManager();
        public string PackageName => ResTable.Manifest().package;

        /// <summary>
        /// Any name but "input_method" gives null in this stub, unlike Android, which returns a
        /// service for each known name.
        /// </summary>
        public Java.Lang.Object GetSystemService(string name) =>
            name == "input_method" ? new Android.Views.InputMethods.InputMethodManager() : null;

        /// <summary>Outside an activity the intent needs FLAG_ACTIVITY_NEW_TASK, as on a phone.</summary>
        public virtual void StartActivity(Intent intent)
        {
            if (intent.Component != null && (intent.Flags & ActivityFlags.NewTask) == 0)
                throw new InvalidOperationException("Calling startActivity() from outside of an Activity context requires the FLAG_ACTIVITY_NEW_TASK flag.");
            StandIn.Launch(this, intent, -1);
        }
    }

    public class ContextWrapper : Context { }

    [Flags]
    public enum ActivityFlags { NewTask = 0x10000000 }

    public class Intent : Java.Lang.Object
    {
        public const string ActionView = "android.intent.action.VIEW";
        public const string ActionDial = "android.intent.action.DIAL";
        public const string ActionCall = "android.intent.action.CALL";
        public const string ActionSendto = "android.intent.action.SENDTO";

        private readonly Dictionary<string, object> extras = new Dictionary<string, object>();

        public Intent() { }
        public Intent(Context packageContext, Type type) { Component = type; }
        public Intent(string action, Android.Net.Uri uri) { Action = action; Data = uri; }

        internal Type Component { get; }
        internal string Action { get; }
        internal Android.Net.Uri Data { get; }
        internal ActivityFlags Flags { get; private set; }

        public Intent AddFlags(ActivityFlags flags) { Flags |= flags; return this; }
        public Intent PutExtra(string name, int value) { extras[name] = value; return this; }
        public Intent PutExtra(string name, string value) { extras[name] = value; return this; }
        public int GetIntExtra(string name, int defaultValue) => extras.TryGetValue(name, out var v) && v is int i ? i : defaultValue;
        public string GetStringExtra(string name) => extras.TryGetValue(name, out var v) ? v as string : null;

        /// <summary>How the screen lists an intent handed to the system: "VIEW http://..." etc.</summary>
        public override string ToString()
        {
            var action = Action == null ? "" : Action.Substring(Action.LastIndexOf('.') + 1);
            return (action + " " + Data).Trim();
        }
    }
}

namespace Android.Content.PM
{
    public enum ScreenOrientation { Unspecified = -1, Landscape = 0, Portrait = 1 }
    public enum UiOptions { None = 0, SplitActionBarWhenNarrow = 1 }
    [Flags] public enum PackageInfoFlags { Activities = 1 }

    public class PackageInfo : Java.Lang.Object
    {
        public string VersionName;
        public int VersionCode;
    }

    public class PackageManager : Java.Lang.Object
    {
        public const string FeatureTelephony = "android.hardware.telephony";

        /// <summary>
        /// Only telephony can be reported, and only when StandIn.Telephony is set; Android also
        /// reports the device's other features.
        /// </summary>
        public bool HasSystemFeature(string name) => name == FeatureTelephony && StandIn.Telephony;

        /// <summary>
        /// packageName and flags are ignored, and the manifest's values come back for any name,
        /// unlike Android, which throws NameNotFoundException for an unknown package.
        /// </summary>
        public PackageInfo GetPackageInfo(string packageName, PackageInfoFlags flags)
        {
            var m = ResTable.Manifest();
            return new PackageInfo { VersionName = m.versionName, VersionCode = m.versionCode };
        }
    }
}

namespace Android.OS
{
    public interface IBinder { }

    public enum BuildVersionCodes { Honeycomb = 11, Kitkat = 19 }

    public static class Build
    {
        public static class VERSION
        {
            /// <summary>
            /// Always KitKat here, whatever the host runs on.
            /// </summary>
            public static BuildVersionCodes SdkInt => BuildVersionCodes.Kitkat;
        }
    }

    /// <summary>Saved state: a plain key/value store.</summary>
    public class Bundle : Java.Lang.Object
    {
        internal readonly Dictionary<string, object> Values = new Dictionary<string, object>();

        public void PutString(string key, string value) => Values[key] = value;
        public string GetString(string key) => Values.TryGetValue(key, out var v) ? v as string : null;
        public void PutInt(string key, int value) => Values[key] = value;
        public int GetInt(string key) => Values.TryGetValue(key, out var v) && v is int i ? i : 0;
    }
}

namespace Android.Net
{
    public sealed class Uri : Java.Lang.Object
    {
        private readonly string text;
        private Uri(string text) { this.text = text; }
        public static Uri Parse(string uriString) => new Uri(uriString);
        public override string ToString() => text;
    }
}
