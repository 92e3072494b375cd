using System;

namespace MibeNo.Foundation {
	/// <summary>
	/// Base for a single result of a host audit, tagged with the auditor that produced it.
	/// </summary>
	public abstract class HostAuditResult {
		private string auditor;

		/// <summary>
		/// The auditor that gathered this information
		/// </summary>
		public String Auditor {
			get { return auditor; }
			set { auditor = value; }
		}
	}
}
