// Stand-in for the device (Android / Xamarin bindings): the few java.lang / java.util types the app uses.
namespace Java.Lang
{
    /// <summary>
    /// Object has no Handle or Java peer here, unlike Xamarin's Java.Lang.Object.
    /// </summary>
    public class Object
    {
        public static implicit operator Object(string value) => value == null ? null : new String(value);
        public static explicit operator string(Object value) => value?.ToString();
    }

    public interface ICharSequence { }

    public sealed class String : Object, ICharSequence
    {
        private readonly string value;
        public String(string value) { this.value = value ?? ""; }
        public override string ToString() => value;
    }

    public class Exception : System.Exception
    {
        public Exception() { }
        public Exception(string message) : base(message) { }
    }

    public static class Math
    {
        // java.lang.Math.round(float): floor(a + 0.5) as int
        public static int Round(float a) => (int)System.Math.Floor(a + 0.5f);
    }
}

namespace Java.Util
{
    public class Locale : Java.Lang.Object
    {
        internal Locale(string language) { Language = language; }
        public string Language { get; }
    }
}
