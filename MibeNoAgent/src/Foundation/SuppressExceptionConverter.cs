/*
 * Provides a log4net pattern converter registered as "suppressexception" that writes nothing for
 * any event. Because IgnoresException reports false, a layout using it counts as rendering the
 * exception itself. Appenders that honour that flag then leave the exception text out.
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
	/// Converter that writes nothing, so exception output can be turned off in config
	///
	public class SuppressExceptionConverter : PatternLayoutConverter {
		private static readonly ILog log = LogManager.GetLogger( MethodBase.GetCurrentMethod().DeclaringType );
		public override bool IgnoresException {
			get { return false; }
			set { base.IgnoresException = value; }
		}
		protected override void Convert(TextWriter writer, LoggingEvent loggingEvent)
		{
		}
		public static void Register() {
			LogUtils.RegisterPatternLayoutConverter(
				"suppressexception", typeof( SuppressExceptionConverter ) );
		}

	}
}
