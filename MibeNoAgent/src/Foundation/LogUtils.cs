/*
 * Adds a named converter to every PatternLayout found on an AppenderSkeleton-based appender,
 * across all log4net repositories. Only appenders and layouts present at the time of the call are
 * reached.
 */
using System;
using log4net;
using log4net.Repository;
using log4net.Appender;
using log4net.Layout;

namespace MibeNo.Foundation {
	public class LogUtils {
		
		public static void RegisterPatternLayoutConverter(string asName, Type type) {
			foreach (ILoggerRepository logRepo in LogManager.GetAllRepositories() ){
				foreach (IAppender appender in logRepo.GetAppenders() ){
					AppenderSkeleton appenderSke = appender as AppenderSkeleton;
					if (appenderSke != null) {
						PatternLayout patternLayout = appenderSke.Layout as PatternLayout;
						if (patternLayout != null) {
							patternLayout.AddConverter( asName, type );
							// Reactivating makes the layout parse its pattern again, so the newly
							// added name is recognised.
							patternLayout.ActivateOptions();
						}
					}
				}
			}
		}		
	}	
}
