/*
 * Replaces characters listed as non-printable with a placeholder, '·' by default, so raw text or
 * bytes can be shown on one line. Default is a shared instance that treats codes 0 through 31 as
 * non-printable.
 */
using System;
using System.Collections;
using System.Text;

namespace MibeNo.Foundation
{
	public class FormatUtils
	{
		private char defaultPlaceholder = '·';
		private char[] nonPrintable = new char[0];

		/// <summary>
		/// The array is used as given, so an empty one leaves every character unchanged.
		/// </summary>
		public FormatUtils(char[] nonPrintable)
		{
			this.nonPrintable = nonPrintable;
		}

		public FormatUtils()
		{
			ArrayList l = new ArrayList();
			for(int i = 0; i < 32; i++)
			{
				l.Add((char)i);
			}
			nonPrintable = (char[])l.ToArray(typeof(char));
		}

		public string GetDisplayString(System.Text.Encoding encoding, byte[] bytes, int start, int count)
		{
			string baseString = encoding.GetString(bytes, start, count);
			return GetDisplayString(baseString);
		}

		public string GetDisplayString(byte[] bytes, int start, int count)
		{
			// Encoding.ASCII turns bytes above 127 into '?', and code 127 is not in the default
			// set, so both appear as they are.
			return GetDisplayString(Encoding.ASCII, bytes, start, count);
		}

		public string GetDisplayString(string value)
		{
			return GetDisplayString(value, defaultPlaceholder);
		}

		public string GetDisplayString(string value, char placeholder)
		{
			string result = string.Empty;
					foreach (char curChar in value)
					{
						if (Array.IndexOf(nonPrintable, curChar) > -1)
						{
							result += placeholder;
						}
						else
						{
							result += curChar;
						}
					}
					return result;
		}

		private static FormatUtils defaultFu = new FormatUtils();
		public static FormatUtils Default
		{
			get { return defaultFu; }
		}
	}
}
