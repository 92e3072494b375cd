/*
 * Describes an audit platform by its code, display name, description and ordered list of auditor
 * definitions. The static Win32 property builds the Windows definition on first use and keeps it
 * in a static field, so later reads return that same instance.
 */
using System.Xml.Serialization;

using MibeNo.Foundation;
using MibeNo.Foundation.Data;

namespace MibeNo
{
	public class PlatformDefinition
	{
		private string platform;
		private string displayName;
		private string description;
		private AuditorDefinitionCollection auditorDefinitions = new AuditorDefinitionCollection();

		public string Platform
		{
			get { return platform; }
			set { platform = value; }
		}

		public string DisplayName
		{
			get { return displayName; }
			set { displayName = value; }
		}

		public string Description
		{
			get { return description; }
			set { description = value; }
		}

		public PlatformDefinition()
		{
		}

		/// <summary>
		/// Stays null until the Win32 getter first runs.
		/// </summary>
		static private PlatformDefinition win32 = null;

		static public PlatformDefinition Win32
		{
			get
			{
				if(win32==null)
				{
					win32 = new PlatformDefinition();
					win32.platform = "w32";
					win32.displayName = "Microsoft Windows";
					win32.description = "Windows 2000, XP, 2003";

					// Each entry passes an order number (0 to 8), a key string, true, a display
					// name, a description, a viewer type name, the assembly-qualified name of a
					// loader type and a style source type name.
					win32.auditorDefinitions.Add(new AuditorDefinition(0, "w32system", true, "System","Windows System Information", "MibeNo.UI.AuditDataViewer, MibeNo.UI", typeof(SystemInfoAuditDataLoader).AssemblyQualifiedName, "MibeNo.UI.SystemInfoStyleSource, MibeNo.UI"));
					win32.auditorDefinitions.Add(new AuditorDefinition(1, "w32processes", true, "Processes", "Processes running on the computer", "MibeNo.UI.AuditDataViewer, MibeNo.UI", typeof(ProcessAuditDataLoader).AssemblyQualifiedName, "MibeNo.UI.ProcessStyleSource, MibeNo.UI"));
					win32.auditorDefinitions.Add(new AuditorDefinition(2, "w32ports", true, "Ports", "TCP and UDP network ports", "MibeNo.UI.AuditDataViewer, MibeNo.UI", typeof(PortAuditDataLoader).AssemblyQualifiedName, "MibeNo.UI.PortStyleSource, MibeNo.UI"));
					win32.auditorDefinitions.Add(new AuditorDefinition(3, "w32registry", true, "Registry", "Registry listing (Local Machine, Current User)", "MibeNo.UI.AuditDataViewer, MibeNo.UI", typeof(RegistryAuditDataLoader).AssemblyQualifiedName, "MibeNo.UI.RegistryStyleSource, MibeNo.UI"));
					win32.auditorDefinitions.Add(new AuditorDefinition(4, "w32eventlogs", true, "Event Logs", "Windows Event Logs (System and Application)", "MibeNo.UI.AuditDataViewer, MibeNo.UI", typeof(EventLogAuditDataLoader).AssemblyQualifiedName, "MibeNo.UI.EventLogStyleSource, MibeNo.UI"));
					win32.auditorDefinitions.Add(new AuditorDefinition(5, "w32services", true, "Services", "Services running on the computer", "MibeNo.UI.AuditDataViewer, MibeNo.UI", typeof(ServiceAuditDataLoader).AssemblyQualifiedName, "MibeNo.UI.ServiceStyleSource, MibeNo.UI" ));
					win32.auditorDefinitions.Add(new AuditorDefinition(6, "w32tasks", true, "Tasks", "Scheduled tasks and 'at' jobs", "MibeNo.UI.AuditDataViewer, MibeNo.UI", typeof(TasksAuditDataLoader).AssemblyQualifiedName, "MibeNo.UI.TasksStyleSource, MibeNo.UI" ));
					// The files entry uses FileAuditDataViewer where all the others use
					// AuditDataViewer.
					win32.auditorDefinitions.Add(new AuditorDefinition(7, "w32files", true, "Files", "Files from all available volumes", "MibeNo.UI.FileAuditDataViewer, MibeNo.UI", typeof(FileAuditDataLoader).AssemblyQualifiedName, "MibeNo.UI.FileStyleSource, MibeNo.UI"));
					// Unlike the other keys, this one has no w32 prefix.
					win32.auditorDefinitions.Add(new AuditorDefinition(8, "issues", true, "Issues", "Issues encountered while auditing", "MibeNo.UI.AuditDataViewer, MibeNo.UI", typeof(AuditIssueDataLoader).AssemblyQualifiedName, "MibeNo.UI.IssueStyleSource, MibeNo.UI"));
					
					
					// Looks the entry up by its key, so this string must match the key passed to
					// the first Add.
					win32.auditorDefinitions["w32system"].SingleRecordView = true;
				}
				return win32;
			}
		}

		/// <summary>
		/// The setter replaces the whole collection, including on the shared Win32 instance, since
		/// that getter returns the cached object itself.
		/// </summary>
		public AuditorDefinitionCollection AuditorDefinitions
		{
			get{return this.auditorDefinitions;}
			set{this.auditorDefinitions=value;}
		}

	}
}
