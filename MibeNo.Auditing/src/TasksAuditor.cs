using System;
using System.Collections.Specialized;
using System.IO;
using System.Reflection;
using System.Xml;

using log4net;

using TaskScheduler;

namespace MibeNo.Auditing
{
	/// <summary>
	/// This class implements the Windows 'tasks' audit function, listing the scheduled tasks.
	/// </summary>
	public class TasksAuditor : AuditorBase
	{
		#region Private Members
		private static readonly ILog log = LogManager.GetLogger ( MethodBase.GetCurrentMethod().DeclaringType );
		private Foundation.Xml xml;
		#endregion
		#region Constructor
		public TasksAuditor ()
		{
			xml = new Foundation.Xml ( typeof ( Framework.TaskItem ) );
		}
		#endregion
			
		#region AuditorBase Implementation
		/// <summary>
		/// Contains information that describes this audit function.
		/// </summary>
		public override Framework.AuditorInfo AuditorInfo
		{
			get
			{
				Framework.AuditorInfo retVal = new Framework.AuditorInfo ( 
					"w32tasks", 
					GetType().AssemblyQualifiedName, 
					ContentType, 
					"TaskList", 
					true 
					// No parameters for w32tasks
					);

				return retVal;
			}
		}
		#endregion
		#region Task Scheduler
		protected virtual void WriteTasks ( XmlWriter writer )
		{
			ScheduledTasks tasks = new ScheduledTasks();
			// The task list is taken once. A task removed after this point fails at OpenTask and
			// is reported as an issue.
			string[] tasknames = tasks.GetTaskNames();
			foreach ( string taskname in tasknames )
			{
				// Each task gets a fresh item, so a failed task leaves nothing behind for the next
				// one.
				Framework.TaskItem item = new Framework.TaskItem();
				try
				{
					TaskScheduler.Task task = tasks.OpenTask ( taskname );
					item.AccountName = task.AccountName;
					item.ApplicationName = task.ApplicationName;
					item.Comment = task.Comment;
					item.Creator = task.Creator;
					item.ExitCode = task.ExitCode;
					item.Flags = Convert.ToString ( task.Flags );
					item.Hidden = task.Hidden;
					item.IdleWaitDeadlineMinutes = ( int ) task.IdleWaitDeadlineMinutes;
					item.IdleWaitMinutes = ( int ) task.IdleWaitMinutes;
					item.MaxRunTime = task.MaxRunTime;
					item.MaxRunTimeLimited = task.MaxRunTimeLimited;
					item.MostRecentRunTime = task.MostRecentRunTime;
					item.Name = task.Name;
					item.NextRunTime = task.NextRunTime;
					item.Parameters = task.Parameters;
					item.Priority = Convert.ToString ( task.Priority );
					item.Status = Convert.ToString ( task.Status );
					// Triggers are joined with one per line.
					item.Triggers = Foundation.CollectionUtils.Join ( task.Triggers, Environment.NewLine );
					item.WorkingDirectory = task.WorkingDirectory;

					xml.Serialize ( writer, item );
				}
				catch ( Exception e )
				{
					// A failing task is reported, and the remaining tasks are still written.
					OnAuditIssue ( taskname, e );
				}
			}
		}
		protected virtual void WriteData ( XmlWriter writer )
		{
			try
			{
				StartContainer ( writer );
				WriteTasks ( writer );
			}
			finally
			{
				// The container is closed even if the scheduler cannot be opened or listed, which
				// keeps the XML balanced.
				EndContainer ( writer );
			}
		}
		#endregion
		/// <summary>
		/// This function gathers the audit data and writes it to a file in XML format.
		/// </summary>
		/// <param name="output">Where the audit data will be written.</param>
		/// <param name="parameters">Parameters specified along with the audit function. </param>
		public override void Audit ( Stream output, NameValueCollection parameters )
		{
			XmlWriter writer = base.GetXmlWriter ( output );
			WriteData ( writer );
			// Flushing pushes the buffered XML to the stream before Audit returns.
			writer.Flush();
		}
	}
}
