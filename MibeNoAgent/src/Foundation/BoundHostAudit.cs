/*
 * A HostAudit tied to a store. RefreshData loads its results from the store when asked to or when
 * none are held. It then reads the w32system result file to get SystemInfoItem and computes the
 * offset between local and remote clocks.
 */
using System;
using System.IO;
using System.Reflection;
using System.Xml;
using System.Xml.Serialization;

using MibeNo.Framework;

using log4net;

namespace MibeNo.Foundation {
	public class BoundHostAudit : HostAudit, IStorageBound, IRefreshableData, IUpdatableData {
		private static ILog log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

    private IHostAuditStore store;
    private SystemInfoItem hostSystemInfo = null;
		/// <summary>
		/// Results key of the system-info result file.
		/// </summary>
		private string systemInfoResultAuditorName = "w32system";

    public BoundHostAudit() { }

		[XmlIgnore]
		public IHostAuditStore Store {
			get { return store; }
			set { store = value; }
		}

		public SystemInfoItem HostSystemInfo {
			get { return hostSystemInfo; }
			set { hostSystemInfo = value; }
		}

		/// <summary>
		/// Reads the compressed result file, expects a SystemInfo start element, and deserializes
		/// the SystemInfoItem after it. Any failure is logged at debug level only, so
		/// hostSystemInfo may be set while RemoteTimeOffset keeps its old value.
		/// </summary>
		private void RefreshSystemInfo() {
			try {
				if (!HasSystemInfo) {
					return;
				}

				FileHostAuditResult result = Results[systemInfoResultAuditorName] as FileHostAuditResult;
				if (result == null) {
					return;
				}

				using (Stream s = Compression.OpenRead(result.Path)) {
					XmlTextReader r = new XmlTextReader(s, XmlNodeType.Element, null);
					r.XmlResolver = null;
					r.ReadStartElement("SystemInfo");
					hostSystemInfo = (SystemInfoItem) Xml.Deserialize(r, typeof(SystemInfoItem));
				}

				DateTime remoteTime = DateTime.Parse(hostSystemInfo.date);
				DateTime localTime = this.HostSystemInfo.EntityCreated.ToLocalTime();
				// Example: entity created at 10:05 local time and remote date 10:00 gives an
				// offset of +5 minutes.
				RemoteTimeOffset = localTime - remoteTime;
			}
			catch (Exception ex) {
				log.Debug(ex);
			}
		}

    public void RefreshData(bool reload) {
      // Reloaded results make the cached system info stale, so it is cleared and read again below.
      if (reload || (this.Results == null) || (this.Results.Count == 0)) {
        Results = store.GetHostAuditResults(this.HostName, this.TimeStamp);
        HostSystemInfo = null;
      }

      if (hostSystemInfo == null) {
        RefreshSystemInfo();
      }

      if (DataRefreshed != null) {
        DataRefreshed(this, EventArgs.Empty);
      }
    }

    public event EventHandler DataRefreshed;

    public event EventHandler DataUpdated;

    public void UpdateData(bool persistToStorage) {
      if (DataUpdated != null) {
        DataUpdated(this, EventArgs.Empty);
      }
    }
  }
}
