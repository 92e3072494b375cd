/*
 * A Host tied to an IHostAuditStore, which must be set before either method is used. RefreshData
 * can reload the audits from the store and sets each audit's back-link to this host. It then
 * refreshes every audit that supports refreshing. UpdateData writes the host back to the store.
 */
using System;
using System.Xml.Serialization;
using MibeNo.Framework;

namespace MibeNo.Foundation {
	public class BoundHost : Host, IStorageBound, IRefreshableData, IUpdatableData {
		private IHostAuditStore store;

		[XmlIgnore]
		public IHostAuditStore Store {
			get { return store; }
			set { store = value; }
		}

		public void RefreshData(bool reload) {
			if (reload) {
				Audits = Store.GetHostAudits(HostName);

				foreach (HostAudit ha in Audits) {
					// Host is not serialized on HostAudit, so the back-link is set after every
					// reload.
					ha.Host = this;
				}
			}

			foreach (HostAudit ha in Audits) {
				IRefreshableData rd = ha as IRefreshableData;
				if (rd != null) {
					rd.RefreshData(reload);
				}
			}
			if (DataRefreshed != null) {
				DataRefreshed(this, EventArgs.Empty);
			}
		}

		public event EventHandler DataRefreshed;
		public event EventHandler DataUpdated;

		public void UpdateData(bool persistToStorage) {
			Store.UpdateHost(this);
			if (DataUpdated != null) {
				DataUpdated(this, EventArgs.Empty);
			}
		}
	}
}
