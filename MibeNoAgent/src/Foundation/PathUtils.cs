using System;

namespace MibeNo.Foundation
{
	///
	/// Provides helper functions for dealing with file paths
	///
	public sealed class PathUtils
	{
		/// <summary>
		/// A relative path taken from the folder of this assembly; an absolute one stays.
		/// </summary>
		public static string MakeAbsoluteToExecutingAssembly(string path)
		{
			return System.IO.Path.Combine(
				System.IO.Path.GetDirectoryName(System.Reflection.Assembly.GetExecutingAssembly().Location), path);
		}

		public static string GetFilenameWithoutCompleteExtension(string path)
		{
			//
			// calculate length of filename (no path, no extension)
			//
			int filenameStart;
			int filenameEnd;
			int extensionStart;

			//
			// calculate length of filename (no path, no extension)
			//
			filenameStart = path.LastIndexOfAny( new char[] { '\\', '/' } );
			// Example: "d:\dir\a.tar.gz" gives separator at 6 and last dot at 12; the loop walks
			// back to the dot at 9, giving "a".
			extensionStart = path.LastIndexOf( '.' );
			filenameEnd = extensionStart;

			//
			// if there is more than one dot, remove them all
			//
			while (extensionStart > filenameStart) {
				filenameEnd = extensionStart;
				if (extensionStart == 0) {
					return path;
				}
				extensionStart = path.LastIndexOf( '.', extensionStart - 1 );

				// if there is a leading dot, return the path as-is
				if (extensionStart == 0) {
					return path;
				}				 
			}

			// no extension in the filename
			if (filenameEnd <= filenameStart) {
				filenameEnd = path.Length;
			}

			var filenameLength = filenameEnd - filenameStart - 1;
			var filenameStartIndex = filenameStart + 1;
			//
			// sanity checks
			//
			if (filenameStartIndex < 0) {
				filenameStartIndex = 0;
			}
			if (filenameLength < 0) {
				filenameLength = 0;
			}
			
			//
			// grab filename
			//
			return path.Substring( filenameStartIndex, filenameLength );
		}

		public static string GetCompleteExtension(string path)
		{
			//
			// calculate length of filename (no path, no extension)
			//
			int filenameStart;
			int extensionStart;

			//
			// calculate length of filename (no path, no extension)
			//
			filenameStart = path.LastIndexOfAny( new char[] { '\\', '/' } );
			extensionStart = path.LastIndexOf( '.' );

			var filenameEnd = extensionStart;
			while (extensionStart > filenameStart) {
				filenameEnd = extensionStart;
				// Example: "a.tar.gz" gives ".tar.gz"; "name" gives an empty string.
				if (extensionStart == 0) {
					return path;
				}
				extensionStart = path.LastIndexOf( '.', extensionStart - 1 );

				// if there is a leading dot, return the path as-is
				if (extensionStart == 0) {
					return path;
				}				 
			}

			// no extension in the filename
			if (filenameEnd <= filenameStart) {
				filenameEnd = path.Length;
			}

			// calc
			return path.Substring( filenameEnd );
		}
	}
}
