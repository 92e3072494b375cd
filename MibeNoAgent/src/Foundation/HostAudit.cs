/*
 * One audit run on a host: its state, the command that started it, its results keyed by auditor
 * name, and the remote clock offset. The Has properties report whether a result exists under a
 * fixed auditor key. UpdateRuntimeVariables publishes the audit time, the host and the folder for
 * this audit's output.
 */
using System;
using System.IO;
using System.Reflection;
using System.Xml.Serialization;

using MibeNo.Framework;

using log4net;

namespace MibeNo.Foundation {
	public class HostAudit : HostAuditItem, IWin32HostAuditData, IRuntimeVariablesProvider {
		private static ILog log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);
		private HostAuditCommand command;
		private string scriptName;
		/// <summary>
		/// Every new audit starts in the New state.
		/// </summary>
		private HostAuditState state = HostAuditState.New;

		/// <summary>
		/// The back-reference is not serialized; BoundHost.RefreshData sets it again after a
		/// reload.
		/// </summary>
		[XmlIgnore] private Host host = null;
		private HostAuditResultCollection results = new HostAuditResultCollection();
		/// <summary>
		/// MaxValue until BoundHostAudit has computed a real offset from the system info.
		/// </summary>
		private TimeSpan remoteTimeOffset = TimeSpan.MaxValue;

		public HostAudit() { }

		public enum HostAuditState {
			New, Running, Cancelled, Finished
		}

		public virtual HostAuditState State {
			get { return state; }
			set { state = value; }
		}

		#region IHostAuditData Members

		[XmlIgnore]
		public virtual Host Host {
			get { return host; }
			set { host = value; }
		}

		public virtual int ResultCount {
			get { return results.Count; }
		}

		[XmlIgnore]
		public virtual HostAuditCommand Command {
			get { return command; }
			set {
				// Copies the command's display name into ScriptName, which is serialized while
				// Command is not, so the name survives a reload. Assigning null leaves ScriptName
				// unchanged.
				command = value;
				if (value != null) {
					ScriptName = value.DisplayName;
				}
			}
		}

		public virtual HostAuditResultCollection Results {
			get { return results; }
			set { results = value; }
		}

		public virtual bool HasFiles {
			// A null lookup result means no auditor result with that key exists; replacing Results
			// changes every Has value.
			get { return results["w32files"] != null; }
		}

		public virtual bool HasRegistry {
			get { return results["w32registry"] != null; }
		}

		public virtual bool HasSystemInfo {
			get { return results["w32system"] != null; }
		}

		public virtual bool HasProcesses {
			get { return results["w32processes"] != null; }
		}

		public virtual bool HasPorts {
			get { return results["w32ports"] != null; }
		}

		public virtual bool HasServices {
			get { return results["w32services"] != null; }
		}

		public virtual bool HasEventLogs {
			get { return results["w32eventlogs"] != null; }
		}

		public virtual bool HasTasks {
			get { return results["w32tasks"] != null; }
		}

		public virtual bool HasIssues {
			get { return results["issues"] != null; }
		}

		public virtual TimeSpan RemoteTimeOffset {
			get { return remoteTimeOffset; }
			set { remoteTimeOffset = value; }
		}

		#endregion

		#region IHostAuditInfo Members

		public string ScriptName {
			get { return scriptName; }
			set { scriptName = value; }
		}

		[XmlIgnore]
		public string Status {
			// Null when no command is attached, for example after deserialization.
			get {
				if (Command != null) {
					return Command.StatusString;
				}
				else {
					return null;
				}
			}
		}

		#endregion

		/// <summary>
		/// A null Command or Host formats as an empty string, giving for example " on srv1".
		/// </summary>
		public override String ToString() {
			return String.Format(
				"{0} on {1}",
				Command,
				Host);
		}

		/// <summary>
		/// audittime and host are set first because hostauditpath reads them back; auditsdir must
		/// already be present. Example: auditsdir C:\audits and host srv1 give C:\audits\srv1\
		/// followed by the formatted time and a trailing backslash.
		/// </summary>
		public void UpdateRuntimeVariables(RuntimeVariables variables) {
			variables["audittime"] = TimeStamp.ToString(GlobalTime.TimeStampFormat);
			variables["host"] = this.HostName;
			variables["hostauditpath"]
				= Path.Combine(
					Path.Combine(
						variables["auditsdir"],
						variables["host"]),
					variables["audittime"]) + "\\";
		}
	}
}
