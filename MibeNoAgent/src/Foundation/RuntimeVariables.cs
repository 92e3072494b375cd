/*
 * Holds name/value pairs and substitutes them into text. Each key wrapped in the delimiters ("{"
 * and "}" unless settings override them) is replaced by its value. The delimiters are read from
 * settings once, when the class is first used, and are shared by every instance.
 */
using System;
using System.Collections.Specialized;
using System.Text;

using log4net;
using System.Reflection;

namespace MibeNo.Foundation
{
	public class RuntimeVariables : NameValueCollection
	{
		private static readonly ILog log = LogManager.GetLogger( MethodBase.GetCurrentMethod().DeclaringType );

		public static string VarStartDelim = Settings.GetSetting( "RuntimeVariables.VarStartDelim", "{" );
		public static string VarEndDelim = Settings.GetSetting( "RuntimeVariables.VarEndDelim", "}" );

		public RuntimeVariables() : base()
		{
		}

		public RuntimeVariables( RuntimeVariables variables ) : base( variables )
		{
		}

		public string Resolve( string format )		
		{
			return Resolve( format, this );
		}

		public static string Resolve( string format, NameValueCollection values, out int replacements ) {
			replacements = 0;
			if (format == null) {
				return null;
			}
			string text = format;
			// Keys are applied one after another to the running text in the collection's key
			// order. A value containing a later key's placeholder is therefore expanded as well:
			// with a="{b}" added before b="x", "{a}" becomes "x".
			foreach( string key in values.Keys ) {
				StringBuilder stb = new StringBuilder();
				stb.Append( VarStartDelim );
				stb.Append( key );
				stb.Append( VarEndDelim );
				String variableName = stb.ToString();

				if (text.IndexOf( variableName ) > -1) {
					text = text.Replace( variableName, values[ key ] );
					// This counts keys found, not occurrences, so "{a}-{a}" counts 1.
					replacements++;
				}
			}			
			if (log.IsDebugEnabled && replacements > 0 ) {
				if (log.IsDebugEnabled) log.DebugFormat( "Replaced {0} variables in \"{1}\"\n  -> \"{2}\"", replacements, format, text );
			}
			return text;
		}

		public static string Resolve( string format, NameValueCollection values ) {
			return Resolve( format, values, out int replacements );			
		}

		public override void Set( string name, string value ) {
			base.Set ( name, value );
		}
	}
}
