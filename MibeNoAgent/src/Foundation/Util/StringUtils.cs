using System;

namespace MibeNo.Foundation.Util {
	///
	/// Methods to enhance string manipulation operations
	///
	public class StringUtils {
		///
		/// Determines whether or not a string contains only the characters passed
		/// in the <var>chars</var> parameter.
		/// <param name="value">The string being evaluated.</param>
		/// <param name="chars">a <seealso cref="Char"/> array representing the characters that the string is allowed to contain.</param>
		/// <returns>A <seealso cref="Boolean"/> indicating True if the string passed <var>ContainsOnly</var> the collection of
		/// chars passed, False if the string contains other characters.</returns>
		public static bool ContainsOnly( string value, params char[] chars ) {			
			// A null value throws; an empty value returns true.
			foreach( char chr in value )	{
				// Each character is checked by a linear search over chars.
				if ( Array.IndexOf( chars, chr ) == -1 ) {
					return false;
				}
			}
			return true;
		}
	}
}
