/*
 * Renders a log event's exception for log4net pattern layouts under the name "exmessage". It
 * writes nothing when there is no exception, and "(TypeName)" for listed types. Otherwise it
 * writes a newline and tab, then the exception message. Register adds the converter only to
 * pattern layouts that already exist, so it belongs after log4net is configured.
 */
using System;
using log4net.Layout.Pattern;
using System.IO;
using log4net.Core;
using log4net;
using System.Reflection;
using log4net.Util;

namespace MibeNo.Foundation {
	///
	/// Writes out the exception message with an indent, or only the type name for certain exception types.
	///
	public class ExceptionMessageConverter : PatternLayoutConverter {
		private static readonly ILog log = LogManager.GetLogger( MethodBase.GetCurrentMethod().DeclaringType );
		public static string MessagePrefix = Environment.NewLine + "\t";
		public override bool IgnoresException {
			get { return false; }
			set { base.IgnoresException = value; }
		}
		/// <summary>
		/// Types are compared by simple name, so a same-named type from another namespace matches
		/// too. BinarySearch needs this array kept sorted when entries are added.
		/// </summary>
		private string[] typesToAbbreviate = new string[] { typeof( NullReferenceException ).Name };
		private bool IsInTypesToAbbreviate( Type t ) {
			// note: not testing base types
			return Array.BinarySearch( typesToAbbreviate, t.Name ) > -1;
		}
		protected override void Convert(TextWriter writer, LoggingEvent loggingEvent)
		{
			if (loggingEvent.ExceptionObject == null) return;
			Type exceptionType = loggingEvent.ExceptionObject.GetType();
			if (IsInTypesToAbbreviate( exceptionType )) {
				writer.Write( "(" + exceptionType.Name + ")" );
				return;
			}
			writer.Write( MessagePrefix );
			writer.Write( loggingEvent.ExceptionObject.Message );					
		}
		public static void Register() {
			LogUtils.RegisterPatternLayoutConverter(
				"exmessage", typeof( ExceptionMessageConverter ) );
		}
	}
}
