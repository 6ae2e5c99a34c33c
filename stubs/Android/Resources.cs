// Stand-in for the device (Android / Xamarin bindings): resources. Ids come from the app's own
// Resource class by name; files are read from the app's output folder (Resources/**, Assets/**,
// Properties/AndroidManifest.xml), as the phone reads them from the package.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Text.RegularExpressions;
using System.Xml.Linq;
using Android.Graphics;
using Android.Graphics.Drawables;
using Android.Runtime;

namespace Android
{
    /// <summary>The framework resources the code names (android.R).</summary>
    public sealed class Resource
    {
        public sealed class Id
        {
            public const int Home = 16908332;
            public const int Text1 = 16908308;
            public const int Text2 = 16908309;
        }
        public sealed class Layout
        {
            public const int SimpleListItem1 = 17367043;
        }
        public sealed class Animation
        {
            public const int FadeIn = 17432576;
            public const int FadeOut = 17432577;
        }
    }
}

namespace Android.Content.Res
{
    public class Resources : Java.Lang.Object
    {
        internal Resources() { }

        public Configuration Configuration => new Configuration();
        public Android.Util.DisplayMetrics DisplayMetrics { get; } = new Android.Util.DisplayMetrics();

        public Drawable GetDrawable(int id) => ResTable.Drawable(id);
        public string[] GetStringArray(int id) => ResTable.StringArray(id);

        public class NotFoundException : Java.Lang.Exception
        {
            public NotFoundException(string message) : base(message) { }
        }
    }

    public class Configuration : Java.Lang.Object
    {
        public Java.Util.Locale Locale => new Java.Util.Locale(ResTable.Language);
    }

    public class AssetManager : Java.Lang.Object
    {
        internal AssetManager() { }

        /// <summary>
        /// A missing asset throws System.IO.FileNotFoundException here, where Xamarin on a device
        /// raises Java.IO.FileNotFoundException.
        /// </summary>
        public Stream Open(string fileName)
        {
            var path = System.IO.Path.Combine(StandIn.ResourceRoot, "Assets", fileName);
            if (!File.Exists(path)) throw new FileNotFoundException(fileName);
            return File.OpenRead(path);
        }
    }

    /// <summary>The resource table: id to (kind, name), the values files and the XML files.</summary>
    internal static class ResTable
    {
        private static readonly object gate = new object();
        private static Dictionary<int, (string kind, string name)> byId;
        private static Dictionary<string, int> byName;
        private static Dictionary<string, string> strings, colors, valueDrawables;
        private static Dictionary<string, string[]> arrays;
        private static HashSet<string> styles;
        private static readonly Dictionary<string, XElement> xml = new Dictionary<string, XElement>();
        private static readonly Dictionary<string, string> files = new Dictionary<string, string>();
        private static readonly Dictionary<string, GradientDrawable.State> shapes = new Dictionary<string, GradientDrawable.State>();
        private static string loadedLanguage;
        private static int nextId = 0x7f7f0000;
        internal static readonly XNamespace A = "http://schemas.android.com/apk/res/android";

        private static readonly (int id, string kind, string name)[] framework =
        {
            (Android.Resource.Id.Home, "id", "home"), (Android.Resource.Id.Text1, "id", "text1"),
            (Android.Resource.Id.Text2, "id", "text2"), (Android.Resource.Layout.SimpleListItem1, "layout", "simple_list_item_1"),
            (Android.Resource.Animation.FadeIn, "anim", "fade_in"), (Android.Resource.Animation.FadeOut, "anim", "fade_out"),
        };

        internal static string Language => StandIn.Language ?? CultureInfo.CurrentUICulture.TwoLetterISOLanguageName;
        internal static bool IsFramework(int id) => framework.Any(f => f.id == id);

        internal static void Reset() { lock (gate) { byId = null; xml.Clear(); files.Clear(); shapes.Clear(); } }

        private static void Ensure()
        {
            lock (gate)
            {
                if (byId != null && loadedLanguage == Language) return;
                loadedLanguage = Language;
                byId = new Dictionary<int, (string, string)>();
                byName = new Dictionary<string, int>();
                foreach (var f in framework) { byId[f.id] = (f.kind, f.name); byName["android:" + f.kind + "/" + f.name] = f.id; }
                var app = ResourceIdManager.AppResourceType;
                if (app != null)
                    foreach (var nested in app.GetNestedTypes())
                    {
                        var kind = nested.Name == "Animation" ? "anim" : nested.Name.ToLowerInvariant();
                        foreach (var field in nested.GetFields(BindingFlags.Public | BindingFlags.Static).Where(f => f.FieldType == typeof(int)))
                        {
                            int id = (int)field.GetValue(null);
                            byId[id] = (kind, field.Name);
                            byName[kind + "/" + field.Name] = id;
                        }
                    }
                LoadValues();
            }
        }

        private static void LoadValues()
        {
            strings = new Dictionary<string, string>(); colors = new Dictionary<string, string>();
            valueDrawables = new Dictionary<string, string>(); arrays = new Dictionary<string, string[]>();
            styles = new HashSet<string>();
            // Only the plain values folder and the one for the current language are read, so other
            // qualifiers (version, region, screen) are never used, unlike Android, which picks the
            // best match for the device.
            foreach (var folder in new[] { "values", "values-" + Language })
            {
                var dir = System.IO.Path.Combine(StandIn.ResourceRoot, "Resources", folder);
                if (!Directory.Exists(dir)) continue;
                foreach (var file in Directory.GetFiles(dir, "*.xml")
                    .OrderBy(f => System.IO.Path.GetFileName(f).StartsWith("library.") ? 0 : 1).ThenBy(f => f, StringComparer.Ordinal))
                    foreach (var e in XDocument.Load(file).Root.Elements())
                    {
                        var name = (string)e.Attribute("name");
                        if (name == null) continue;
                        switch (e.Name.LocalName)
                        {
                            case "string": strings[name] = e.Value; break;
                            case "color": colors[name] = e.Value.Trim(); break;
                            case "drawable": valueDrawables[name] = e.Value.Trim(); break;
                            case "style": styles.Add(name.Replace('.', '_')); break;
                            case "string-array": case "array":
                                arrays[name] = e.Elements("item").Select(i => i.Value).ToArray(); break;
                        }
                    }
            }
        }

        private static Resources.NotFoundException NotFound(int id, string what = null) =>
            new Resources.NotFoundException("Resource ID #0x" + id.ToString("x") + (what == null ? "" : " (" + what + ")"));

        internal static (string kind, string name) Entry(int id)
        {
            Ensure();
            lock (gate) if (byId.TryGetValue(id, out var e)) return e;
            throw NotFound(id);
        }

        /// <summary>The name of an id (for the host), or null.</summary>
        internal static string NameOf(int id)
        {
            Ensure();
            lock (gate) return byId.TryGetValue(id, out var e) ? e.name : null;
        }

        /// <summary>The id of "@+id/x", "@id/x" or "@android:id/x"; a name the designer lacks gets a new id.</summary>
        internal static int IdFor(string reference)
        {
            Ensure();
            bool android = reference.StartsWith("@android:");
            var name = reference.Substring(reference.IndexOf('/') + 1);
            var key = (android ? "android:" : "") + "id/" + name;
            lock (gate)
            {
                if (byName.TryGetValue(key, out var id)) return id;
                id = nextId++;
                byName[key] = id; byId[id] = ("id", name);
                return id;
            }
        }

        /// <summary>The file of a resource under Resources/FOLDER*/ (any qualifier), by name, any case.</summary>
        internal static string FileOf(string folder, string name, params string[] extensions)
        {
            var key = folder + "/" + name + string.Concat(extensions);
            lock (gate) if (files.TryGetValue(key, out var known)) return known;
            var path = FindFile(folder, name, extensions);
            lock (gate) files[key] = path;
            return path;
        }

        private static string FindFile(string folder, string name, string[] extensions)
        {
            var root = System.IO.Path.Combine(StandIn.ResourceRoot, "Resources");
            if (!Directory.Exists(root)) return null;
            var names = new List<string> { name };
            if (Regex.IsMatch(name, "^_[0-9]")) names.Add(name.Substring(1));
            // Any qualified folder matches, shortest name first, so "drawable" wins over
            // "drawable-hdpi" and the device's density or version plays no part, unlike Android's
            // best-match choice.
            var dirs = Directory.GetDirectories(root).Where(d =>
            {
                var n = System.IO.Path.GetFileName(d);
                return n == folder || n.StartsWith(folder + "-");
            }).OrderBy(d => d.Length);
            foreach (var dir in dirs)
                foreach (var file in Directory.GetFiles(dir))
                {
                    var fileName = System.IO.Path.GetFileName(file);
                    foreach (var ext in extensions)
                        if (names.Any(n => string.Equals(fileName, n + ext, StringComparison.OrdinalIgnoreCase))) return file;
                }
            return null;
        }

        internal static XElement Xml(string path)
        {
            lock (gate)
            {
                if (!xml.TryGetValue(path, out var root)) xml[path] = root = XDocument.Load(path).Root;
                return root;
            }
        }

        /// <summary>The XML of a layout, menu or animation id; throws when it has no file.</summary>
        internal static XElement XmlOf(int id, string kind)
        {
            var e = Entry(id);
            if (e.kind != kind) throw NotFound(id, "not a " + kind);
            var file = FileOf(kind, e.name, ".xml") ?? throw NotFound(id, kind + "/" + e.name + ".xml is missing");
            return Xml(file);
        }

        internal static void CheckAnimation(int id)
        {
            if (!IsFramework(id)) XmlOf(id, "anim");
        }

        internal static void CheckStyle(int id)
        {
            var e = Entry(id);
            lock (gate) if (e.kind == "style" && styles.Contains(e.name.Replace('.', '_'))) return;
            throw NotFound(id, "style " + e.name + " is missing");
        }

        // ---- values ----
        internal static string Text(string raw)
        {
            if (raw == null) return null;
            if (raw.StartsWith("@string/"))
            {
                Ensure();
                var name = raw.Substring(8);
                lock (gate) if (strings.TryGetValue(name, out var s)) return Unescape(s);
                throw new Resources.NotFoundException("String resource " + raw + " is missing");
            }
            // The framework string's name itself is returned, for example "@android:string/ok"
            // gives "ok", not the framework's translated text as on Android.
            if (raw.StartsWith("@android:string/")) return raw.Substring(16);
            return Unescape(raw);
        }

        private static string Unescape(string s)
        {
            s = s.Trim();
            if (s.Length >= 2 && s[0] == '"' && s[s.Length - 1] == '"') s = s.Substring(1, s.Length - 2);
            else s = Regex.Replace(s, @"\s+", " ");
            var b = new StringBuilder();
            for (int i = 0; i < s.Length; i++)
            {
                if (s[i] != '\\' || i + 1 == s.Length) { b.Append(s[i]); continue; }
                char c = s[++i];
                b.Append(c == 'n' ? '\n' : c == 't' ? '\t' : c);
            }
            return b.ToString();
        }

        internal static string[] StringArray(int id)
        {
            var e = Entry(id);
            lock (gate)
                if (e.kind == "array" && arrays.TryGetValue(e.name, out var items)) return items.Select(Text).ToArray();
            throw NotFound(id, "array " + e.name + " is missing");
        }

        internal static Color ColorValue(string raw)
        {
            raw = raw.Trim();
            if (raw.StartsWith("@color/") || raw.StartsWith("@drawable/"))
            {
                Ensure();
                var name = raw.Substring(raw.IndexOf('/') + 1);
                lock (gate)
                {
                    if (colors.TryGetValue(name, out var v) || valueDrawables.TryGetValue(name, out v)) return ColorValue(v);
                }
                throw new Resources.NotFoundException("Color resource " + raw + " is missing");
            }
            if (raw == "@android:color/white") return Color.White;
            if (raw == "@android:color/black") return Color.Black;
            // Framework colours other than white and black give 0 (fully transparent) in this
            // stub, unlike Android, which has a real value for each.
            if (raw.StartsWith("@android:color/")) return new Color(0);
            var hex = raw.TrimStart('#');
            if (hex.Length == 3 || hex.Length == 4) hex = string.Concat(hex.Select(ch => new string(ch, 2)));
            if (hex.Length == 6) hex = "FF" + hex;
            return new Color((int)uint.Parse(hex, NumberStyles.HexNumber));
        }

        // ---- drawables ----
        internal static Drawable Drawable(int id)
        {
            var e = Entry(id);
            Drawable d = null;
            if (e.kind == "color")
            {
                lock (gate) if (colors.ContainsKey(e.name)) d = new ColorDrawable(ColorValue("@color/" + e.name));
                var file = d == null ? FileOf("color", e.name, ".xml") : null;
                if (file != null) d = new Drawable();
            }
            else if (e.kind == "drawable")
            {
                lock (gate) if (valueDrawables.ContainsKey(e.name)) d = new ColorDrawable(ColorValue("@drawable/" + e.name));
                if (d == null) d = DrawableFile(e.name);
            }
            if (d == null) throw NotFound(id, e.kind + "/" + e.name + " is missing");
            d.Name = e.name;
            return d;
        }

        /// <summary>A drawable named in XML ("@drawable/x", "@color/x", "#rgb"); null for framework references.</summary>
        internal static Drawable DrawableRef(string raw)
        {
            if (raw == null || raw.StartsWith("@android:") || raw.StartsWith("?")) return null;
            if (raw.StartsWith("#")) return new ColorDrawable(ColorValue(raw));
            Ensure();
            var kind = raw.StartsWith("@color/") ? "color" : "drawable";
            var name = raw.Substring(raw.IndexOf('/') + 1);
            int id;
            lock (gate) if (!byName.TryGetValue(kind + "/" + name, out id)) id = 0;
            if (id != 0) return Drawable(id);
            Drawable d = kind == "color" ? new ColorDrawable(ColorValue(raw)) : DrawableFile(name)
                ?? throw new Resources.NotFoundException("Drawable " + raw + " is missing");
            d.Name = name;
            return d;
        }

        private static Drawable DrawableFile(string name)
        {
            var file = FileOf("drawable", name, ".xml", ".png", ".9.png", ".jpg", ".gif");
            if (file == null) return null;
            // Image files give a plain Drawable with no bitmap here, where Android gives a
            // BitmapDrawable or, for .9.png, a NinePatchDrawable.
            if (!file.EndsWith(".xml", StringComparison.OrdinalIgnoreCase)) return new Drawable();
            var root = Xml(file);
            // Other XML drawables, such as selector or layer-list, give a plain Drawable with no
            // states or layers, unlike Android, which builds the matching drawable type.
            if (root.Name.LocalName != "shape") return new Drawable();
            // Every drawable loaded from this shape shares one state, as a device's constant state does.
            lock (gate)
            {
                if (shapes.TryGetValue(name, out var state)) return new GradientDrawable(state);
                var shape = new GradientDrawable();
                // Only the solid colour is read; stroke, corners, padding and gradient settings
                // are ignored, which Android would apply.
                var solid = (string)root.Element("solid")?.Attribute(A + "color");
                if (solid != null) shape.SetColor(ColorValue(solid));
                shapes[name] = shape.Shared;
                return shape;
            }
        }

        // ---- the manifest ----
        internal static (string package, string versionName, int versionCode) Manifest()
        {
            var path = System.IO.Path.Combine(StandIn.ResourceRoot, "Properties", "AndroidManifest.xml");
            if (!File.Exists(path)) throw new FileNotFoundException("AndroidManifest.xml is missing", path);
            var root = Xml(path);
            int.TryParse((string)root.Attribute(A + "versionCode"), out var code);
            return ((string)root.Attribute("package"), (string)root.Attribute(A + "versionName"), code);
        }
    }
}
