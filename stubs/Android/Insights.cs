// Stand-in for the device (Android / Xamarin bindings): the analytics service. It records and sends nothing.
using System.Collections.Generic;

namespace Xamarin
{
    public static class Insights
    {
        public static bool IsInitialized { get; private set; }

        public static void Initialize(string apiKey, Android.Content.Context appContext, bool startNewSession = true) => IsInitialized = true;

        public static void Track(string trackIdentifier, IDictionary<string, string> table = null) { }
    }
}
