/*
 * Keeps one process-wide string map of settings, seeded from defaults and overlaid with values
 * from an ILocalSettings store when one is given. Load must run before any getter, setter or Save,
 * because every other member reads the static map it sets. Typed getters parse the stored strings
 * and fall back to a default only when the key is absent. Put overloads write strings back, and
 * nothing reaches the store until Save is called.
 */
using System;
using System.Collections.Generic;
using System.Globalization;

namespace GalreRa.Local
{
    public class UserSettings
    {
        private static Dictionary<string, string> sSettings;
        private static ILocalSettings sLocalStorage;

        /// <summary>
        /// With a null storage the defaults dictionary itself becomes the live map, so later Put
        /// calls write into the object the caller passed.
        /// </summary>
        public static void Load(ILocalSettings settingsStorage, Dictionary<string, string> defaultSettings)
        {
            sLocalStorage = settingsStorage;
            sSettings = defaultSettings;

            if (settingsStorage != null)
            {
                var storedSettings = settingsStorage.GetSettings();
                sSettings = MergeSettings(sSettings, storedSettings);
            }
        }

        /// <summary>
        /// Stored values win: each default is added only for keys the stored map lacks, and the
        /// stored dictionary is modified in place and returned.
        /// </summary>
        private static Dictionary<string, string> MergeSettings(Dictionary<string, string> first, Dictionary<string, string> second)
        {
            foreach (var pair in first)
            {
                if (!second.ContainsKey(pair.Key))
                {
                    second[pair.Key] = pair.Value;
                }
            }
            return second;
        }

        /// <summary>
        /// Hands the whole map to the store in one call; without a store set by Load this does
        /// nothing.
        /// </summary>
        public static void Save()
        {
            if (sLocalStorage != null)
                sLocalStorage.UpdateSettings(sSettings);
        }

        public static bool Contains(string settingName)
        {
            return sSettings.ContainsKey(settingName);
        }

        /*
         * GETTERS
         */

        public static string GetString(string settingName)
        {
            // Throws KeyNotFoundException for an absent key; the two-argument overload returns a
            // fallback instead.
            return sSettings[settingName];
        }

        public static string GetString(string settingName, string defaultValue)
        {
            return sSettings.ContainsKey(settingName) ? sSettings[settingName] : defaultValue;
        }

        public static bool GetBoolean(string settingName, bool defaultValue = false)
        {
            // Boolean.Parse accepts "True" as written by Put(bool), but throws FormatException on
            // text such as "1".
            return (sSettings.ContainsKey(settingName)) ? Boolean.Parse(sSettings[settingName]) : defaultValue;
        }

        public static int GetInt(string settingName, int defaultValue = 0)
        {
            return sSettings.ContainsKey(settingName) ? Int32.Parse(sSettings[settingName]) : defaultValue;
        }

        /*
         * SETTERS
         */

        public static void Put(string settingName, bool value)
        {
            sSettings[settingName] = value.ToString();
        }

        public static void Put(string settingName, string value)
        {
            sSettings[settingName] = value;
        }

        public static void Put(string settingName, int value)
        {
            sSettings[settingName] = value.ToString(CultureInfo.InvariantCulture);
        }

        public static void Remove(string settingName)
        {
            if (Contains(settingName))
            {
                sSettings.Remove(settingName);
            }
        }
    }
}
