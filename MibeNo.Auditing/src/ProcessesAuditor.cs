using System;
using System.Collections.Specialized;
using System.Diagnostics;
using System.IO;
using System.Reflection;
using System.Xml;

using log4net;

namespace MibeNo.Auditing
{
	/// <summary>
	/// This class implements the 'processes' audit function for Win32.
	/// 
	/// @Layer: Utilities
	/// </summary>
	public class ProcessesAuditor : AuditorBase
	{
		#region Private Members
		private static readonly ILog log = LogManager.GetLogger ( MethodBase.GetCurrentMethod().DeclaringType );
		private Foundation.Xml xml;
		#endregion
		#region Public Members
		public ProcessesAuditor ()
		{
			xml = new Foundation.Xml ( typeof ( Framework.ProcessItem ) );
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
				return new Framework.AuditorInfo (
					"w32processes", 
					GetType().AssemblyQualifiedName, 
					ContentType, 
					"ProcessList", 
					true 
					// No parameters for w32processes
					);
			}
		}
		
		/// <summary>
		/// This function gathers the audit data and writes it to a file in XML format.
		/// </summary>
		/// <param name="output">Where the audit data will be written.</param>
		/// <param name="parameters">Parameters specified along with the audit function. </param>
		public override void Audit (Stream output, NameValueCollection parameters)
		{
			XmlWriter writer = base.GetXmlWriter ( output );
			WriteData ( writer );
			writer.Flush();
		}
		#endregion

		#region Writers
		/// <summary>
		/// Collects the process information specific to Win32
		/// </summary>
		/// <param name="writer">Where the data should go</param>
		protected void WriteData ( XmlWriter writer )
		{
			try
			{
				// Start off the container.
				StartContainer ( writer );

				// Loop through each process, and write its information to the file.
				foreach ( Process currentProc in Process.GetProcesses() )
				{
					// could have been killed while iterator ran
					currentProc.Refresh();

					// Declared outside the try so the catch can name the process; it stays empty
					// if the failure comes before ProcessName is read.
					string name = string.Empty;
					try
					{
						string path = null;
						// Each field is read on its own so that one denied or failed read stores
						// "{message}" in that field and the process is still written.
						try { path = currentProc.MainModule.FileName; }
						catch ( Exception e ) { path = "{" + e.Message + "}"; }

						try { name = currentProc.ProcessName; }
						catch ( Exception e ) { name = "{" + e.Message + "}"; }

						string arguments = string.Empty;
						try { arguments = currentProc.StartInfo.Arguments; }
						catch ( Exception e ) { arguments = "{" + e.Message + "}"; }

						string startTime = string.Empty;
						try
						{
							DateTime timeObj = currentProc.StartTime;
							timeObj = timeObj.ToUniversalTime();
							startTime = timeObj.ToString();
						}
						catch ( Exception e ) { startTime = "{" + e.Message + "}"; }

						// Ticks are 100 ns units, so dividing by 10,000,000 gives whole seconds
						// (25,000,000 ticks gives "2"). These reads have no guard of their own, so
						// a failure here sends the whole process to the issue report.
						WriteProcess (
							Convert.ToString ( currentProc.Id ),
							path, 
							name,
							arguments,
							startTime,
							( currentProc.PrivilegedProcessorTime.Ticks / TimeSpan.TicksPerSecond ).ToString(),
							( currentProc.UserProcessorTime.Ticks / TimeSpan.TicksPerSecond ).ToString(),
							( ( DateTime.Now.Ticks - currentProc.StartTime.Ticks ) / TimeSpan.TicksPerSecond ).ToString(),
							writer );
					}
					catch ( Exception le )
					{
						log.Warn ( name, le );
						OnAuditIssue ( name, le );
					}
				}
			}
			finally
			{
				// Closing in finally keeps the container balanced even if listing the processes
				// throws.
				EndContainer ( writer );
			}
		}
		private void WriteProcess ( string pid, string path, string name, string args, string startTime, string kernelTime, string userTime, string elapsedTime, XmlWriter writer )
		{
			Framework.ProcessItem item = new Framework.ProcessItem();
			item.pid = pid;
			item.path = path;
			item.name = name;
			item.arguments = args;
			item.startTime = startTime;
			item.kernelTime = kernelTime;
			item.userTime = userTime;
			item.elapsedTime = elapsedTime;

			xml.Serialize ( writer, item );
		}
		#endregion
	}
}
