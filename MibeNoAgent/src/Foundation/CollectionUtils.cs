/*
 * Converts between StringCollection, arrays, delimited strings and NameValueCollection. Join
 * renders any ICollection through ToStringCollection. GetNameValueCollection builds on Split to
 * parse lists of name/value pairs.
 */
using System;
using System.Collections;
using System.Collections.Specialized;
using System.Text;

namespace MibeNo.Foundation
{
	public class CollectionUtils
	{
		public static string[] ToStringArray(StringCollection sc)
		{
			string[] result = new string[sc.Count];
			sc.CopyTo(result, 0);

			return result;
		}


		public static string Join(ICollection collection, string delim)
		{
			// A null collection gives null and an empty one gives an empty string. Items go
			// through Convert.ToString, so {1, 2, 3} with "-" gives "1-2-3", with no trailing
			// delimiter.
			if(collection == null)
				return null;

			StringCollection sc = ToStringCollection(collection);
			StringBuilder sb = new StringBuilder();
			for (int i = 0; i < sc.Count; i++)
			{
				sb.Append(sc[i]);
				if (i < sc.Count - 1)
					sb.Append(delim);
			}
			return sb.ToString();
		}

		public static StringCollection Split(string value, string delim, string escapedDelim)
		{
			string escapeReplacement = null;
			// Escaped delimiters are hidden behind a run of five U+00FF characters so IndexOf
			// skips them, then each part gets the plain delimiter back, e.g. "a\,b,c" with escape
			// "\," gives "a,b" and "c".
			if (escapedDelim != null)
			{
				escapeReplacement = new string('\xFF', 5);
				value = value.Replace(escapedDelim, escapeReplacement);
			}

			StringCollection result = new StringCollection();
			
			int start = 0;
			int index = value.IndexOf(delim, start);
			if (index < 0)
			{
				result.Add(escapeReplacement != null ? value.Replace(escapeReplacement, delim) : value);
			}
			// Each pass adds the text before the current delimiter, and the tail is added only
			// once no further delimiter exists. So "a,b," gives "a", "b" and "", while text with
			// no delimiter gives one element.
			while (index > -1)
			{
				string part = value.Substring(start, index - start);
				result.Add(escapeReplacement != null ? part.Replace(escapeReplacement, delim) : part);
				start = index + delim.Length;
				index = value.IndexOf(delim, start);
				
				string remaining = value.Substring(start);
				if(index < 0)
					result.Add(escapeReplacement != null ? remaining.Replace(escapeReplacement, delim) : remaining);
			}			
			return result;
		}

		public static StringCollection Split(string value, string delim)
		{
			return Split(value, delim, null);
		}

		public static NameValueCollection GetNameValueCollection(string value, int start, int length, string entryDelim, string nameValueDelim)
		{
			StringCollection c = Split(value.Substring(start, length), entryDelim);
			return GetNameValueCollection(c, nameValueDelim);
		}
			

		public static NameValueCollection GetNameValueCollection(StringCollection collection, string nameValueDelim)
		{
			NameValueCollection result = new NameValueCollection();
			foreach (String curItem in collection)
			{
				// Only the first delimiter splits, so "a=b=c" gives name "a" and value "b=c".
				// Entries without the delimiter are dropped, and a repeated name keeps its last
				// value.
				int index = curItem.IndexOf(nameValueDelim);
				if (index > -1)
				{
					string name = curItem.Substring(0, index);
					string val = curItem.Substring(index + nameValueDelim.Length);

					result[name] = val;
				}
			}
			return result;
		}

		public static StringCollection ToStringCollection(ICollection collection)
		{ 
			StringCollection result = new StringCollection();
			
			foreach (object item in collection)
			{
				string s = Convert.ToString(item);
				result.Add(s);
			}
			return result;
		}
	}


}
