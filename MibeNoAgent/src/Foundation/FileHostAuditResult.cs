namespace MibeNo.Foundation
{
	/// <summary>
	/// A result of a host audit kept in a file: the auditor's data as the agent sent it.
	/// </summary>
	public class FileHostAuditResult : HostAuditResult
	{
		private string path;

		public FileHostAuditResult()
		{
		}

		public FileHostAuditResult(string auditor, string path)
		{
			Auditor = auditor;
			this.path = path;
		}

		public string Path
		{
			get { return path; }
			set { path = value; }
		}
	}
}
