using System;
using System.IO;
using System.Collections.Specialized;

namespace MibeNo.Framework
{
	/// <summary>
	/// Gets the response of the request and audits it
	/// </summary>
	public interface IAuditor : IProgressSource
	{
        /// <summary>
        /// IAuditor redeclares Progress here, so implementers must keep AuditIssue separate from
        /// the inherited IProgressSource event.
        /// </summary>
        event System.EventHandler AuditIssue;
		AuditorInfo AuditorInfo { get; }
		/// <summary>
		/// Signature does not say whether parameters may be null.
		/// </summary>
		string GetResponse(string resource, NameValueCollection parameters);
		string ContentType { get; }
		void Audit(System.IO.Stream output, NameValueCollection parameters);
	}
}
