using System;
using System.Configuration;

namespace MibeNo {
	/// Abstraction for obtaining settings
	public class Settings {		

		private const char defaultSeparator = ';';
		
		///
		/// Same as GetSettingList(string,string[],char), but uses a semicolon [;] as the separator character
		///
		public static string[] GetSettingList( string key, string[] defaultValue ) {
			return GetSettingList( key, defaultValue, defaultSeparator );
		}
		///
		/// Chops up a setting string into an array of values (split on a separator character)
		///
		public static string[] GetSettingList( string key, string[] defaultValue, char separator ) {
			// The default list is joined and then split again, so entries containing the separator
			// split apart.
			string setting = GetSetting( key, String.Join( separator.ToString(), defaultValue ) );
			return setting.Split( new char[] { separator } );
		}
		
		///
		/// Same as GetSetting(string,string), but coerces all non-string values to a string
		///
		public static string GetSetting( string key, object defaultValue ) {
			return GetSetting( key, Convert.ToString( defaultValue ) );
		}
		
		public static string GetSetting( string key, string defaultValue ) {
			// ConfigurationSettings is the obsolete appSettings accessor.
			string value = ConfigurationSettings.AppSettings[key];
			if ( value == null ) {
				return defaultValue;
			}
			return value;
		}
		///
		/// Same as GetSetting(string,string), but throws ApplicationException if value not defined
		///
		public static string GetSetting( string key ) {
			// The cast selects the string overload rather than the object one.
			string s = GetSetting( key, (string) null );
			if (s == null ) {
				string msg = "Missing configuration value for " + key;
				throw new ApplicationException( msg );
			}
			return s;
		}
	}
}
