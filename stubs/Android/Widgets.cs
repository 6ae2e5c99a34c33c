// Stand-in for the device (Android / Xamarin bindings): widgets, adapters, adapter views, toasts
// and the layout inflater that builds the views a layout XML names. Lists, grids and spinners ask
// their adapter for rows only when the screen is drawn or a row is tapped.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using Android.Content;
using Android.Content.Res;
using Android.Graphics;
using Android.Graphics.Drawables;
using Android.Runtime;
using Android.Support.V4.View;
using Android.Text;
using Android.Util;
using Android.Views;
using Android.Views.InputMethods;

namespace Android.Widget
{
    public enum Orientation { Horizontal = 0, Vertical = 1 }
    public enum ToastLength { Short = 0, Long = 1 }

    public class TextView : View
    {
        private string text = "";
        internal Color? TextColor;

        public TextView(Context context) : base(context) { }

        public string Text { get => text; set => text = value ?? ""; }
        public string Hint { get; set; }
        public GravityFlags Gravity { get; set; }
        public TextUtils.TruncateAt Ellipsize { get; set; }

        public event EventHandler<EditorActionEventArgs> EditorAction;

        public void SetText(string text, BufferType type) => Text = text;
        public void SetTextColor(Color color) => TextColor = color;
        /// <summary>
        /// The text size, single-line and max-lines setters ignore their arguments in this stub,
        /// while on Android they change how the text is measured and drawn.
        /// </summary>
        public void SetTextSize(ComplexUnitType unit, float size) { }
        public void SetSingleLine(bool singleLine) { }
        public void SetMaxLines(int maxlines) { }

        /// <summary>The keyboard's action key (search, done, ...).</summary>
        internal void PerformEditorAction(ImeAction action) =>
            EditorAction?.Invoke(this, new EditorActionEventArgs(action));

        public enum BufferType { Normal = 0, Spannable = 1, Editable = 2 }

        public class EditorActionEventArgs : EventArgs
        {
            internal EditorActionEventArgs(ImeAction actionId) { ActionId = actionId; }
            public ImeAction ActionId { get; }
        }
    }

    public class EditText : TextView { public EditText(Context context) : base(context) { } }
    public class Button : TextView { public Button(Context context) : base(context) { } }

    public class CompoundButton : Button
    {
        public CompoundButton(Context context) : base(context) { }
        public bool Checked { get; set; }
        internal override void PerformClick() { Checked = !Checked; base.PerformClick(); }
    }

    public class CheckBox : CompoundButton { public CheckBox(Context context) : base(context) { } }

    public class ImageView : View
    {
        internal Drawable Image;
        public ImageView(Context context) : base(context) { }
        public void SetImageResource(int resId) => Image = ResTable.Drawable(resId);
    }

    public class ProgressBar : View { public ProgressBar(Context context) : base(context) { } }

    public class LinearLayout : ViewGroup
    {
        public LinearLayout(Context context) : base(context) { }
        public Orientation Orientation { get; set; }

        public new class LayoutParams : MarginLayoutParams
        {
            public LayoutParams(int width, int height) : base(width, height) { }
            public GravityFlags Gravity { get; set; }
            public float Weight { get; set; }
        }
    }

    public class RelativeLayout : ViewGroup { public RelativeLayout(Context context) : base(context) { } }
    public class FrameLayout : ViewGroup { public FrameLayout(Context context) : base(context) { } }
    public class TableLayout : LinearLayout { public TableLayout(Context context) : base(context) { } }
    public class TableRow : LinearLayout { public TableRow(Context context) : base(context) { } }
    public class ScrollView : FrameLayout { public ScrollView(Context context) : base(context) { } }
    public class SearchView : LinearLayout { public SearchView(Context context) : base(context) { } }

    public abstract class BaseAdapter : Java.Lang.Object
    {
        public abstract int Count { get; }
        public abstract Java.Lang.Object GetItem(int position);
        public abstract long GetItemId(int position);
        public abstract View GetView(int position, View convertView, ViewGroup parent);
        public virtual int ViewTypeCount => 1;
        public virtual int GetItemViewType(int position) => 0;
        public virtual bool IsEnabled(int position) => true;
        /// <summary>
        /// NotifyDataSetChanged does nothing here, while Android's tells the views using the
        /// adapter to redraw. DrawRows and RowView ask the adapter for rows each time, so nothing
        /// is left to refresh.
        /// </summary>
        public virtual void NotifyDataSetChanged() { }
    }

    public class ArrayAdapter : BaseAdapter
    {
        private readonly Context context;
        private readonly int resource;
        private readonly System.Collections.IList objects;

        public ArrayAdapter(Context context, int textViewResourceId, System.Collections.IList objects)
        {
            this.context = context;
            resource = textViewResourceId;
            this.objects = objects;
        }

        public override int Count => objects.Count;
        public override Java.Lang.Object GetItem(int position) => objects[position] as Java.Lang.Object ?? objects[position]?.ToString();
        public override long GetItemId(int position) => position;

        public override View GetView(int position, View convertView, ViewGroup parent)
        {
            var view = convertView ?? LayoutInflater.From(context).Inflate(resource, parent, false);
            var text = view as TextView ?? view.FindViewById<TextView>(Android.Resource.Id.Text1);
            text.Text = objects[position]?.ToString();
            return view;
        }
    }

    public class ArrayAdapter<T> : ArrayAdapter
    {
        private readonly IList<T> items;

        public ArrayAdapter(Context context, int textViewResourceId, IList<T> objects)
            : base(context, textViewResourceId, objects as System.Collections.IList ?? objects.ToList())
        {
            items = objects;
        }

        public new T GetItem(int position) => items[position];
    }

    public abstract class AdapterView : ViewGroup
    {
        private BaseAdapter adapter;
        private readonly Dictionary<int, (int type, View view)> rows = new Dictionary<int, (int, View)>();

        protected AdapterView(Context context) : base(context) { }

        public BaseAdapter Adapter
        {
            get => adapter;
            set { adapter = value; lock (rows) rows.Clear(); AdapterChanged(); }
        }

        public IOnItemClickListener OnItemClickListener { get; set; }
        public event EventHandler<ItemClickEventArgs> ItemClick;
        public event EventHandler<ItemSelectedEventArgs> ItemSelected;

        internal virtual void AdapterChanged() { }
        internal override IEnumerable<View> SearchChildren() => Enumerable.Empty<View>();

        /// <summary>The row at a position, from the adapter; the row drawn there before is passed as convertView.</summary>
        internal View RowView(int position)
        {
            var a = adapter;
            int type = a.GetItemViewType(position);
            (int type, View view) old;
            lock (rows) rows.TryGetValue(position, out old);
            var view = a.GetView(position, old.view != null && old.type == type ? old.view : null, this);
            lock (rows) rows[position] = (type, view);
            return view;
        }

        /// <summary>Draws every row, as the screen asks the adapter for them.</summary>
        internal List<View> DrawRows()
        {
            var list = new List<View>();
            var a = adapter;
            if (a == null) return list;
            int count = a.Count;
            for (int i = 0; i < count; i++) list.Add(RowView(i));
            return list;
        }

        internal void PerformItemClick(int position)
        {
            var a = adapter ?? throw new InvalidOperationException("the list has no adapter");
            if (position < 0 || position >= a.Count) throw new ArgumentOutOfRangeException(nameof(position), "no row " + position);
            if (!a.IsEnabled(position)) return;
            var view = RowView(position);
            long id = a.GetItemId(position);
            ItemClick?.Invoke(this, new ItemClickEventArgs(position));
            OnItemClickListener?.OnItemClick(this, view, position, id);
        }

        internal void RaiseItemSelected(int position)
        {
            RowView(position);
            ItemSelected?.Invoke(this, new ItemSelectedEventArgs(position));
        }

        public interface IOnItemClickListener
        {
            void OnItemClick(AdapterView parent, View view, int position, long id);
        }

        public class ItemClickEventArgs : EventArgs
        {
            internal ItemClickEventArgs(int position) { Position = position; }
            public int Position { get; }
        }

        public class ItemSelectedEventArgs : ItemClickEventArgs
        {
            internal ItemSelectedEventArgs(int position) : base(position) { }
        }
    }

    public abstract class AbsListView : AdapterView
    {
        protected AbsListView(Context context) : base(context) { }
        /// <summary>
        /// The drawable is looked up and then dropped, while Android's setSelector makes it the
        /// highlight drawn behind the pressed or selected row.
        /// </summary>
        public void SetSelector(int resID) => ResTable.Drawable(resID);
    }

    public class ListView : AbsListView
    {
        public ListView(Context context) : base(context) { }
        public Drawable Divider { get; set; }
        public int DividerHeight { get; set; }
    }

    public class GridView : AbsListView
    {
        internal int NumColumns = 1;
        public GridView(Context context) : base(context) { }
        /// <summary>
        /// Column width and both spacing setters ignore their arguments in this stub, while on
        /// Android they set the grid's cell size and gaps. Only the column count is kept.
        /// </summary>
        public void SetColumnWidth(int columnWidth) { }
        public void SetNumColumns(int numColumns) => NumColumns = numColumns;
        public void SetVerticalSpacing(int verticalSpacing) { }
        public void SetHorizontalSpacing(int horizontalSpacing) { }
    }

    /// <summary>Reports its selection once it is laid out with an adapter, and again after each change.</summary>
    public class Spinner : AdapterView
    {
        private int selected = -1, reported = -1;

        public Spinner(Context context) : base(context) { }

        public int SelectedItemPosition => selected;
        public void SetSelection(int position) => selected = position;

        internal override void AdapterChanged()
        {
            selected = Adapter != null && Adapter.Count > 0 ? 0 : -1;
            reported = -1;
        }

        internal override bool OnLayout()
        {
            var a = Adapter;
            if (a == null || selected < 0 || selected >= a.Count || selected == reported) return false;
            reported = selected;
            RaiseItemSelected(selected);
            return true;
        }
    }

    public class Toast : Java.Lang.Object
    {
        private readonly string text;
        private Toast(string text) { this.text = text; }

        /// <summary>As on a device, a toast can only be made on the UI thread.</summary>
        public static Toast MakeText(Context context, string text, ToastLength duration) => StandIn.IsUiThread ? new Toast(text)
            : throw new Java.Lang.Exception("Can't toast on a thread that has not called Looper.prepare()");
        /// <summary>
        /// Show only stores the text in StandIn.LastToast, and MakeText drops the duration, while
        /// Android puts the toast on screen for a short or long time.
        /// </summary>
        public void Show() => StandIn.LastToast = text;
    }

    /// <summary>Builds the views a layout XML names.</summary>
    internal static class Inflater
    {
        /// <summary>
        /// An ImageButton tag builds a plain ImageView here, while Android builds an ImageButton,
        /// which is a subclass of ImageView.
        /// </summary>
        private static readonly Dictionary<string, Func<Context, View>> kinds = new Dictionary<string, Func<Context, View>>
        {
            ["LinearLayout"] = c => new LinearLayout(c), ["RelativeLayout"] = c => new RelativeLayout(c),
            ["FrameLayout"] = c => new FrameLayout(c), ["TableLayout"] = c => new TableLayout(c),
            ["TableRow"] = c => new TableRow(c), ["ScrollView"] = c => new ScrollView(c), ["View"] = c => new View(c),
            ["TextView"] = c => new TextView(c), ["EditText"] = c => new EditText(c), ["Button"] = c => new Button(c),
            ["CheckBox"] = c => new CheckBox(c), ["ImageView"] = c => new ImageView(c), ["ImageButton"] = c => new ImageView(c),
            ["ProgressBar"] = c => new ProgressBar(c), ["ListView"] = c => new ListView(c), ["GridView"] = c => new GridView(c),
            ["Spinner"] = c => new Spinner(c), ["SearchView"] = c => new SearchView(c),
            ["android.support.v4.view.ViewPager"] = c => new ViewPager(c),
            ["android.support.v4.view.PagerTabStrip"] = c => new PagerTabStrip(c),
        };

        internal static View Inflate(Context context, int resource, ViewGroup root, bool attach)
        {
            View view;
            if (resource == Android.Resource.Layout.SimpleListItem1)
                view = new TextView(context) { Id = Android.Resource.Id.Text1 };
            else
            {
                var xml = ResTable.XmlOf(resource, "layout");
                if (xml.Name.LocalName == "merge")
                {
                    if (root == null || !attach) throw new InvalidOperationException("<merge /> can be used only with a valid ViewGroup root and attachToRoot=true");
                    AddChildren(context, xml, root);
                    return root;
                }
                view = Build(context, xml);
            }
            if (root != null && attach) { root.AddView(view); return root; }
            return view;
        }

        private static View Build(Context context, XElement e)
        {
            var tag = e.Name.LocalName == "view" ? (string)e.Attribute("class") : e.Name.LocalName;
            if (tag == "include")
            {
                var layout = (string)e.Attribute("layout") ?? "";
                var name = layout.Substring(layout.IndexOf('/') + 1);
                var file = ResTable.FileOf("layout", name, ".xml") ?? throw new Resources.NotFoundException("layout " + layout + " is missing");
                var included = Build(context, ResTable.Xml(file));
                Apply(included, e);
                return included;
            }
            // Only the tags in kinds can be built, so any other widget fails here. Android's
            // inflater can create any View class named by its tag.
            if (!kinds.TryGetValue(tag, out var make)) throw new InvalidOperationException("Binary XML file: Error inflating class " + tag);
            var view = make(context);
            Apply(view, e);
            if (view is ViewGroup group) AddChildren(context, e, group);
            return view;
        }

        private static void AddChildren(Context context, XElement e, ViewGroup group)
        {
            foreach (var child in e.Elements())
                if (child.Name.LocalName != "requestFocus") group.AddView(Build(context, child));
        }

        private static void Apply(View view, XElement e)
        {
            foreach (var a in e.Attributes().Where(a => a.Name.Namespace == ResTable.A))
            {
                var value = a.Value;
                // Only the android attributes listed below are applied in this stub. Others, such
                // as orientation, layout_width or textSize, are ignored, while Android's inflater
                // applies them to the view.
                switch (a.Name.LocalName)
                {
                    case "id": view.Id = ResTable.IdFor(value); break;
                    case "text": if (view is TextView t) t.Text = ResTable.Text(value); break;
                    case "hint": if (view is TextView h) h.Hint = ResTable.Text(value); break;
                    case "checked": if (view is CompoundButton c) c.Checked = value == "true"; break;
                    case "background": view.Background = ResTable.DrawableRef(value); break;
                    case "src": if (view is ImageView i) i.Image = ResTable.DrawableRef(value); break;
                    case "visibility":
                        view.Visibility = value == "gone" ? ViewStates.Gone : value == "invisible" ? ViewStates.Invisible : ViewStates.Visible;
                        break;
                }
            }
        }
    }
}
