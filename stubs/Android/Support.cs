// Stand-in for the device (Android / Xamarin bindings): support library v4 fragments, the
// fragment manager and the view pager, which creates its pages' fragments when it is laid out.
using System;
using System.Collections.Generic;
using System.Linq;
using Android.App;
using Android.Content;
using Android.OS;
using Android.Views;

namespace Android.Support.V4.App
{
    public class Fragment : Java.Lang.Object, IMenuOwner
    {
        public FragmentActivity Activity { get; internal set; }
        public bool RetainInstance { get; set; }
        public bool HasOptionsMenu { get; set; }
        public string Tag { get; internal set; }

        public virtual void OnAttach(Android.App.Activity activity) { }
        public virtual void OnCreate(Bundle savedInstanceState) { }
        public virtual Android.Views.View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState) => null;
        public virtual void OnSaveInstanceState(Bundle outState) { }
        public virtual void OnPrepareOptionsMenu(IMenu menu) { }

        public void StartActivity(Intent intent)
        {
            var activity = Activity ?? throw new InvalidOperationException("Fragment " + GetType().Name + " not attached to Activity");
            activity.StartActivity(intent);
        }

        void IMenuOwner.PrepareMenu(IMenu menu) => OnPrepareOptionsMenu(menu);
    }

    public class FragmentActivity : Android.App.Activity
    {
        public FragmentActivity() { SupportFragmentManager = new FragmentManager(this); }

        public FragmentManager SupportFragmentManager { get; }

        protected override void OnCreate(Bundle savedInstanceState) => SupportFragmentManager.Restore(savedInstanceState);
        protected override void OnSaveInstanceState(Bundle outState) => SupportFragmentManager.Save(outState);

        internal override void Detach()
        {
            base.Detach();
            SupportFragmentManager.DetachAll();
        }

        internal override IEnumerable<IMenuOwner> MenuFragments() =>
            SupportFragmentManager.Attached.Where(f => f.HasOptionsMenu);
    }

    public class FragmentManager : Java.Lang.Object
    {
        private readonly FragmentActivity activity;
        private readonly List<Fragment> fragments = new List<Fragment>();
        private readonly Dictionary<Fragment, Bundle> restored = new Dictionary<Fragment, Bundle>();

        internal FragmentManager(FragmentActivity activity) { this.activity = activity; }

        internal Fragment[] Attached { get { lock (fragments) return fragments.ToArray(); } }

        public Fragment GetFragment(Bundle bundle, string key) => bundle.Values.TryGetValue(key, out var f) ? f as Fragment : null;
        /// <summary>As on a device, only a fragment this manager holds can be put.</summary>
        public void PutFragment(Bundle bundle, string key, Fragment fragment)
        {
            if (fragment == null) throw new NullReferenceException("Attempt to read from field 'int Fragment.mIndex' on a null object reference");
            if (!Attached.Contains(fragment)) throw new InvalidOperationException("Fragment " + fragment.GetType().Name + " is not currently in the FragmentManager");
            bundle.Values[key] = fragment;
        }

        /// <summary>Saves each fragment's state with the activity's.</summary>
        internal void Save(Bundle outState)
        {
            var states = new Dictionary<Fragment, Bundle>();
            foreach (var f in Attached) { var state = new Bundle(); f.OnSaveInstanceState(state); states[f] = state; }
            outState.Values["android:support:fragments"] = states;
        }

        /// <summary>Makes a new instance of each saved fragment, which gets its saved state when it is added; the bundle's fragments are these.</summary>
        internal void Restore(Bundle saved)
        {
            if (saved == null || !(saved.Values.TryGetValue("android:support:fragments", out var v) && v is Dictionary<Fragment, Bundle> states)) return;
            var fresh = states.Keys.ToDictionary(f => f, f => (Fragment)Activator.CreateInstance(f.GetType()));
            foreach (var key in saved.Values.Keys.ToList())
                if (saved.Values[key] is Fragment f && fresh.ContainsKey(f)) saved.Values[key] = fresh[f];
            foreach (var pair in fresh) restored[pair.Value] = states[pair.Key];
        }

        /// <summary>Adds a fragment: OnAttach, OnCreate, OnCreateView, as a pager does for its pages.</summary>
        internal Android.Views.View Attach(Fragment fragment, ViewGroup container)
        {
            lock (fragments) fragments.Add(fragment);
            fragment.Activity = activity;
            fragment.OnAttach(activity);
            restored.TryGetValue(fragment, out var state);
            fragment.OnCreate(state);
            return fragment.OnCreateView(activity.LayoutInflater, container, state);
        }

        internal void DetachAll()
        {
            foreach (var f in Attached) f.Activity = null;
        }
    }

    public abstract class FragmentPagerAdapter : Android.Support.V4.View.PagerAdapter
    {
        private readonly FragmentManager fm;

        public FragmentPagerAdapter(FragmentManager fm) { this.fm = fm; }

        public abstract Fragment GetItem(int position);

        /// <summary>
        /// Empty here, while the support library's adapter detaches the page's fragment; this pager
        /// never calls it, so pages once created stay.
        /// </summary>
        public override void DestroyItem(Android.Views.View container, int position, Java.Lang.Object @object) { }

        internal override Android.Views.View Instantiate(Android.Support.V4.View.ViewPager pager, int position)
        {
            // A new fragment comes from GetItem every time; the support library first looks up a
            // fragment already held under the same tag and reuses it, calling GetItem only when
            // none exists.
            var fragment = GetItem(position);
            fragment.Tag = "android:switcher:" + pager.Id + ":" + position;
            return fm.Attach(fragment, pager);
        }
    }
}

namespace Android.Support.V4.View
{
    using View = Android.Views.View;

    public abstract class PagerAdapter : Java.Lang.Object
    {
        public abstract int Count { get; }
        public virtual Java.Lang.ICharSequence GetPageTitleFormatted(int position) => null;

        public virtual void DestroyItem(View container, int position, Java.Lang.Object @object) =>
            throw new NotSupportedException("Required method destroyItem was not overridden");

        internal virtual View Instantiate(ViewPager pager, int position) => null;
    }

    /// <summary>Shows the page CurrentItem names; pages within OffscreenPageLimit of it are created on layout.</summary>
    public class ViewPager : ViewGroup
    {
        private PagerAdapter adapter;
        private int current;
        private readonly Dictionary<int, View> pages = new Dictionary<int, View>();

        public ViewPager(Context context) : base(context) { }

        public PagerAdapter Adapter
        {
            get => adapter;
            set { adapter = value; current = 0; pages.Clear(); }
        }

        /// <summary>
        /// Only stores the index, which is clamped at layout; the platform pager also scrolls to
        /// the page and tells its page-change listeners, which this stub never does.
        /// </summary>
        public int CurrentItem { get => current; set => current = value; }
        public int OffscreenPageLimit { get; set; } = 1;

        internal View CurrentPage => pages.TryGetValue(current, out var v) ? v : null;

        internal override IEnumerable<View> SearchChildren() => Children.Concat(pages.Values.Where(v => v != null));

        internal override bool OnLayout()
        {
            if (adapter == null || adapter.Count == 0) return false;
            current = Math.Max(0, Math.Min(current, adapter.Count - 1));
            int limit = Math.Max(1, OffscreenPageLimit);
            for (int i = Math.Max(0, current - limit); i <= Math.Min(adapter.Count - 1, current + limit); i++)
                if (!pages.ContainsKey(i))
                {
                    // Creates one missing page per pass and reports a change, so RunUntilIdle lays
                    // out again until every page in range exists; pages that fall out of range are
                    // kept, where a real pager destroys them. Example: 5 pages, CurrentItem 3,
                    // limit 1 gives pages 2, 3, 4.
                    pages[i] = adapter.Instantiate(this, i);
                    return true;
                }
            return false;
        }

        public class SimpleOnPageChangeListener : Java.Lang.Object
        {
            public virtual void OnPageSelected(int position) { }
        }
    }

    public class PagerTabStrip : ViewGroup
    {
        public PagerTabStrip(Context context) : base(context) { }
    }
}

namespace Android.Support.V4.Widget
{
    /// <summary>Present so the namespace the code imports exists; the app uses none of its widgets.</summary>
    public class DrawerLayout : Android.Views.ViewGroup
    {
        public DrawerLayout(Android.Content.Context context) : base(context) { }
    }
}
