// Stand-in for the device (Android / Xamarin bindings): views, view groups, the layout and menu
// inflaters, touch and gestures, animations (accepted, finished at once) and the input method.
// It draws no pixels and measures no layout.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using Android.Content;
using Android.Content.Res;
using Android.Graphics;
using Android.Graphics.Drawables;
using Android.OS;
using Android.Runtime;
using Android.Views.Animations;

namespace Android.Views
{
    public enum ViewStates { Visible = 0, Invisible = 4, Gone = 8 }

    [Flags]
    public enum GravityFlags { CenterHorizontal = 1, Left = 3, Right = 5, CenterVertical = 16, Center = 17, Top = 48, Bottom = 80 }

    public class View : Java.Lang.Object
    {
        internal Drawable Background;
        internal IOnTouchListener TouchListener;
        internal ViewGroup ParentGroup;

        public View(Context context) { Context = context; }

        public Context Context { get; }
        public int Id { get; set; }
        public Java.Lang.Object Tag { get; set; }
        public ViewStates Visibility { get; set; }
        public bool Clickable { get; set; }
        public bool Focusable { get; set; }
        public ViewGroup.LayoutParams LayoutParameters { get; set; }
        public Animation Animation { get; set; }
        public int Height => 0;                 // nothing is measured
        public IBinder WindowToken => null;

        public event EventHandler Click;

        public void SetBackgroundResource(int resid) => Background = resid == 0 ? null : ResTable.Drawable(resid);
        public void SetBackgroundColor(Color color) => Background = new ColorDrawable(color);
        public void SetBackgroundDrawable(Drawable d) => Background = d;
        /// <summary>
        /// These three are ignored here; Android stores them for measuring and drawing.
        /// </summary>
        public void SetMinimumHeight(int minHeight) { }
        public void SetPadding(int left, int top, int right, int bottom) { }
        public void SetFadingEdgeLength(int length) { }
        public void StartAnimation(Animation animation) { }     // runs to its end at once
        public void SetOnTouchListener(IOnTouchListener l) => TouchListener = l;

        public T FindViewById<T>(int id) where T : View => (T)FindViewById(id);

        public View FindViewById(int id)
        {
            if (Id == id) return this;
            foreach (var child in SearchChildren())
            {
                var found = child.FindViewById(id);
                if (found != null) return found;
            }
            return null;
        }

        internal virtual IEnumerable<View> SearchChildren() => Enumerable.Empty<View>();
        internal virtual IEnumerable<View> LayoutChildren() => SearchChildren();
        internal virtual bool OnLayout() => false;

        /// <summary>A tap on the view.</summary>
        internal virtual void PerformClick() => Click?.Invoke(this, EventArgs.Empty);

        public interface IOnTouchListener
        {
            bool OnTouch(View v, MotionEvent e);
        }
    }

    public class ViewGroup : View
    {
        private readonly List<View> children = new List<View>();

        public ViewGroup(Context context) : base(context) { }

        public void AddView(View child)
        {
            if (child.ParentGroup != null)
                throw new InvalidOperationException("The specified child already has a parent. You must call removeView() on the child's parent first.");
            lock (children) children.Add(child);
            child.ParentGroup = this;
        }

        public void RemoveView(View view)
        {
            lock (children) if (children.Remove(view)) view.ParentGroup = null;
        }

        public void RemoveAllViews()
        {
            lock (children) { foreach (var c in children) c.ParentGroup = null; children.Clear(); }
        }

        internal View[] Children { get { lock (children) return children.ToArray(); } }
        internal override IEnumerable<View> SearchChildren() => Children;

        public class LayoutParams : Java.Lang.Object
        {
            public const int MatchParent = -1;
            public const int WrapContent = -2;
            /// <summary>
            /// Width and height are dropped; Android keeps them in the width and height fields.
            /// </summary>
            public LayoutParams(int width, int height) { }
        }

        public class MarginLayoutParams : LayoutParams
        {
            public MarginLayoutParams(int width, int height) : base(width, height) { }
        }
    }

    public class LayoutInflater : Java.Lang.Object
    {
        private readonly Context context;
        internal LayoutInflater(Context context) { this.context = context; }

        public static LayoutInflater From(Context context) => new LayoutInflater(context);

        public View Inflate(int resource, ViewGroup root) => Inflate(resource, root, root != null);

        public View Inflate(int resource, ViewGroup root, bool attachToRoot) =>
            Android.Widget.Inflater.Inflate(context, resource, root, attachToRoot);
    }

    public interface IMenu
    {
        IMenuItem FindItem(int id);
    }

    public interface IMenuItem
    {
        int ItemId { get; }
        bool IsVisible { get; }
        IMenuItem SetVisible(bool visible);
    }

    internal sealed class SimpleMenu : Java.Lang.Object, IMenu
    {
        internal readonly List<SimpleMenuItem> Items = new List<SimpleMenuItem>();
        internal bool Shown = true;
        public IMenuItem FindItem(int id) => Items.FirstOrDefault(i => i.ItemId == id);
    }

    internal sealed class SimpleMenuItem : Java.Lang.Object, IMenuItem
    {
        public SimpleMenuItem(int id, string title) { ItemId = id; Title = title; }
        public int ItemId { get; }
        internal string Title { get; }
        public bool IsVisible { get; private set; } = true;
        public IMenuItem SetVisible(bool visible) { IsVisible = visible; return this; }
    }

    public class MenuInflater : Java.Lang.Object
    {
        internal MenuInflater(Context context) { }

        public void Inflate(int menuRes, IMenu menu)
        {
            var target = (SimpleMenu)menu;
            // Descendants also takes items inside a nested submenu and adds them flat to this
            // menu, where Android builds a submenu for them; only id, title, visible and icon are
            // read.
            foreach (var item in ResTable.XmlOf(menuRes, "menu").Descendants("item"))
            {
                var id = (string)item.Attribute(ResTable.A + "id");
                var entry = new SimpleMenuItem(id == null ? 0 : ResTable.IdFor(id), ResTable.Text((string)item.Attribute(ResTable.A + "title")) ?? "");
                if ((string)item.Attribute(ResTable.A + "visible") == "false") entry.SetVisible(false);
                var icon = (string)item.Attribute(ResTable.A + "icon");
                if (icon != null) ResTable.DrawableRef(icon);   // a missing icon fails as the build would
                target.Items.Add(entry);
            }
        }
    }

    public enum MotionEventActions { Down = 0, Up = 1, Move = 2 }

    public class MotionEvent : Java.Lang.Object
    {
        private readonly float x, y;
        internal MotionEvent(MotionEventActions action, float x, float y, long eventTime)
        {
            Action = action; this.x = x; this.y = y; EventTime = eventTime;
        }
        internal MotionEventActions Action { get; }
        internal long EventTime { get; }
        internal float GetX() => x;
        public float GetY() => y;
    }

    public class GestureDetector : Java.Lang.Object
    {
        private readonly IOnGestureListener listener;
        private MotionEvent down;

        public GestureDetector(Context context, IOnGestureListener listener) { this.listener = listener; }

        public bool OnTouchEvent(MotionEvent e)
        {
            switch (e.Action)
            {
                case MotionEventActions.Down:
                    down = e;
                    return listener.OnDown(e);
                case MotionEventActions.Move:
                    // Distances here run from the down event, so they add up: a finger down at x
                    // 100 moving to 90 then 80 gives 10 then 20, where Android's detector reports
                    // the distance since the previous scroll, 10 and 10.
                    return down != null && listener.OnScroll(down, e, down.GetX() - e.GetX(), down.GetY() - e.GetY());
                default:
                    if (down == null) return false;
                    var start = down;
                    down = null;
                    // A fixed 100 pixels a second on either axis, down to up, makes a fling, else
                    // a tap: 50 pixels in 200 ms is 250 a second, a fling. Android uses the
                    // device's fling velocity and touch slop instead, and calls OnLongPress and
                    // OnShowPress, which this stub never does.
                    float seconds = System.Math.Max(1, e.EventTime - start.EventTime) / 1000f;
                    float vx = (e.GetX() - start.GetX()) / seconds, vy = (e.GetY() - start.GetY()) / seconds;
                    if (System.Math.Abs(vx) > 100 || System.Math.Abs(vy) > 100) return listener.OnFling(start, e, vx, vy);
                    return listener.OnSingleTapUp(e);
            }
        }

        public interface IOnGestureListener
        {
            bool OnDown(MotionEvent e);
            bool OnFling(MotionEvent e1, MotionEvent e2, float velocityX, float velocityY);
            void OnLongPress(MotionEvent e);
            bool OnScroll(MotionEvent e1, MotionEvent e2, float distanceX, float distanceY);
            void OnShowPress(MotionEvent e);
            bool OnSingleTapUp(MotionEvent e);
        }
    }

    public interface IWindowManager
    {
        Display DefaultDisplay { get; }
    }

    public class Display : Java.Lang.Object
    {
        public int Height => 1280;      // a 720 x 1280 display
    }
}

namespace Android.Views.Animations
{
    public enum Dimension { Absolute = 0, RelativeToSelf = 1, RelativeToParent = 2 }

    public interface IInterpolator { }

    public class AccelerateInterpolator : Java.Lang.Object, IInterpolator { }

    public class Animation : Java.Lang.Object
    {
        public long Duration { get; set; }
        public IInterpolator Interpolator { get; set; }
    }

    public class TranslateAnimation : Animation
    {
        public TranslateAnimation(Dimension fromXType, float fromXValue, Dimension toXType, float toXValue,
            Dimension fromYType, float fromYValue, Dimension toYType, float toYValue) { }
    }

    public static class AnimationUtils
    {
        public static Animation LoadAnimation(Context context, int id)
        {
            ResTable.CheckAnimation(id);
            // Gives a bare Animation, not one built from the resource's XML as Android does.
            return new Animation();
        }
    }
}

namespace Android.Views.InputMethods
{
    public enum ImeAction { ImeNull = 0, Go = 2, Search = 3, Send = 4, Next = 5, Done = 6 }

    [Flags]
    public enum HideSoftInputFlags { None = 0, ImplicitOnly = 1, NotAlways = 2 }

    public class InputMethodManager : Java.Lang.Object
    {
        public bool HideSoftInputFromWindow(IBinder windowToken, HideSoftInputFlags flags) => true;
    }
}
