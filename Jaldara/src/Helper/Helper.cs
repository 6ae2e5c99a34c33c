/*
 * Holds small static helpers: an API-level check, and loading of a translation asset chosen by the
 * device language.
 */
using System;
using System.IO;
using Android.Content;
using Android.OS;
using Java.Util;

namespace Jaldara.Helper
{
    public class Helper
    {
        public Helper()
        {
        }

        public static Boolean HigherHoneycomb()
        {
            return Build.VERSION.SdkInt >= BuildVersionCodes.Honeycomb;
        }

        /// <summary>
        /// Reads the whole asset as text. Only the language code "en" selects English.txt; every
        /// other language falls back to German.txt.
        /// </summary>
        public static string GetTranslationDataAsJsonString(Context context)
        {
            string jsonString;
            var filename = "German.txt";

            switch (context.Resources.Configuration.Locale.Language)
            {
                case "en":
                    filename = "English.txt";
                    break;
            }

            using (StreamReader streamReader = new StreamReader(context.Assets.Open(filename)))
            {
                jsonString = streamReader.ReadToEnd();
            }
            return jsonString;
        }
    }
}
