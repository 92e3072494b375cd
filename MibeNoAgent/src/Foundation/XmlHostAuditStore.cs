/*
 * Keeps hosts and their audits as folders on disk and builds bound objects from them on request. A
 * host exists when its folder does, and an audit exists when its time-named folder does. An
 * audit's state comes from audit.xml, but its results are rebuilt each time by scanning the folder
 * for auditors' files. AddHostAudit and UpdateHostAudit refresh Results before rewriting
 * audit.xml, so files copied in before an update are counted. ImportData walks a folder tree, adds
 * hosts and audits, copies the files in and then updates each audit.
 */
using System;
using System.Data;
using System.IO;
using MibeNo.Framework;

namespace MibeNo.Foundation
{
	/// <summary>
	/// Hosts and their audits kept on disk: a folder per host under the base folder, and in it a
	/// folder per audit named by its time (GlobalTime.TimeStampFormat), holding the auditors' files
	/// and audit.xml with the audit's state. The auditors' files are the audit's results.
	/// </summary>
	public class XmlHostAuditStore : HostAuditStore, IHostAuditStore, IImportableData
	{
		private const string auditFileName = "audit.xml";
		/// <summary>
		/// These extra types let the serializer for HostAudit write and read a BoundHostAudit and
		/// its FileHostAuditResult results as that base type.
		/// </summary>
		private static readonly Type[] auditTypes = new Type[] { typeof(BoundHostAudit), typeof(FileHostAuditResult) };
		private string baseDir;

		public XmlHostAuditStore(PlatformDefinition platform, string baseDir) : base(platform)
		{
			this.baseDir = baseDir;
			// Creating the base folder up front lets GetAllHosts list it before any host has been
			// added.
			Directory.CreateDirectory(baseDir);
		}

		public string BaseDir
		{
			get { return baseDir; }
		}

		public string GetHostDir(string hostName)
		{
			return Path.Combine(baseDir, hostName);
		}

		public string GetHostAuditDir(string hostName, DateTime timeStamp)
		{
			// GetHostAudits parses folder names back with the same format, so both must use one
			// format.
			return Path.Combine(GetHostDir(hostName), timeStamp.ToString(GlobalTime.TimeStampFormat));
		}

		public HostCollection GetAllHosts()
		{
			HostCollection hosts = new HostCollection();
			// Every subfolder counts as a host, whatever it holds.
			foreach (string dir in Directory.GetDirectories(baseDir))
			{
				hosts.Add(GetHost(Path.GetFileName(dir)));
			}
			return hosts;
		}

		public Host GetHost(string hostName)
		{
			if (!Directory.Exists(GetHostDir(hostName)))
			{
				return null;
			}
			// No host data is read from disk; the bound host carries only its name and this store.
			BoundHost host = new BoundHost();
			host.HostName = hostName;
			host.Store = this;
			return host;
		}

		public Host AddHost(string hostName)
		{
			// CreateDirectory does nothing for a folder that already exists, so adding an existing
			// host just returns it.
			Directory.CreateDirectory(GetHostDir(hostName));
			return GetHost(hostName);
		}

		public void UpdateHost(Host host)
		{
			Directory.CreateDirectory(GetHostDir(host.HostName));
		}

		public void DeleteHost(string hostName)
		{
			Directory.Delete(GetHostDir(hostName), true);
		}

		public override HostAuditCollection GetHostAudits(Host host)
		{
			return GetHostAudits(host.HostName);
		}

		public HostAuditCollection GetHostAudits(string hostName)
		{
			HostAuditCollection audits = new HostAuditCollection();
			foreach (string dir in Directory.GetDirectories(GetHostDir(hostName)))
			{
				string name = Path.GetFileName(dir);
				// Folders whose names are not timestamps in this format are skipped.
				if (GlobalTime.CanParse(name, GlobalTime.TimeStampFormat))
				{
					audits.Add(GetHostAudit(hostName, GlobalTime.Parse(name, GlobalTime.TimeStampFormat)));
				}
			}
			return audits;
		}

		/// <summary>
		/// The audit as audit.xml keeps it, or a new one where the folder has none (imported data).
		/// </summary>
		public HostAudit GetHostAudit(string hostName, DateTime timeStamp)
		{
			string dir = GetHostAuditDir(hostName, timeStamp);
			if (!Directory.Exists(dir))
			{
				return null;
			}
			string path = Path.Combine(dir, auditFileName);
			BoundHostAudit audit;
			if (File.Exists(path))
			{
				// The stored element must be a BoundHostAudit for this cast to hold.
				audit = (BoundHostAudit) Xml.Deserialize(path, typeof(HostAudit), auditTypes);
			}
			else
			{
				audit = new BoundHostAudit();
				// A folder without audit.xml is taken as a finished audit.
				audit.State = HostAudit.HostAuditState.Finished;
			}
			// Name, time, store and results come from the folder and not the file, so they always
			// match where the audit lives.
			audit.HostName = hostName;
			audit.TimeStamp = timeStamp;
			audit.Store = this;
			audit.Results = GetHostAuditResults(hostName, timeStamp);
			return audit;
		}

		public HostAudit AddHostAudit(string hostName, DateTime timeStamp)
		{
			BoundHostAudit audit = new BoundHostAudit();
			audit.HostName = hostName;
			audit.TimeStamp = timeStamp;
			audit.Store = this;
			Directory.CreateDirectory(GetHostAuditDir(hostName, timeStamp));
			// The folder must already exist, because the first audit.xml is written inside it.
			UpdateHostAudit(audit);
			return audit;
		}

		public void UpdateHostAudit(HostAudit hostAudit)
		{
			hostAudit.Results = GetHostAuditResults(hostAudit.HostName, hostAudit.TimeStamp);
			Xml.Serialize(Path.Combine(GetHostAuditDir(hostAudit.HostName, hostAudit.TimeStamp), auditFileName),
				hostAudit, typeof(HostAudit), auditTypes);
		}

		public void DeleteHostAudit(string hostName, DateTime timeStamp)
		{
			Directory.Delete(GetHostAuditDir(hostName, timeStamp), true);
		}

		/// <summary>
		/// One result for each auditor's file in the audit's folder, "auditor.xml" or "auditor.xml.gz".
		/// </summary>
		public HostAuditResultCollection GetHostAuditResults(string hostName, DateTime timeStamp)
		{
			HostAuditResultCollection results = new HostAuditResultCollection();
			// The "*.xml*" pattern also matches audit.xml and names like "a.xml.bak"; the checks
			// below keep only ".xml" or ".xml.gz" files of a known loader.
			foreach (string path in Directory.GetFiles(GetHostAuditDir(hostName, timeStamp), "*.xml*"))
			{
				string name = Path.GetFileName(path);
				string auditor = PathUtils.GetFilenameWithoutCompleteExtension(name);
				if (name == auditFileName || !DataLoader.Loaders.Contains(auditor)
					|| !(name.EndsWith(".xml") || name.EndsWith(".xml.gz")))
				{
					continue;
				}
				// A later file with the same auditor name, such as x.xml after x.xml.gz, replaces
				// the earlier one, which leaves one result per auditor.
				results[auditor] = new FileHostAuditResult(auditor, path);
			}
			return results;
		}

		#region Import

		public string ImportableDataDisplayName
		{
			get { return "Import the audits of an agent's output folder (-o)"; }
		}

		public DataFileInfo[] ImportableDataFiles
		{
			get
			{
				DataFileInfo folder = new DataFileInfo(ImportableDataDisplayName, null, null);
				folder.SelectMode = DataFileInfo.FileSelectMode.SingleFolder;
				return new DataFileInfo[] { folder };
			}
		}

		/// <summary>
		/// Takes in the agent's output: a folder of auditors' files becomes an audit of the host its
		/// parent folder names, at the time its own name gives (else now); a folder without such
		/// files is searched for them.
		/// </summary>
		public void ImportData(string path, DataFileInfo dataFileInfo)
		{
			string[] files = Directory.GetFiles(path, "*.xml*");
			// Only folders with no matching files are searched, so a folder's own files stop the
			// search below it.
			if (files.Length == 0)
			{
				foreach (string dir in Directory.GetDirectories(path))
				{
					ImportData(dir, dataFileInfo);
				}
				return;
			}
			// The trim makes "out\web1\stamp\" yield "stamp" and not an empty name.
			string name = Path.GetFileName(Path.GetFullPath(path).TrimEnd(Path.DirectorySeparatorChar));
			DateTime timeStamp = GlobalTime.CanParse(name, GlobalTime.TimeStampFormat)
				? GlobalTime.Parse(name, GlobalTime.TimeStampFormat) : DateTime.UtcNow;
			// For "out\web1\stamp" the host is "web1".
			string host = Path.GetFileName(Path.GetDirectoryName(Path.GetFullPath(path).TrimEnd(Path.DirectorySeparatorChar)));
			AddHost(host);
			HostAudit audit = AddHostAudit(host, timeStamp);
			foreach (string file in files)
			{
				// Files are overwritten; an audit.xml copied from the source is replaced by the
				// update below.
				File.Copy(file, Path.Combine(GetHostAuditDir(host, timeStamp), Path.GetFileName(file)), true);
			}
			audit.State = HostAudit.HostAuditState.Finished;
			audit.ScriptName = "Imported from " + path;
			// This update also picks up the copied files as results.
			UpdateHostAudit(audit);
		}

		public void ImportData(Stream input, DataFileInfo dataFileInfo)
		{
			throw new NotSupportedException("Audits are imported from a folder");
		}

		#endregion

		public override void SummarizeHostAudit(PlatformDefinition platform, DataTable table, HostAudit audit)
		{
			DataRow row = table.NewRow();
			row["Time"] = audit.TimeStamp;
			row["HostAudit"] = audit;
			foreach (AuditorDefinition ad in platform.AuditorDefinitions.Values)
			{
				// The table must already have Time, HostAudit and one column per auditor name;
				// each auditor's cell tells whether a result exists.
				row[ad.AuditorName] = audit.Results[ad.AuditorName] != null;
			}
			table.Rows.Add(row);
		}

		public override DataTable GetHostAuditData(HostAudit hostAudit, string auditor)
		{
			// A result that is not file-based gives null, as a missing one does.
			FileHostAuditResult result = hostAudit.Results[auditor] as FileHostAuditResult;
			if (result == null)
			{
				return null;
			}
			DataTable table = new DataTable();
			DataLoader.Load(table, result.Path);
			return table;
		}
	}
}
