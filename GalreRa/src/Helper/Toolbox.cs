/*
 * Formats how long ago a scan happened as localized text. The output moves from seconds to minutes
 * to a clock time as the gap grows, and adds the day and month once the scan is on another day.
 */
using System;

namespace GalreRa.Helper
{
	public class Toolbox
	{
		public static string GetHumanReadableScanTime(DateTime scannedTimestamp)
		{
			DateTime now = DateTime.Now;
			TimeSpan span = now.Subtract(scannedTimestamp);
            // Both counts are truncated, so 59.9 seconds reads as 59 seconds and 119 seconds reads
            // as 1 minute.
            long secondsDifference = (long)span.TotalSeconds;
			long minutesDifference = (long)span.TotalMinutes;

            if (secondsDifference < 60)
            {
                return secondsDifference + " " + l12n.Strings.Get("seconds") + " " + l12n.Strings.Get("ago");
            }
            else if (minutesDifference < 60)
            {
                return minutesDifference + (minutesDifference == 1 ? " " + l12n.Strings.Get("minute") : " " + l12n.Strings.Get("minutes")) + " " + l12n.Strings.Get("ago");
            }

            // Pads the minutes to two digits, giving 9:05 rather than 9:5. The hour is not padded.
            string scannedMinute = scannedTimestamp.Minute < 10 ? "0" + scannedTimestamp.Minute : scannedTimestamp.Minute.ToString(System.Globalization.CultureInfo.InvariantCulture);

            if (IsSameDay(now, scannedTimestamp))
            {
                return l12n.Strings.Get("at") + " " + scannedTimestamp.Hour + ":" + scannedMinute;
            }
            // Older scans show the day and month without the year. A scan on 3 July at 14:07 gives
            // the "on" text, "3.7.", then the "at" text and "14:07".
            return l12n.Strings.Get("on") + " " + scannedTimestamp.Day + "." + scannedTimestamp.Month + ". "
            + l12n.Strings.Get("at") + " " + scannedTimestamp.Hour + ":" + scannedMinute;
		}

        /// <summary>
        /// Determines whether the two dates specified are on the same day.
        /// </summary>
        private static bool IsSameDay(DateTime now, DateTime scannedTimestamp)
        {
            return now.Year == scannedTimestamp.Year && now.Month == scannedTimestamp.Month
                && now.DayOfYear == scannedTimestamp.DayOfYear;
        }
	}
}
