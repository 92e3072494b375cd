using System;
using System.Collections;
using System.IO;
using System.Net;
using System.Reflection;
using System.Threading;
using System.Xml;
using System.Xml.Serialization;
using System.Xml.Xsl;
using log4net;
using MibeNo.Framework;

namespace MibeNo.Foundation
{
	/// <summary>
	/// The console's model: its settings and runtime variables, the store of hosts and audits,
	/// the audit commands with the credentials they ask for, and the reports, imports and
	/// deployments made from them.
	/// </summary>
	public class FirstResponseModel : DisposableBase, IRefreshableData, IUpdatableData, IRuntimeVariablesProvider
	{
		private static readonly ILog log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

		/// <summary>
		/// Asks the user for credentials; false when the user cancels.
		/// </summary>
		public interface ICredentialsUI
		{
			bool ShowCredentialsUI(string realm, ref string user, ref string pass, bool userRequired, bool passRequired);
		}

		private string dataDir;
		private FirstResponseSettings settings;
		private RuntimeVariables variables = new RuntimeVariables();
		private XmlHostAuditStore store;
		private HostCollection allHosts = new HostCollection();
		private HostAuditCommandCollection allAuditCommands = new HostAuditCommandCollection();
		private ICredentialsUI credentialsUI;
		private CredentialCache credentials = new CredentialCache();
		private LongRunningThreadPool threadPool = new LongRunningThreadPool();
		private SynchronizationContext uiContext = SynchronizationContext.Current;

		public event EventHandler DataRefreshed;
		public event EventHandler DataUpdated;

		/// <summary>
		/// The model of the data folder that the config names (FirstResponseModel.DataDir), by
		/// default a folder of the user's application data.
		/// </summary>
		public FirstResponseModel()
			: this(MibeNo.Settings.GetSetting("FirstResponseModel.DataDir",
				Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "MibeNo")))
		{
		}

		public FirstResponseModel(string dataDir)
		{
			this.dataDir = dataDir;
			LoadSettings();
			UpdateRuntimeVariables(variables);
			store = new XmlHostAuditStore(PlatformDefinition.Win32, variables["auditsdir"]);
			threadPool.MaxThreads = Math.Max(1, settings.MaxSimultaneousNetworkAudits);
		}

		public FirstResponseSettings Settings
		{
			get { return settings; }
		}

		public RuntimeVariables Variables
		{
			get { return variables; }
		}

		public IHostAuditStore HostAuditStore
		{
			get { return store; }
		}

		public AuditDataLoader DataLoader
		{
			get { return store.DataLoader; }
		}

		public HostCollection AllHosts
		{
			get { return allHosts; }
		}

		public HostAuditCommandCollection AllAuditCommands
		{
			get { return allAuditCommands; }
		}

		public ICredentialsUI CredentialsUI
		{
			get { return credentialsUI; }
			set { credentialsUI = value; }
		}

		#region Settings

		/// <summary>
		/// The styles that the settings' style sets hold.
		/// </summary>
		private static readonly Type[] settingsTypes = new Type[] { typeof(ReportStyle), typeof(FlagStyle) };

		private string SettingsPath
		{
			get { return Path.Combine(dataDir, "Settings.xml"); }
		}

		/// <summary>
		/// The user's settings from the data folder, else the defaults shipped beside the program.
		/// </summary>
		public void LoadSettings()
		{
			string path = File.Exists(SettingsPath) ? SettingsPath
				: Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Settings.xml");
			settings = File.Exists(path)
				? (FirstResponseSettings) Xml.Deserialize(path, typeof(FirstResponseSettings), settingsTypes)
				: new FirstResponseSettings();
		}

		/// <summary>
		/// Saves the settings, stamped with this version, into the data folder.
		/// </summary>
		public void SaveSettings()
		{
			Directory.CreateDirectory(dataDir);
			settings.Version = FirstResponseSettings.RequiresVersion;
			Xml.Serialize(SettingsPath, settings, typeof(FirstResponseSettings), settingsTypes);
		}

		/// <summary>
		/// The folders and the connection values that the settings give.
		/// </summary>
		public void UpdateRuntimeVariables(RuntimeVariables variables)
		{
			string appDir = AppDomain.CurrentDomain.BaseDirectory;
			variables["appdir"] = appDir.EndsWith(Path.DirectorySeparatorChar.ToString()) ? appDir : appDir + Path.DirectorySeparatorChar;
			variables["datadir"] = dataDir;
			variables["auditsdir"] = variables.Resolve(settings.HostAuditStoreBaseDir ?? Path.Combine("{datadir}", "Audits"));
			variables["scriptsdir"] = variables.Resolve(settings.ScriptsDir ?? Path.Combine("{appdir}", "Scripts"));
			variables["scheme"] = settings.DefaultScheme;
			variables["port"] = settings.DefaultRemotePort.ToString();
			variables["compression"] = settings.DefaultCompression;
			variables["hashmethod"] = settings.DefaultHashMethod;
		}

		#endregion

		#region Hosts and audits

		/// <summary>
		/// Reads the hosts and their audits from the store again.
		/// </summary>
		public void RefreshData(bool reload)
		{
			if (reload)
			{
				HostCollection hosts = store.GetAllHosts();
				foreach (BoundHost host in hosts.Values)
				{
					try
					{
						host.RefreshData(true);
					}
					catch (Exception ex)
					{
						throw new ApplicationException(string.Format("The audits of \"{0}\" could not be read: {1}", host.HostName, ex.Message), ex);
					}
				}
				allHosts = hosts;
			}
			if (DataRefreshed != null)
			{
				DataRefreshed(this, EventArgs.Empty);
			}
		}

		public void UpdateData(bool persistToStorage)
		{
			if (persistToStorage)
			{
				foreach (Host host in allHosts.Values)
				{
					store.UpdateHost(host);
				}
			}
			if (DataUpdated != null)
			{
				DataUpdated(this, EventArgs.Empty);
			}
		}

		/// <summary>
		/// Adds the host to the store; a missing or blank name is refused with an ApplicationException.
		/// </summary>
		public Host AddHost(string hostName)
		{
			if (string.IsNullOrWhiteSpace(hostName))
			{
				throw new ApplicationException("Enter the host's name or address.");
			}
			Host host = store.AddHost(hostName);
			allHosts.Remove(hostName);
			allHosts.Add(host);
			return host;
		}

		public void DeleteHost(Host host)
		{
			store.DeleteHost(host.HostName);
			allHosts.Remove(host.HostName);
		}

		public void DeleteHostAudit(HostAudit hostAudit)
		{
			store.DeleteHostAudit(hostAudit.HostName, hostAudit.TimeStamp);
			if (hostAudit.Host != null)
			{
				hostAudit.Host.Audits.Remove(hostAudit);
			}
		}

		public string GetHostAuditDir(HostAudit hostAudit)
		{
			return store.GetHostAuditDir(hostAudit.HostName, hostAudit.TimeStamp);
		}

		/// <summary>
		/// The flags and notes kept with the audit in that folder.
		/// </summary>
		public AttributeStore GetAttributeStoreForHostAuditDir(string hostAuditDir)
		{
			AttributeStore attributes = new AttributeStore();
			attributes.AttributeFilePath = Path.Combine(hostAuditDir, "attributes.xml");
			attributes.RefreshData(true);
			return attributes;
		}

		#endregion

		#region Audit commands

		/// <summary>
		/// An audit of the host with a download for each auditor that the host's agent lists. The
		/// agent is not asked here: the list of its auditors is the command's first command.
		/// </summary>
		public HostAuditCommand GetDefaultHostAuditCommand(Host host)
		{
			HostAuditCommand command = NewHostAuditCommand(new DefaultHostAuditCommand(host));
			DeserializeXmlDataScriptCommand list = new DeserializeXmlDataScriptCommand(
				"Getting the auditors of " + host.HostName, "{scheme}://{host}:{port}/auditors", typeof(AuditorInfoList));
			list.HttpClient = command.HttpClient;
			list.Variables = command.Variables;
			command.Commands.Add(list);
			return command;
		}

		/// <summary>
		/// As it runs (on its worker thread), asks the agent for its auditors through its first
		/// command and puts a download of each in that command's place.
		/// </summary>
		private class DefaultHostAuditCommand : HostAuditCommand
		{
			public DefaultHostAuditCommand(Host host) : base(host)
			{
			}

			protected override void BeforeExecute()
			{
				DeserializeXmlDataScriptCommand list = Commands.Count > 0 ? Commands[0] as DeserializeXmlDataScriptCommand : null;
				if (list != null)
				{
					HostAuditScriptBuilder builder = new HostAuditScriptBuilder();
					builder.Auditors = ((AuditorInfoList) list.Run(Variables)).AuditorInfos;
					Commands.RemoveAt(0);
					builder.Build(this);
				}
				base.BeforeExecute();
			}
		}

		private HostAuditCommand NewHostAuditCommand(HostAuditCommand command)
		{
			command.Variables = new RuntimeVariables(variables);
			command.Variables["host"] = command.Name;
			command.ThreadPool = threadPool;
			HttpClient client = new HttpClient(new WebClient());
			client.WebClient.Credentials = credentials;
			client.CredentialsRequired += new EventHandler(HttpClient_CredentialsRequired);
			command.HttpClient = client;
			return command;
		}

		public HostAudit QueueDefaultHostAudit(Host host)
		{
			return Queue(GetDefaultHostAuditCommand(host));
		}

		public HostAudit QueueCustomHostAudit(Host host, CustomScript customScript)
		{
			HostAuditCommand command = NewHostAuditCommand(new HostAuditCommand(host));
			command.DisplayName = customScript.DisplayName ?? customScript.Name;
			CustomHostAuditScriptBuilder builder = new CustomHostAuditScriptBuilder();
			builder.CustomScript = customScript;
			builder.Build(command);
			return Queue(command);
		}

		/// <summary>
		/// Gives the command a new audit of its host in the store, and lists it among the commands.
		/// </summary>
		private HostAudit Queue(HostAuditCommand command)
		{
			Host host = (Host) command.Context;
			HostAudit audit = store.AddHostAudit(host.HostName, DateTime.UtcNow);
			audit.Host = host;
			audit.Command = command;
			command.HostAudit = audit;
			store.UpdateHostAudit(audit);
			allAuditCommands.Add(command);
			return audit;
		}

		/// <summary>
		/// Shows the command's new state to the lists bound to the commands.
		/// </summary>
		public void UpdateAuditCommandsCollection(HostAuditCommand command)
		{
			int index = allAuditCommands.IndexOf(command);
			if (index >= 0)
			{
				allAuditCommands[index] = command;
			}
		}

		/// <summary>
		/// Asks the user for the credentials a host wants, on the thread of the window, and keeps
		/// them for the host; a cancel leaves the request to fail.
		/// </summary>
		private void HttpClient_CredentialsRequired(object sender, EventArgs e)
		{
			CredentialsRequiredEventArgs args = (CredentialsRequiredEventArgs) e;
			if (credentialsUI == null)
			{
				return;
			}
			Uri prefix = new Uri(args.UriPrefix);
			NetworkCredential old = credentials.GetCredential(prefix, args.AuthType);
			string user = old == null ? null : old.UserName;
			string pass = null;
			bool supplied = false;
			SendOrPostCallback ask = delegate
			{
				supplied = credentialsUI.ShowCredentialsUI(args.UriPrefix, ref user, ref pass, true, true);
			};
			if (uiContext != null)
			{
				uiContext.Send(ask, null);
			}
			else
			{
				ask(null);
			}
			if (supplied)
			{
				if (old != null)
				{
					credentials.Remove(prefix, args.AuthType);
				}
				credentials.Add(prefix, args.AuthType, new NetworkCredential(user, pass));
			}
			args.CredentialsSupplied = supplied;
		}

		/// <summary>
		/// The custom scripts in the scripts folder; one that fails to load stands as a
		/// BadCustomScript with its error.
		/// </summary>
		public CustomScript[] GetCustomScripts()
		{
			ArrayList scripts = new ArrayList();
			string dir = variables["scriptsdir"];
			if (!Directory.Exists(dir))
			{
				return new CustomScript[0];
			}
			XmlSerializer serializer = new XmlSerializer(typeof(CustomScript), new Type[] {
				typeof(CustomScript.Audit), typeof(CustomScript.QueueFiles),
				typeof(CustomScript.DownloadQueue), typeof(CustomScript.ClearQueue) });
			string[] files = Directory.GetFiles(dir, "*" + (settings.ScriptExtension ?? ".xml"));
			Array.Sort(files);
			foreach (string path in files)
			{
				try
				{
					using (Stream input = File.OpenRead(path))
					{
						scripts.Add(serializer.Deserialize(input));
					}
				}
				catch (Exception ex)
				{
					log.Warn(path, ex);
					scripts.Add(new BadCustomScript(path, ex));
				}
			}
			return (CustomScript[]) scripts.ToArray(typeof(CustomScript));
		}

		#endregion

		#region Reports, import and deployment

		/// <summary>
		/// Builds the audit's report with the style into report(extension) in its folder.
		/// </summary>
		public void BuildReport(ReportStyle style, HostAudit hostAudit)
		{
			string dir = GetHostAuditDir(hostAudit);
			BuildReport(style, Path.Combine(dir, "report" + style.OutputFileExtension), dir);
		}

		/// <summary>
		/// Applies the style's stylesheet to the data and the flags and notes of the audit in the
		/// folder (projectPath), writes the result to filePath and copies the style's resources
		/// beside it.
		/// </summary>
		public void BuildReport(ReportStyle style, string filePath, string projectPath)
		{
			projectPath = Path.GetFullPath(projectPath).TrimEnd(Path.DirectorySeparatorChar);
			XmlDocument input = new XmlDocument();
			XmlElement root = input.CreateElement("HostAudit");
			root.SetAttribute("host", Path.GetFileName(Path.GetDirectoryName(projectPath)));
			root.SetAttribute("time", Path.GetFileName(projectPath));
			input.AppendChild(root);
			foreach (string path in Directory.GetFiles(projectPath, "*.xml*"))
			{
				string name = Path.GetFileName(path);
				if (!name.EndsWith(".xml") && !name.EndsWith(".xml.gz")) continue;
				XmlDocument part = new XmlDocument();
				try
				{
					using (Stream data = Compression.OpenRead(path))
					{
						part.Load(data);
					}
				}
				catch (XmlException ex)
				{
					log.Warn("Left out of the report: " + path, ex);
					continue;
				}
				root.AppendChild(input.ImportNode(part.DocumentElement, true));
			}

			XslCompiledTransform transform = new XslCompiledTransform();
			transform.Load(variables.Resolve(style.StylesheetPath));
			XsltArgumentList arguments = new XsltArgumentList();
			foreach (DictionaryEntry parameter in style.Parameters.Entries)
			{
				arguments.AddParam((string) parameter.Key, string.Empty, variables.Resolve((string) parameter.Value));
			}
			if (style.NamespaceUri != null)
			{
				arguments.AddExtensionObject(style.NamespaceUri, ReportUtils.Default);
			}
			using (Stream output = File.Create(filePath))
			{
				transform.Transform(input, arguments, output);
			}
			CopyReportResources(style, filePath);
		}

		/// <summary>
		/// Copies the style's resources into their folder beside the report at the path.
		/// </summary>
		public void CopyReportResources(ReportStyle style, string path)
		{
			if (style.StylesheetResourceSourceDir == null) return;
			string source = variables.Resolve(style.StylesheetResourceSourceDir);
			if (!Directory.Exists(source)) return;
			FileUtils.CopyDirectory(source,
				Path.Combine(Path.GetDirectoryName(Path.GetFullPath(path)), style.StylesheetResourceDestDir ?? string.Empty), true, true);
		}

		/// <summary>
		/// A command that imports the data at the path into the importer.
		/// </summary>
		public Command GetImportDataCommand(string path, DataFileInfo dataFileInfo, IImportableData importer)
		{
			return new ImportDataCommand(path, dataFileInfo, importer);
		}

		/// <summary>
		/// A command that copies the agent package into a folder of the target folder.
		/// </summary>
		public DeployAgentCommand GetDeployAgentCommand(string targetFolder)
		{
			return new DeployAgentCommand(variables.Resolve(settings.AgentPackagePath ?? "{appdir}Agent"),
				Path.Combine(targetFolder, settings.AgentTargetDirName ?? "MibeNoAgent"));
		}

		#endregion

		protected override void DisposeManaged()
		{
			threadPool.Dispose();
			base.DisposeManaged();
		}
	}

	/// <summary>
	/// Imports data from a path into an importer.
	/// </summary>
	public class ImportDataCommand : Command
	{
		private string path;
		private DataFileInfo dataFileInfo;
		private IImportableData importer;

		public ImportDataCommand(string path, DataFileInfo dataFileInfo, IImportableData importer)
			: base("import", "Import " + path)
		{
			this.path = path;
			this.dataFileInfo = dataFileInfo;
			this.importer = importer;
		}

		protected override void BeforeExecute()
		{
		}

		protected override void InnerExecute()
		{
			importer.ImportData(path, dataFileInfo);
		}
	}

	/// <summary>
	/// Copies the agent package, the agent with its auditors, libraries and config, into a folder.
	/// </summary>
	public class DeployAgentCommand : Command
	{
		private string packageDir;
		private string targetDir;

		public DeployAgentCommand(string packageDir, string targetDir)
			: base("deploy", "Deploy agent to " + targetDir)
		{
			this.packageDir = packageDir;
			this.targetDir = targetDir;
		}

		public string TargetDir
		{
			get { return targetDir; }
		}

		protected override void BeforeExecute()
		{
			if (!Directory.Exists(packageDir))
			{
				throw new ApplicationException("The agent package is missing: " + packageDir);
			}
		}

		protected override void InnerExecute()
		{
			FileUtils.CopyDirectory(packageDir, targetDir, true, true, new EventHandler(Copy_Progress));
		}

		private void Copy_Progress(object sender, EventArgs e)
		{
			OnProgress(e);
		}
	}

	/// <summary>
	/// A custom script file that failed to load, with its path and error.
	/// </summary>
	public class BadCustomScript : CustomScript
	{
		private string path;
		private Exception exception;

		public BadCustomScript(string path, Exception exception)
		{
			this.path = path;
			this.exception = exception;
			Name = System.IO.Path.GetFileNameWithoutExtension(path);
			DisplayName = Name + " (failed to load)";
		}

		public string Path
		{
			get { return path; }
		}

		public Exception Exception
		{
			get { return exception; }
		}
	}
}
