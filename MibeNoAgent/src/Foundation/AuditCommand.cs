/*
 * Before the script runs, each command that needs an HTTP client and has none receives this
 * script's client. Each function that is not itself a script is given this script's variables,
 * while nested scripts keep their own. Only then does the base preparation run.
 */
namespace MibeNo.Foundation
{
	/// <summary>
	/// A script that audits a host: its commands share its variables and its HTTP client.
	/// </summary>
	public class AuditCommand : Script, IRequireHttpClient
	{
		private IHttpClient httpClient;

		public AuditCommand()
		{
		}

		public AuditCommand(string name, string displayName) : base(name, displayName)
		{
		}

		[System.Xml.Serialization.XmlIgnore]
		public IHttpClient HttpClient
		{
			get { return httpClient; }
			set { httpClient = value; }
		}

		protected override void BeforeExecute()
		{
			foreach (Command command in Commands)
			{
				IRequireHttpClient client = command as IRequireHttpClient;
				if (client != null && client.HttpClient == null)
				{
					client.HttpClient = httpClient;
				}
				Function function = command as Function;
				if (function != null && !(command is Script))
				{
					function.Variables = Variables;
				}
			}
			base.BeforeExecute();
		}
	}
}
