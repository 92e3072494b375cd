/*
 * Starts the agent from the command line: -o hands the parsed switches to a controller that writes
 * audits locally, -d starts an HTTP controller and waits on its server thread, and anything else
 * prints the usage. Both modes build their auditor list from the same settings. By default these
 * are nine public and two private auditor types, which the PublicAuditors and PrivateAuditors
 * settings can replace.
 */
using System;
using System.IO;
using System.Reflection;
using log4net;
using MibeNo.Foundation;

namespace MibeNo
{
	/// <summary>
	/// The agent's start: -o writes the audits into local files, -d serves them over HTTP.
	/// </summary>
	public class Agent
	{
		private static readonly ILog log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

		private static readonly string usage =
			"Usage:" + Environment.NewLine +
			"-o[:basedir] [switches]" + Environment.NewLine +
			"  Local output mode (-o -? lists its switches)" + Environment.NewLine +
			"-d [switches]" + Environment.NewLine +
			"  Daemon mode (-d -? lists its switches)" + Environment.NewLine;

		public static void Main(string[] args)
		{
			log4net.Config.XmlConfigurator.Configure();
			Arguments arguments = new Arguments(args);
			// The indexer gives an empty string for a switch with no value, so only an absent
			// switch is null; when both -o and -d are given, -o wins.
			if (arguments["o"] != null)
			{
				CommandLineAuditController controller = new CommandLineAuditController();
				controller.AuditorManager = new AuditorManager(GetAuditorManagerSettings());
				controller.Start(arguments);
			}
			else if (arguments["d"] != null)
			{
				using (WebServerAuditController controller = GetWebServerAuditController())
				{
					// Join blocks Main until the server thread ends; if Start returns false
					// nothing waits, and the controller is disposed at once.
					if (controller.Start(arguments))
					{
						controller.WsThread.Join();
					}
				}
			}
			else
			{
				Console.WriteLine(usage);
			}
		}

		/// <summary>
		/// The auditors named in the config, by default the nine of the default audit.
		/// </summary>
		public static AuditorManagerSettings GetAuditorManagerSettings()
		{
			AuditorManagerSettings settings = new AuditorManagerSettings();
			settings.PublicAuditorTypes = Settings.GetSettingList("PublicAuditors", new string[] {
				"MibeNo.Auditing.SystemAuditor, MibeNo.Auditing",
				"MibeNo.Auditing.ProcessesAuditor, MibeNo.Auditing",
				"MibeNo.Auditing.ServicesAuditor, MibeNo.Auditing",
				"MibeNo.Auditing.PortsAuditor, MibeNo.Auditing",
				"MibeNo.Auditing.RegistryAuditor, MibeNo.Auditing",
				"MibeNo.Auditing.TasksAuditor, MibeNo.Auditing",
				"MibeNo.Auditing.EventLogAuditor, MibeNo.Auditing",
				"MibeNo.Auditing.FilesAuditor, MibeNo.Auditing",
				"MibeNo.Auditing.AuditIssuesAuditor, MibeNoAgent" });
			settings.PrivateAuditorTypes = Settings.GetSettingList("PrivateAuditors", new string[] {
				"MibeNo.Auditing.DownloadAuditor, MibeNo.Auditing",
				"MibeNo.Auditing.FileAgent, MibeNo.Auditing" });
			return settings;
		}

		/// <summary>
		/// The daemon's controller with its auditors and the users of the users file beside the agent.
		/// </summary>
		public static WebServerAuditController GetWebServerAuditController()
		{
			WebServerAuditController controller = new WebServerAuditController();
			controller.Settings = new WebServerAuditControllerSettings();
			controller.AuditorManager = new AuditorManager(GetAuditorManagerSettings());
			// UsersFile defaults to users.xml and Realm to MibeNo; the path is made absolute by
			// PathUtils before UserManager gets it.
			controller.UserManager = new UserManager(
				PathUtils.MakeAbsoluteToExecutingAssembly(Settings.GetSetting("UsersFile", "users.xml")),
				Settings.GetSetting("Realm", "MibeNo"));
			controller.Exception += new EventHandler(Controller_Exception);
			return controller;
		}

		private static void Controller_Exception(object sender, EventArgs e)
		{
			// The event's arguments are cast to ErrorEventArgs so that the exception which stopped
			// the server goes to the log.
			log.Error("The HTTP server stopped", ((ErrorEventArgs) e).GetException());
		}
	}
}
