/*
 * Decodes base64 text and either renders the bytes as hex dump lines through Hex.Default or
 * reports the decoded byte count. Null input yields null or 0. Default is one lazily created
 * instance shared by all callers.
 */
using System;
using System.Text;

namespace MibeNo.Foundation
{
	/// Helpers for reporting on base64-encoded data.
	public class ReportUtils
	{

		private static ReportUtils defaultValue;
		public static ReportUtils Default {
			get {
				if (defaultValue == null) {
					defaultValue = new ReportUtils();
				}
				return defaultValue;
			}
		}

		public string GetHexBody(string base64string, int totalBytes)
		{
			if (base64string == null) {
				return null;
			}

			// Text that is not valid base64 makes FromBase64String throw a FormatException.
			byte[] rawdata = System.Convert.FromBase64String( base64string );
			// A count above the data length, or any negative count, becomes the full length. For
			// 40 decoded bytes, 100 gives 40 and -1 gives 40.
			if (totalBytes > rawdata.Length) {
				totalBytes = rawdata.Length;
			}
			if (totalBytes < 0) {
				totalBytes = rawdata.Length;
			}

			string[] hexLines = Hex.Default.GetHexLines( rawdata, 0, totalBytes, true, true );
			StringBuilder stb = new StringBuilder();
			foreach( string line in hexLines ) {
				stb.Append( line + "\r" + Environment.NewLine );
			}
			return stb.ToString();
		}
		public string GetHexBody(string base64string)
		{
			return GetHexBody( base64string, -1 );
		}
	
		public int GetDataLength(string base64string)
		{
			if (base64string == null) {
				return 0;
			}
			byte[] rawdata = System.Convert.FromBase64String( base64string );
			return rawdata.Length;
		}
	}
}
