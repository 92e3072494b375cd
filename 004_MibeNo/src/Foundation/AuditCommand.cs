namespace MibeNo.Foundation
{
	/// <summary>
	/// A script that audits: its commands fetch the auditors' data.
	/// </summary>
	public class AuditCommand : Script
	{
		public AuditCommand()
		{
		}

		public AuditCommand(string name, string displayName) : base(name, displayName)
		{
		}
	}
}
