using System;

namespace MibeNo.Framework
{
	/// <summary>
	/// Class to store a reference to Global second Time (GST)
	/// to which all first responder events will be synchronized.
	/// </summary>
	public class GlobalTime
	{
		/// <summary>
		/// Tags a time string to warn client of time conversions.
		/// </summary>
		public const string HostTimeNote = " (Host Time)";

		/// <summary>
		/// Tags a time string to warn client of time conversions
		/// </summary>
		public const string UTCNote = " (UTC)";

        /// <summary>
        /// FromFileTime(0) is 1 Jan 1601 converted to local time, so the floor shifts with the
        /// machine's time zone.
        /// </summary>
        private static readonly DateTime min = DateTime.FromFileTime(0);

        /// <summary>
        /// An audit's start time as the name of its folder: it holds no '/' or ':', so it makes
        /// one folder name, names the year once, so Parse reads it back with this format, and
        /// sorts in time order.
        /// </summary>
        public static string TimeStampFormat = "yyyy-MM-dd HH-mm-ss-fff";
		public static string TimeDisplayFormat = "MMM d, yyyy h:m:s:fff tt";

        /// <summary>
        /// A FormatTimeSpan format for narrow columns: G, the span as it prints, e.g. "00:00:02"
        /// or "1.02:03:04".
        /// </summary>
        public static string ShortTimeSpanFormat = "G";
		
		/// <summary>
		/// Test a string.  Return true if parseable for any of the given format strings.
		/// Otherwise return false.
		/// </summary>
		/// <param name="value">The string to try and parse.</param>
		/// <param name="formats">The string formats to try using to parse the value variable.</param>
		/// <returns>True or False depending on whether the given string was valid according to the specified formats.</returns>
		public static bool CanParse(string value, params string[] formats)
		{
			try
			{
				// Any exception counts as "not parseable", including a null value or an empty
				// formats array.
				Parse(value,formats);
				return true;
			}
			catch
			{
				return false;
			}
		}

		/// <summary>
		/// Attempts to parse a given string value in any format from a 
		/// paramater array of different time formats
		/// </summary>
		/// <param name="value">The string to try and parse.</param>
		/// <param name="formats">The string formats to try using to parse the value variable.</param>
		/// <returns>A well-formed DateTime object with a time value based on the parsed format.</returns>
		public static DateTime Parse(string value, params string[] formats)
		{
            // A null provider uses the current culture for month and day names; with
            // DateTimeStyles.None the input must match one of the formats exactly.
            return DateTime.ParseExact(value, formats, null, System.Globalization.DateTimeStyles.None);
		}

        public static TimeSpan TruncateToSeconds(TimeSpan ts)
        {
            // Drops milliseconds and sub-millisecond ticks; for example 1:02:03.456 becomes
            // 1:02:03.
            return new TimeSpan(ts.Days,ts.Hours,ts.Minutes,ts.Seconds,0);
        }

		/// <summary>
		/// Use to format TimeSpan objects for display.
		/// </summary>
		/// <param name="ts">TimeSpan object to format.</param>
		/// <param name="format">Format string indicating desired output format.</param>
		/// <returns>Formatted time span string based on the given format.</returns>
		public static string FormatTimeSpan(TimeSpan ts, string format)
		{
			// Tokens are replaced in order G, T, days, hours, minutes, seconds, milliseconds, so
			// literal letters such as "d", "h", "m", "s" or "f" in the format get replaced too. A
			// single "s" after a letter, as in the inserted words "days", "hours" and "minutes", is
			// kept.
			string ans = format;

			if(ans.IndexOf("G") > -1)
			{
				ans = ans.Replace("G",ts.ToString());
			}

			if(ans.IndexOf("T") > -1)
			{
                // Builds a new span from TotalSeconds, which gives the same span rounded to
                // milliseconds.
                ans = ans.Replace("T", TimeSpan.FromSeconds(ts.TotalSeconds).ToString());
			}

			if(ans.IndexOf("dddd") > -1)
			{
				// Whole days are printed, so 2.6 days prints as "2 days" while the hours stay in
				// place.
				if(ts.TotalDays >= 2)
					ans = ans.Replace("dddd",string.Format(" {0:0} days ",ts.Days));
				else if(ts.TotalDays >= 1)
					ans = ans.Replace("dddd",string.Format(" {0:0} day ", ts.Days));
				else
					ans = ans.Replace("dddd", string.Empty);
			}
			else if(ans.IndexOf("ddd") > -1)
			{
				if(ts.TotalDays >= 1)
					ans = ans.Replace("ddd",string.Format(" {0:0}d ",ts.Days));
				else
					ans = ans.Replace("ddd", string.Empty);
			}
			else
			{
				// "dd" is handled before "d" so the longer token is not consumed as two single
				// ones.
				if(ans.IndexOf("dd") > -1)
					ans = ans.Replace("dd",string.Format("{0:0}d ", ts.Days));
				else
					ans = ans.Replace("d",string.Format("{0:0}.", ts.Days));
			}

			if( ans.IndexOf("hhhh") > -1)
			{
				if(ts.Hours >= 2)
					ans = ans.Replace("hhhh",string.Format(" {0:0} hours ",ts.Hours));
				else if(ts.Hours >= 1)
					ans = ans.Replace("hhhh",string.Format(" {0:0} hour ",ts.Hours));
				else
					ans = ans.Replace("hhhh", string.Empty);
			}
			else if(ans.IndexOf("hhh") > -1)
			{
				if(ts.Hours >= 1)
					ans = ans.Replace("hhh",string.Format(" {0:0}h ",ts.Hours));
				else
					ans = ans.Replace("hhh", string.Empty);
			}
			else
			{
				// Hours, minutes and seconds use the component values (0-23 and 0-59), not totals,
				// so they fit with the days part.
				ans = ans.Replace("hh",string.Format("{0,-2:00}", ts.Hours));
				ans = ans.Replace("h",string.Format("{0,-1:0}", ts.Hours));
			}

			if( ans.IndexOf("mmmm") > -1)
			{
				if(ts.Minutes >= 2)
					ans = ans.Replace("mmmm",string.Format(" {0:0} minutes ",ts.Minutes));
				else if(ts.Minutes >= 1)
					ans = ans.Replace("mmmm",string.Format(" {0:0} minute ",ts.Minutes));
				else
					ans = ans.Replace("mmmm", string.Empty);
			}
			else if(ans.IndexOf("mmm") > -1)
			{
				if(ts.Minutes >= 1)
					ans = ans.Replace("mmm",string.Format(" {0:0}m ",ts.Minutes));
				else
					ans = ans.Replace("mmm", string.Empty);
			}
			else
			{
				ans = ans.Replace("mm",string.Format("{0,-2:00}", ts.Minutes));
				ans = ans.Replace("m",string.Format("{0,-1:0}", ts.Minutes));
			}
			
			if( ans.IndexOf("ssss") > -1)
			{
				if(ts.Seconds >= 2)
					ans = ans.Replace("ssss",string.Format(" {0:0} seconds ",ts.Seconds));
				else if(ts.Seconds >= 1)
					ans = ans.Replace("ssss",string.Format(" {0:0} second ",ts.Seconds));
				else
					ans = ans.Replace("ssss", string.Empty);
			}
			else if(ans.IndexOf("sss") > -1)
			{
				if(ts.Seconds >= 1)
					ans = ans.Replace("sss",string.Format(" {0:0}s ",ts.Seconds));
				else
					ans = ans.Replace("sss", string.Empty);
			}
			else
			{
				ans = ans.Replace("ss",string.Format("{0,-2:00}", ts.Seconds));
				ans = System.Text.RegularExpressions.Regex.Replace(ans, "(?<![a-z])s", string.Format("{0,-1:0}", ts.Seconds));
			}

			// "fff" is handled before "ff" and "f"; every form prints the full millisecond count,
			// so 5 ms prints as "005" for fff and "05" for ff.
			ans = ans.Replace("fff",string.Format("{0,-3:000}", ts.Milliseconds));
			ans = ans.Replace("ff",string.Format("{0,-2:00}", ts.Milliseconds));
			ans = ans.Replace("f",string.Format("{0,-1:0}", ts.Milliseconds));
			// Trim removes the spaces that the word forms add at the start and end.
			return ans.Trim();
		}

        public static DateTime Min
        {
            get { return min; }
        }

        /// <summary>
        /// Gets a Global time string while returning Min if the date is less than Min
        /// </summary>
        /// <param name="dt"></param>
        /// <returns></returns>
        public static string GetGlobalTimeString(DateTime dt)
        {
            // Dates before the FileTime epoch are clamped to Min. The recursion stops because Min
            // is not less than itself.
            if (dt < Min)
            {
                return GetGlobalTimeString(Min);
            }
            // "s" is the sortable pattern yyyy-MM-ddTHH:mm:ss, with no zone and no fractional
            // seconds.
            return dt.ToString("s");
        }
	}
}
