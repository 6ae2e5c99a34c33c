// Stand-in for the device (Android / Xamarin bindings): colours, drawables (kept so the screen can
// show what was set), display metrics and the few text types the code names. Nothing is drawn.
using System;
using System.Linq;
using System.Reflection;

namespace Android.Graphics
{
    public struct Color
    {
        private readonly int argb;

        internal Color(int argb) { this.argb = argb; }
        public Color(int r, int g, int b) { argb = 255 << 24 | (r & 255) << 16 | (g & 255) << 8 | (b & 255); }

        public static implicit operator int(Color color) => color.argb;

        public static Color Black => new Color(0, 0, 0);
        public static Color White => new Color(255, 255, 255);
        public static Color LightGray => new Color(211, 211, 211);
        public static Color Red => new Color(255, 0, 0);
        public static Color NavajoWhite => new Color(255, 222, 173);
        public static Color Salmon => new Color(250, 128, 114);

        /// <summary>The colour's name if it is one of the named colours above, else #RRGGBB.</summary>
        internal string Name
        {
            get
            {
                int value = argb;
                var named = typeof(Color).GetProperties(BindingFlags.Public | BindingFlags.Static)
                    .FirstOrDefault(p => p.PropertyType == typeof(Color) && ((Color)p.GetValue(null)).argb == value);
                return named?.Name ?? "#" + (argb & 0xFFFFFF).ToString("X6");
            }
        }
    }

    public class Typeface : Java.Lang.Object { }
}

namespace Android.Graphics.Drawables
{
    public class Drawable : Java.Lang.Object
    {
        internal string Name;      // the resource it came from, if any

        /// <summary>Gives the drawable its own state, apart from the others loaded from the same resource.</summary>
        public virtual Drawable Mutate() => this;
    }

    public class ColorDrawable : Drawable
    {
        public ColorDrawable(Color color) { Color = color; }
        internal Color Color { get; }
    }

    /// <summary>
    /// A shape drawable; keeps the colour set on it. As on a device, the drawables loaded from one
    /// resource share that state until Mutate gives one its own.
    /// </summary>
    public class GradientDrawable : Drawable
    {
        internal sealed class State { internal Color? Color; }

        private State state;
        private bool mutated;
        internal State Shared => state;

        public GradientDrawable() : this(new State()) { }
        internal GradientDrawable(State state) { this.state = state; }

        internal Color? Color => state.Color;
        public void SetColor(int argb) => state.Color = new Color(argb);

        public override Drawable Mutate()
        {
            if (!mutated) { state = new State { Color = state.Color }; mutated = true; }
            return this;
        }
    }
}

namespace Android.Util
{
    public enum ComplexUnitType { Px = 0, Dip = 1, Sp = 2 }

    /// <summary>A 720 x 1280 xhdpi display.</summary>
    public class DisplayMetrics : Java.Lang.Object
    {
        public float Density => 2f;
    }
}

namespace Android.Text
{
    public class TextUtils : Java.Lang.Object
    {
        public sealed class TruncateAt : Java.Lang.Object
        {
            private TruncateAt() { }
            public static TruncateAt End { get; } = new TruncateAt();
        }
    }

    public class AfterTextChangedEventArgs : EventArgs { }
}

namespace Android.Text.Style
{
    /// <summary>Present so the namespace the code imports exists; the app uses none of its spans.</summary>
    public abstract class CharacterStyle : Java.Lang.Object { }
}

namespace Android.Webkit
{
    /// <summary>Present so the namespace the code imports exists; the app shows no web view.</summary>
    public class WebView : Android.Views.View
    {
        public WebView(Android.Content.Context context) : base(context) { }
    }
}
