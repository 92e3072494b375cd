using System;
using System.Collections.Specialized;
using System.IO;
using System.Management;
using System.Reflection;
using System.ServiceProcess;
using System.Xml;

using log4net;

namespace MibeNo.Auditing
{
	/// <summary>
	/// This class implements the Windows 'services' audit function.
	/// 
	/// @Layer: Utilities
	/// </summary>
	public class ServicesAuditor : AuditorBase
	{
		#region Private Members
		private static readonly ILog log = LogManager.GetLogger ( MethodBase.GetCurrentMethod().DeclaringType );
		private Foundation.Xml xml;
		#endregion
		#region Public Members
		public ServicesAuditor ()
		{
			xml = new Foundation.Xml ( typeof ( Framework.ServiceItem ) );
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
					"w32services", 
					GetType().AssemblyQualifiedName, 
					ContentType, 
					"ServiceList", 
					true 
					// No parameters for services
					);
			}
		}

		/// <summary>
		/// This function gathers the audit data and writes it to a file in XML format.
		/// </summary>
		/// <param name="output">Where the audit data will be written.</param>
		/// <param name="parameters">Parameters specified along with the audit function. </param>
		public override void Audit ( Stream output, NameValueCollection parameters )
		{
			XmlWriter writer = base.GetXmlWriter ( output );
			WriteData ( writer );
			writer.Flush();
		}
		#endregion

		#region Writers
		/// <summary>
		/// Collects the service information specific to Win32.
		/// </summary>
		/// <param name="writer">Where the data should go.</param>
		public void WriteData ( XmlWriter writer )
		{
			try
			{
				StartContainer ( writer );
				
				ServiceController[] services = ServiceController.GetServices();
				
				foreach ( ServiceController service in services )
				{
					try
					{
						// The name is single-quoted in the WMI object path. Backslashes are
						// escaped first so the escapes added for quotes are not doubled: O'Svc
						// becomes O\'Svc.
						string escapedName = service.ServiceName.Replace ( "\\", "\\\\" ).Replace ( "'", "\\'" );
						ManagementObject svcwmi = new ManagementObject ( "Win32_Service.Name='" + escapedName + "'" );
						// Loads the WMI properties. If the service cannot be found, this throws
						// and the service is reported as an issue instead of being written.
						svcwmi.Get();
						
						// Status comes from ServiceController and the rest from WMI, so they are
						// read at different moments. Convert.ToString turns null properties into
						// empty strings.
						WriteService (
							service.ServiceName, 
							service.DisplayName, 
							Convert.ToString ( svcwmi[ "StartName" ] ), 
							Convert.ToString ( svcwmi[ "Description" ] ),
							Convert.ToString ( service.Status ), 
							Convert.ToString ( svcwmi[ "PathName" ] ), 
							Convert.ToString ( svcwmi[ "ProcessId" ] ), 
							Convert.ToString ( svcwmi[ "ServiceType" ] ), 
							Convert.ToString ( svcwmi[ "StartMode" ] ), 
							writer );
					}
					catch ( Exception e )
					{
						// A failing service is reported, and the loop goes on with the next one.
						OnAuditIssue ( service.ServiceName, e );
						log.Warn ( service.DisplayName, e );
					}
				}
			}
			finally
			{
				EndContainer ( writer );
			}
		}
		private void WriteService ( string name, string descriptiveName, string startedBy, string description, string status, 
			string path, string pid, string type, string mode, XmlWriter writer )
		{
			Framework.ServiceItem item = new Framework.ServiceItem();
			item.name = name;
			item.descriptiveName = descriptiveName;
			item.startedBy = startedBy;
			item.description = description;
			item.status = status;
			item.path = path;
			item.PID = pid;
			item.type = type;
			item.mode = mode;

			xml.Serialize ( writer, item );
		}
		#endregion
	}
}
