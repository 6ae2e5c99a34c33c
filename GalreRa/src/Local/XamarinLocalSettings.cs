/*
 * Stores settings as "key: value" lines in settings.cfg through XamarinFileAccess. GetSettings
 * starts from defaults and overlays whatever the file holds. UpdateSettings rewrites the whole
 * file from a dictionary in the same line format, so a save followed by a load gives back the
 * saved keys.
 */
using System;
using System.Collections.Generic;
using System.IO.IsolatedStorage;
using System.Linq;
using System.Text;

namespace GalreRa.Local
{
	/// <summary>
	/// This class provides access to local settings in Xamarin style.
	/// E.g. it tries to read from/write to IsolatedStorage.
	/// </summary>
	public class XamarinLocalSettings : ILocalSettings
	{
		public Dictionary<string, string> GetSettings()
		{
			// These defaults remain when the file is missing or lacks a key, because a failed read
			// yields an empty string.
			var loadedSettings = new Dictionary<string, string>() {
				{ "username", string.Empty },
				{ "password", string.Empty },
				{ "savelogin", "true" },
                { "only_print_at_home", "false" }
			};
            var contents = XamarinFileAccess.ReadStringFromFile("settings.cfg").Trim();
            foreach (var line in contents.Split('\n'))
            {
                if (string.IsNullOrEmpty(line))
                {
                    continue;
                }
                // Trimming also removes a trailing carriage return left by splitting only on
                // newline.
                string setting = line.Trim();
                if (setting.StartsWith("#"))
                {
                    continue;
                }
                string[] parts = setting.Split(':');
                // Only the first colon separates key from value, so "password: a:b" yields "a:b".
                // A line with no colon sets its key to an empty value.
                loadedSettings [parts [0].Trim ()] = string.Join (":", parts, 1, parts.Length - 1).Trim ();
            }
			
			return loadedSettings;
		}
		
		public void UpdateSettings(Dictionary<string, string> settings)
		{
			StringBuilder storedSettings = new StringBuilder();
			foreach (string key in settings.Keys)
            {
				storedSettings.Append (key + ": " + settings [key] + "\n");
			}
			
			XamarinFileAccess.WriteStringToFile(storedSettings.ToString(), "settings.cfg");			
		}
	}
}
