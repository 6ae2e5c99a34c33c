// Stand-in for the maker's UI library (rx.ui.library), which is not here: the helper that hands
// an e-mail address, a phone number or a web address to the system's app for it.
using Android.Content;

namespace rx.ui.library.UIElements
{
    public static class IntentManager
    {
        /// <summary>Writes a mail to the address (mailto:, ACTION_SENDTO).</summary>
        public static void Email(Context context, string address) =>
            Start(context, Intent.ActionSendto, "mailto:" + address);

        /// <summary>Calls the number (tel:, ACTION_CALL).</summary>
        public static void Call(Context context, string number) =>
            Start(context, Intent.ActionCall, "tel:" + number);

        /// <summary>Opens the web address (ACTION_VIEW); an address without a scheme gets http://.</summary>
        public static void Website(Context context, string url)
        {
            if (url != null && !url.Contains("://")) url = "http://" + url;
            Start(context, Intent.ActionView, url);
        }

        // Callers pass the application context, so the intent starts a new task.
        private static void Start(Context context, string action, string uri) =>
            context.StartActivity(new Intent(action, Android.Net.Uri.Parse(uri)).AddFlags(ActivityFlags.NewTask));
    }
}
