// The device's part: points the app's "server" setting at the given address through the app's own
// settings file, starts the app on the stand-in, prints the screen as text and does what a user's
// finger would. Every call runs on the caller's thread, which is the app's UI thread, and returns
// once the app is idle.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text;
using Android.App;
using Android.Content.Res;
using Android.Graphics.Drawables;
using Android.Runtime;
using Android.Support.V4.View;
using Android.Views;
using Android.Views.InputMethods;
using Android.Widget;

namespace Device
{
    public sealed class Host
    {
        private int toastMark;   // a toast shows on the screens of the command that showed it, then fades

        public Activity Current => StandIn.Current;
        public string LastToast => StandIn.LastToast;
        public IReadOnlyList<string> SystemIntents => StandIn.SystemIntents;
        public IReadOnlyList<string> Crashes => StandIn.Crashes;

        /// <summary>Sets the server, starts the application class and the launcher activity; returns the screen.</summary>
        public string Start(string server, string lang = null, bool telephony = false)
        {
            // The server goes into the app's own settings file before the app starts, so the app
            // reads it on startup like any stored choice. The other stored values are written back
            // unchanged.
            var settings = new GalreRa.Local.XamarinLocalSettings();
            var values = settings.GetSettings();
            values["server"] = server;
            settings.UpdateSettings(values);
            StandIn.Language = lang;
            StandIn.Telephony = telephony;
            // Set before starting, so that only toasts shown during startup appear on the first
            // screen.
            toastMark = StandIn.ToastCount;
            StandIn.Start(typeof(Jaldara.Resource).Assembly);
            return Screen();
        }

        /// <summary>
        /// Each command returns a closure. The view is looked up inside the target, before any app
        /// code runs, so a wrong id or a wrong view type throws as a command error. Only the
        /// returned action runs as app code.
        /// </summary>
        public string Type(string id, string text) => Do(() => { var v = (TextView)Find(id); return () => v.Text = text; });
        public string Click(string id) => Do(() => { var v = Find(id); return v.PerformClick; });
        public string Item(string id, int position) => Do(() =>
        {
            var v = (AdapterView)Find(id);
            // Positions are checked against the adapter's row count. A list without an adapter
            // counts as 0 rows, so every position is rejected.
            if (position < 0 || position >= (v.Adapter?.Count ?? 0)) throw new ArgumentException(id + " has no row " + position);
            return () => v.PerformItemClick(position);
        });
        public string Search(string id) => Do(() => { var v = (TextView)Find(id); return () => v.PerformEditorAction(ImeAction.Search); });
        public string Select(string id, int position) => Do(() =>
        {
            var v = (Spinner)Find(id);
            if (position < 0 || position >= (v.Adapter?.Count ?? 0)) throw new ArgumentException(id + " has no entry " + position);
            return () => v.SetSelection(position);
        });
        public string Back() => Do(() => StandIn.Back);
        public string Page(int n) => Do(() =>
        {
            var p = Pager();
            if (n < 0 || n >= (p.Adapter?.Count ?? 0)) throw new ArgumentException("the pager has no page " + n);
            return () => p.CurrentItem = n;
        });
        /// <summary>
        /// Runs no action. It only lets pending work finish and prints the screen.
        /// </summary>
        public string Show() => Do(() => () => { });

        public string Menu(string id) => Do(() =>
        {
            var activity = Current ?? throw new InvalidOperationException("the app is closed");
            if (activity.OptionsMenu == null || !activity.OptionsMenu.Shown) throw new InvalidOperationException("the screen has no options menu");
            // The app's menu preparation runs first, so items it hides are excluded from the
            // lookup below.
            StandIn.Run(activity.PrepareOptionsMenu);
            var item = activity.OptionsMenu.Items.FirstOrDefault(i => i.IsVisible && ResTable.NameOf(i.ItemId) == id)
                ?? throw new ArgumentException("no menu item " + id);
            return () => activity.SelectMenuItem(item);
        });

        public string Home() => Do(() =>
        {
            var activity = Current;
            // Home is sent as the platform's home item id, which is the id an activity sees when
            // the action bar's up button is pressed.
            if (activity == null || !activity.ActionBar.HomeAsUp) throw new InvalidOperationException("the action bar shows no home button");
            return () => activity.SelectMenuItem(new SimpleMenuItem(Android.Resource.Id.Home, "home"));
        });

        /// <summary>A vertical fling on the view that listens to touches: "up" moves the finger up.</summary>
        public string Swipe(string direction) => Do(() =>
        {
            if (direction != "up" && direction != "down") throw new ArgumentException("swipe up or swipe down");
            // The first view in walk order with a touch listener gets the swipe. This is the
            // topmost one in the layout tree, not the one under a given point.
            var view = Visible().Select(v => v.view).FirstOrDefault(v => v.TouchListener != null)
                ?? throw new InvalidOperationException("nothing on screen takes a swipe");
            // "up" moves from y=900 through 600 at 50 ms to 300 at 100 ms. "down" runs the same
            // path reversed. x stays at 360.
            float from = direction == "up" ? 900 : 300, to = direction == "up" ? 300 : 900;
            return () =>
            {
                view.TouchListener.OnTouch(view, new MotionEvent(MotionEventActions.Down, 360, from, 0));
                view.TouchListener.OnTouch(view, new MotionEvent(MotionEventActions.Move, 360, (from + to) / 2, 50));
                view.TouchListener.OnTouch(view, new MotionEvent(MotionEventActions.Up, 360, to, 100));
            };
        });

        /// <summary>Picks a date in the open date dialog and presses "set".</summary>
        public string Date(DateTime date) => Do(() =>
        {
            var dialog = Current?.TopDialog as DatePickerDialog ?? throw new InvalidOperationException("no date dialog is open");
            return () => dialog.Set(date);
        });

        /// <summary>One command line: type ID TEXT · click ID · item ID N · search ID · select ID N · menu ID · home · back · swipe up|down · page N · date YYYY-MM-DD · show.</summary>
        public string Execute(string line)
        {
            // At most three parts, so everything after the id stays whole. "type search hello
            // world" gives words[2] = "hello world".
            var words = line.Trim().Split(' ', 3, StringSplitOptions.RemoveEmptyEntries);
            // A missing argument throws an ArgumentException, which the catch below prints as
            // "error: missing argument".
            string Arg(int i) => words.Length > i ? words[i] : throw new ArgumentException("missing argument");
            try
            {
                switch (words[0])
                {
                    // "type ID" without text clears the field.
                    case "type": return Type(Arg(1), words.Length > 2 ? words[2] : "");
                    case "click": return Click(Arg(1));
                    case "item": return Item(Arg(1), int.Parse(Arg(2)));
                    case "search": return Search(Arg(1));
                    case "select": return Select(Arg(1), int.Parse(Arg(2)));
                    case "menu": return Menu(Arg(1));
                    case "home": return Home();
                    case "back": return Back();
                    case "swipe": return Swipe(Arg(1));
                    case "page": return Page(int.Parse(Arg(1)));
                    case "date": return Date(DateTime.ParseExact(Arg(1), "yyyy-MM-dd", CultureInfo.InvariantCulture));
                    case "show": return Show();
                    default: return "error: unknown command " + words[0];
                }
            }
            catch (Exception e) when (e is ArgumentException || e is InvalidOperationException || e is FormatException || e is InvalidCastException)
            {
                return "error: " + e.Message;
            }
        }

        /// <summary>Finds the target on the idle screen (a wrong id throws), then runs the user's action as app code (a crash is recorded).</summary>
        private string Do(Func<Action> target)
        {
            // The toast mark moves first, so the printed screen shows only toasts from this
            // command. Idling before target() lets the lookup see a settled screen. Idling after
            // the action lets its posted work and screen changes finish before printing.
            toastMark = StandIn.ToastCount;
            StandIn.Enter();
            StandIn.RunUntilIdle();
            var action = target();
            StandIn.Run(action);
            StandIn.RunUntilIdle();
            return Screen();
        }

        // ---- the screen ----

        /// <summary>A visible view by id name (or by its anonymous name, e.g. gridview2); a dialog's views only while it is open.</summary>
        public View Find(string name)
        {
            // Several visible views can share a name, for example the same id on the activity and
            // in a dialog.
            var found = Visible().Where(v => v.name == name).Select(v => v.view).ToList();
            if (found.Count == 0) throw new ArgumentException("no visible view " + name);
            var dialog = Current?.TopDialog;
            var inDialog = dialog?.ContentView == null ? null : found.FirstOrDefault(v => Within(v, dialog.ContentView));
            // While a dialog is open, a view is reachable only inside the dialog's content view. A
            // match that lives only behind the dialog is refused.
            if (dialog != null && inDialog == null) throw new InvalidOperationException("a dialog is open; " + name + " is behind it");
            return inDialog ?? found[0];
        }

        private static bool Within(View v, View root)
        {
            // Walks up the parent chain. A view counts as inside its own root.
            for (; v != null; v = v.ParentGroup) if (v == root) return true;
            return false;
        }

        private ViewPager Pager() => (ViewPager)Visible().Select(v => v.view).FirstOrDefault(v => v is ViewPager)
            ?? throw new InvalidOperationException("no pager on screen");

        /// <summary>The visible views, activity first then the open dialogs, each with its name and depth.</summary>
        private List<(View view, string name, int depth)> Visible()
        {
            // Unnamed views are numbered per lower-cased type name in walk order. The second
            // unnamed GridView is "gridview2", so changing a layout can renumber the views after
            // it.
            var list = new List<(View view, string name, int depth)>();
            var counts = new Dictionary<string, int>();
            void Walk(View v, int depth)
            {
                // An invisible view hides its whole subtree.
                if (v == null || v.Visibility != ViewStates.Visible) return;
                string name = v.Id != 0 ? ResTable.NameOf(v.Id) : null;
                if (name == null)
                {
                    var kind = v.GetType().Name.ToLowerInvariant();
                    counts[kind] = counts.TryGetValue(kind, out var n) ? n + 1 : 1;
                    name = kind + counts[kind];
                }
                list.Add((v, name, depth));
                // A pager adds its current page to its children. Adapter views are not walked,
                // because their rows are printed by Rows instead.
                var children = v is ViewPager p ? p.Children.Append(p.CurrentPage)
                    : v is ViewGroup g && !(v is AdapterView) ? g.Children : Enumerable.Empty<View>();
                foreach (var c in children) Walk(c, depth + 1);
            }
            var activity = Current;
            if (activity != null) foreach (var root in activity.Roots()) Walk(root, 0);
            return list;
        }

        public string Screen()
        {
            var s = new StringBuilder();
            var activity = Current;
            if (activity == null) s.AppendLine("no activity: the app is closed");
            else
            {
                s.AppendLine("activity: " + activity.GetType().Name);
                // A title resource that cannot be found prints its message instead of stopping the
                // screen dump.
                try { s.AppendLine("title: " + activity.ActionBar.Title + (activity.ActionBar.HomeAsUp ? "  [home]" : "")); }
                catch (Resources.NotFoundException e) { s.AppendLine("title: (" + e.Message + ")"); }
                var menu = activity.OptionsMenu;
                if (menu != null && menu.Shown && menu.Items.Any(i => i.IsVisible))
                    s.AppendLine("menu: " + string.Join(" | ", menu.Items.Where(i => i.IsVisible).Select(i => ResTable.NameOf(i.ItemId) + " \"" + i.Title + "\"")));
                var dialog = activity.TopDialog;
                foreach (var (view, name, depth) in Visible())
                {
                    // Marks where the top dialog's views begin in the list.
                    if (dialog?.ContentView == view) s.AppendLine("dialog:");
                    Describe(s, view, name);
                }
                if (dialog is DatePickerDialog date) s.AppendLine("dialog: date " + date.Date.ToString("yyyy-MM-dd"));
            }
            // A toast is printed only if one was shown since the mark was last moved.
            if (StandIn.ToastCount > toastMark) s.AppendLine("toast: " + LastToast);
            foreach (var intent in SystemIntents) s.AppendLine("system: " + intent);
            foreach (var crash in Crashes) s.AppendLine("crash: " + crash);
            return s.ToString();
        }

        private void Describe(StringBuilder s, View view, string name)
        {
            // Case order matters. CheckBox, EditText and Button derive from TextView, and Spinner
            // derives from AdapterView, so the more specific type must come first.
            bool named = view.Id != 0;
            switch (view)
            {
                case CheckBox c: s.AppendLine($"  {name} [{(c.Checked ? "x" : " ")}] \"{c.Text}\""); break;
                case EditText e: s.AppendLine($"  {name} [edit] \"{e.Text}\"" + (string.IsNullOrEmpty(e.Hint) ? "" : $" hint \"{e.Hint}\"")); break;
                case Button b: s.AppendLine($"  {name} [button] \"{b.Text}\""); break;
                // An unnamed TextView is printed only when it has text. Unnamed images and other
                // unnamed views are left out entirely.
                case TextView t: if (named || t.Text.Length > 0) s.AppendLine($"  {name}: \"{t.Text}\""); break;
                case ViewPager p:
                    var titles = Enumerable.Range(0, p.Adapter?.Count ?? 0).Select(i => i + " \"" + p.Adapter.GetPageTitleFormatted(i) + "\"" + (i == p.CurrentItem ? " (current)" : ""));
                    s.AppendLine($"  {name} [pages]: " + string.Join(" | ", titles));
                    break;
                case Spinner sp:
                    s.AppendLine($"  {name} [spinner] selected {sp.SelectedItemPosition}");
                    Rows(s, sp);
                    break;
                case AdapterView list:
                    s.AppendLine($"  {name} [{(list is GridView ? "grid" : "list")}] {list.Adapter?.Count ?? 0} rows");
                    Rows(s, list);
                    break;
                case ProgressBar _: s.AppendLine($"  {name} [progress]"); break;
                case ImageView i: if (named) s.AppendLine($"  {name} [image {Image(i)}]"); break;
                default: if (named) s.AppendLine($"  {name} [{view.GetType().Name}]"); break;
            }
        }

        private void Rows(StringBuilder s, AdapterView list)
        {
            List<View> rows;
            // A failure while drawing rows is rethrown inside StandIn.Run, so it is recorded as an
            // app crash. The dump then goes on with a placeholder line.
            try { rows = list.DrawRows(); }
            catch (Exception e) { StandIn.Run(() => throw e); s.AppendLine("    (drawing the rows failed)"); return; }
            for (int i = 0; i < rows.Count; i++) s.AppendLine($"    {i}: {Row(rows[i])}");
        }

        /// <summary>A row as drawn: its visible texts, its images (● a dot, ▮ a bar, each with its colour; + the plus icon) and its background colour.</summary>
        private string Row(View row)
        {
            var texts = new List<string>();
            var images = new List<string>();
            string background = null;
            void Walk(View v)
            {
                if (v == null || v.Visibility != ViewStates.Visible) return;
                // The first ColorDrawable found going down from the row becomes the background.
                // Outer views win over inner ones.
                if (background == null && v.Background is ColorDrawable c) background = c.Color.Name;
                if (v is TextView t && t.Text.Length > 0)
                    texts.Add(t.Text + (t.TextColor.HasValue && t.TextColor.Value.Name != "Black" ? " (" + t.TextColor.Value.Name + ")" : ""));
                if (v is ImageView image && Image(image) != null) images.Add(Image(image));
                else if (v.GetType() == typeof(View) && v.Background is GradientDrawable bar) images.Add("▮" + bar.Color?.Name);
                if (v is ViewGroup g && !(v is AdapterView)) foreach (var child in g.Children) Walk(child);
            }
            Walk(row);
            var line = string.Join(" | ", texts);
            if (images.Count > 0) line += "  " + string.Join(" ", images);
            if (background != null) line += "  bg=" + background;
            return line;
        }

        private static string Image(ImageView view)
        {
            // An ImageView without an image but with a gradient background is a coloured dot, for
            // example "●Red".
            if (view.Image == null && view.Background is GradientDrawable dot) return "●" + dot.Color?.Name;
            var d = view.Image ?? view.Background;
            // Any other drawable is shown by its name. ic_action_new becomes "+".
            if (d?.Name == "ic_action_new") return "+";
            return d?.Name;
        }
    }
}
