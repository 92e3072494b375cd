/*
 * Drives the console model against a temporary data folder and, where an audit needs one, an agent
 * daemon on loopback started by the test. Helpers build a model aimed at the agent's port, run the
 * agent's local audit into a folder, import that folder into the store, and flag process rows as
 * the viewer does. The tests check several things: hosts, audits and settings persist across model
 * instances; credential prompts repeat until they succeed or are cancelled; audits fail when the
 * agent is missing or silent; imports produce reports; and a deployed agent runs.
 */
using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using MibeNo.Foundation;
using MibeNo.Framework;
using Xunit;

namespace MibeNo.Tests
{
	/// <summary>
	/// The console's model: its store of hosts and audits, audits through an agent, import and reports.
	/// </summary>
	public class ModelTests : IDisposable
	{
		/// <summary>
		/// Each test gets its own folder, because xunit makes a new instance per test and the GUID
		/// makes the name unique.
		/// </summary>
		private readonly string dataDir = Path.Combine(Path.GetTempPath(), "model-" + Guid.NewGuid().ToString("N"));
		/// <summary>
		/// Only StartAgent sets this, so tests that run no agent leave it null.
		/// </summary>
		private WebServerAuditController agent;

		public ModelTests()
		{
			// Credential prompts go straight to the test's prompt, not through xunit's context.
			SynchronizationContext.SetSynchronizationContext(null);
		}

		public void Dispose()
		{
			// The agent's users file lives inside dataDir, so the agent is stopped before the
			// folder is removed.
			if (agent != null) agent.Dispose();
			if (Directory.Exists(dataDir)) Directory.Delete(dataDir, true);
		}

		/// <summary>Answers with the passwords in turn, then cancels.</summary>
		private class Prompt : FirstResponseModel.ICredentialsUI
		{
			/// <summary>
			/// These are the answers, given in order; Asked counts the answers already given.
			/// </summary>
			public string[] Passwords;
			public int Asked;

			public bool ShowCredentialsUI(string realm, ref string user, ref string pass, bool userRequired, bool passRequired)
			{
				// Once the list is used up, returning false cancels the prompt without raising
				// Asked, so an empty list leaves Asked at 0.
				if (Asked >= Passwords.Length) return false;
				user = "alice";
				pass = Passwords[Asked++];
				return true;
			}
		}

		/// <summary>An agent daemon on loopback with the user alice, without the service auditor Mono lacks.</summary>
		private int StartAgent()
		{
			AuditorManagerSettings settings = Agent.GetAuditorManagerSettings();
			// Drops every auditor type whose name contains "ServicesAuditor".
			settings.PublicAuditorTypes = Array.FindAll(settings.PublicAuditorTypes, t => !t.Contains("ServicesAuditor"));
			Directory.CreateDirectory(dataDir);
			int port;
			// The daemon's users file is placed in the test folder, and the port it listens on
			// comes back through the out parameter.
			agent = DaemonTests.StartAgent(Path.Combine(dataDir, "users.xml"), new AuditorManager(settings), out port);
			return port;
		}

		private FirstResponseModel NewModel(int port)
		{
			FirstResponseModel model = new FirstResponseModel(dataDir);
			model.Settings.DefaultRemotePort = port;
			// The runtime variables are refreshed after the port changes, so values such as "port"
			// follow the new setting.
			model.UpdateRuntimeVariables(model.Variables);
			return model;
		}

		/// <summary>Runs the agent's local audit (-o) into the output folder with the switches.</summary>
		internal static void AuditLocally(string output, params string[] switches)
		{
			CommandLineAuditController local = new CommandLineAuditController();
			local.AuditorManager = new AuditorManager(Agent.GetAuditorManagerSettings());
			// The output switch goes first. For example, the switches "-a:w32processes" and
			// "-h:imported" become "-o:<output> -a:w32processes -h:imported".
			local.Start(new Arguments(System.Linq.Enumerable.ToArray(System.Linq.Enumerable.Prepend(switches, "-o:" + output))));
		}

		/// <summary>Imports an agent's output folder into the model's store, as File > Import does.</summary>
		internal static void Import(FirstResponseModel model, string output)
		{
			// The store itself does the importing, and the first kind of importable data is used.
			IImportableData importer = (IImportableData) model.HostAuditStore;
			importer.ImportData(output, importer.ImportableDataFiles[0]);
		}

		/// <summary>Flag 3 on the audit's first processes, the first with a note, as the viewer stores them.</summary>
		internal static AttributeStore FlagProcesses(FirstResponseModel model, HostAudit audit, int rows, out System.Data.DataTable table)
		{
			table = new System.Data.DataTable();
			model.DataLoader.Load(table, ((FileHostAuditResult) audit.Results["w32processes"]).Path);
			table.Columns.Add("Flag", typeof(int));
			table.Columns.Add("Note", typeof(string));
			// Accepting the changes marks the loaded rows Unchanged, so the Flag and Note edits
			// below show up as modifications.
			table.AcceptChanges();
			// rows must not exceed the table's row count, or the indexer throws.
			for (int i = 0; i < rows; i++) table.Rows[i]["Flag"] = 3;
			table.Rows[0]["Note"] = "look here";
			// The attributes are kept per audit folder; callers call UpdateData on the result to
			// write them.
			AttributeStore attributes = model.GetAttributeStoreForHostAuditDir(model.GetHostAuditDir(audit));
			attributes.StoreAttributes("w32processes", table);
			return attributes;
		}

		[Fact]
		public void HostsAndAuditsStayInTheStoreAcrossModels()
		{
			using (FirstResponseModel model = new FirstResponseModel(dataDir))
			{
				// The store is loaded before hosts are added.
				model.RefreshData(true);
				model.AddHost("alpha");
				Host beta = model.AddHost("10.1.2.3");
				HostAudit audit = model.HostAuditStore.AddHostAudit("alpha", new DateTime(2026, 1, 2, 3, 4, 5, 6));
				audit.State = HostAudit.HostAuditState.Finished;
				audit.ScriptName = "Default";
				model.HostAuditStore.UpdateHostAudit(audit);
				// Writing the system-info file here is what makes the reloaded audit report
				// HasSystemInfo while HasProcesses stays false.
				File.WriteAllText(Path.Combine(model.GetHostAuditDir(audit), "w32system.xml"), "<SystemInfo />");
				model.DeleteHost(beta);
				Assert.Equal(new object[] { "alpha" }, new System.Collections.ArrayList(model.AllHosts.Keys).ToArray());
			}
			// A second model on the same folder sees only what the first one persisted.
			using (FirstResponseModel model = new FirstResponseModel(dataDir))
			{
				model.RefreshData(true);
				Host alpha = model.AllHosts["alpha"];
				// A missing host reads as null instead of throwing.
				Assert.Null(model.AllHosts["10.1.2.3"]);
				HostAudit audit = alpha.Audits[0];
				Assert.Equal(new DateTime(2026, 1, 2, 3, 4, 5, 6), audit.TimeStamp);
				Assert.Equal(HostAudit.HostAuditState.Finished, audit.State);
				Assert.Equal("Default", audit.ScriptName);
				Assert.True(audit.HasSystemInfo);
				Assert.False(audit.HasProcesses);
				model.DeleteHostAudit(audit);
				Assert.Empty(model.HostAuditStore.GetHostAudits("alpha"));
			}
		}

		[Fact]
		public void SettingsAreSavedWithTheirVersionAndLoadedBack()
		{
			using (FirstResponseModel model = new FirstResponseModel(dataDir))
			{
				// 22201 is the default port before anything is saved.
				Assert.Equal(22201, model.Settings.DefaultRemotePort);
				model.Settings.DefaultRemotePort = 23456;
				model.SaveSettings();
			}
			using (FirstResponseModel model = new FirstResponseModel(dataDir))
			{
				Assert.Equal(23456, model.Settings.DefaultRemotePort);
				Assert.Equal(FirstResponseSettings.RequiresVersion, model.Settings.Version);
				// Loading the settings also fills the "port" variable with the saved value.
				Assert.Equal("23456", model.Variables["port"]);
				Assert.Equal(7, model.Settings.UiStyle.FlagStyleSet.Count);
			}
		}

		[Fact]
		public void DefaultAuditFetchesEachAuditorAfterACredentialRetry()
		{
			using (FirstResponseModel model = NewModel(StartAgent()))
			{
				Prompt prompt = new Prompt();
				prompt.Passwords = new string[] { "wrong", "secret" };
				model.CredentialsUI = prompt;
				HostAudit audit = model.QueueDefaultHostAudit(model.AddHost("127.0.0.1"));
				// Queuing alone does not contact the agent, so no prompt has been shown yet.
				Assert.Equal(0, prompt.Asked);
				Assert.True(model.AllAuditCommands.Contains(audit.Command));

				// The checks that follow read the results straight away, so this call finishes the
				// audit before it returns.
				audit.Command.Start(false);

				string dir = model.GetHostAuditDir(audit);
				Assert.True(File.Exists(Path.Combine(dir, "w32processes.xml.gz")));
				// Each fetched file comes with a sidecar file that starts with "md5: ".
				Assert.StartsWith("md5: ", File.ReadAllText(Path.Combine(dir, "w32processes.xml.gz.md5")));
				HostAudit stored = model.HostAuditStore.GetHostAudit("127.0.0.1", audit.TimeStamp);
				Assert.True(stored.HasSystemInfo && stored.HasProcesses && stored.HasPorts);
				// The first password is rejected and the second accepted, which makes two prompts.
				Assert.Equal(2, prompt.Asked);
			}
		}

		[Fact]
		public void CancelledCredentialsFailTheAudit()
		{
			using (FirstResponseModel model = NewModel(StartAgent()))
			{
				Prompt prompt = new Prompt();
				prompt.Passwords = new string[0];
				model.CredentialsUI = prompt;
				HostAudit audit = model.QueueDefaultHostAudit(model.AddHost("localhost"));
				// The prompt cancels at once, so the audit fails with the web error and Asked
				// stays 0.
				Assert.Throws<WebException>(() => audit.Command.Start(false));
				Assert.Equal(0, prompt.Asked);
			}
		}

		[Fact]
		public void DefaultAuditAsksTheAgentOnlyWhenItRuns()
		{
			// Nothing listens on a free port, yet queuing still succeeds; the failure only appears
			// when the audit starts.
			using (FirstResponseModel model = NewModel(DaemonTests.FreePort()))
			{
				HostAudit audit = model.QueueDefaultHostAudit(model.AddHost("127.0.0.1"));
				Assert.Throws<WebException>(() => audit.Command.Start(false));
				Assert.True(audit.Command.IsFailed);
			}
		}

		[Fact]
		public void AnAuditWaitingForThePoolShowsNoElapsedTime()
		{
			// An agent that takes the connection and never answers keeps the pool's one thread busy.
			TcpListener silent = new TcpListener(IPAddress.Loopback, 0);
			silent.Start();
			using (FirstResponseModel model = NewModel(((IPEndPoint) silent.LocalEndpoint).Port))
			{
				Host host = model.AddHost("127.0.0.1");
				HostAudit first = model.QueueDefaultHostAudit(host), waiting = model.QueueDefaultHostAudit(host);
				first.Command.Start();
				waiting.Command.Start();
				// The second audit is still waiting for the pool's thread, so no time has been
				// counted for it.
				Assert.Equal(TimeSpan.Zero, waiting.Command.Elapsed);
				// Stopping the listener lets the first audit fail, which frees the thread for the
				// waiting one, and that one then fails too.
				silent.Stop();
				Assert.True(SpinWait.SpinUntil(() => waiting.Command.IsFailed, 30000));
				// Elapsed is measured from when the waiting audit actually started, so it stays
				// under a minute.
				Assert.InRange(waiting.Command.Elapsed, TimeSpan.Zero, TimeSpan.FromMinutes(1));
			}
		}

		[Fact]
		public void AHostWithoutANameIsRefused()
		{
			using (FirstResponseModel model = new FirstResponseModel(dataDir))
			{
				Assert.Throws<ApplicationException>(() => model.AddHost(null));
				// The refused host leaves the host list empty.
				Assert.Empty(model.AllHosts);
			}
		}

		[Fact]
		public void ImportMakesAnAuditOfTheAgentOutputsHostAndBuildsItsReport()
		{
			string output = Path.Combine(dataDir, "output");
			// Runs a local audit of the processes only, recording the host name "imported".
			AuditLocally(output, "-a:w32processes", "-h:imported");
			using (FirstResponseModel model = new FirstResponseModel(dataDir))
			{
				IImportableData importer = (IImportableData) model.HostAuditStore;
				model.GetImportDataCommand(output, importer.ImportableDataFiles[0], importer).Start(false);
				model.RefreshData(true);
				HostAudit audit = model.AllHosts["imported"].Audits[0];
				Assert.True(audit.HasProcesses && audit.HasSystemInfo);

				string dir = model.GetHostAuditDir(audit);
				System.Data.DataTable table;
				// One row is flagged and noted, and the attributes are saved so the report can
				// include them.
				FlagProcesses(model, audit, 1, out table).UpdateData(true);

				model.BuildReport(model.Settings.ReportStyles[0], audit);
				string report = File.ReadAllText(Path.Combine(dir, "report.htm"));
				Assert.Contains("look here", report);
				// The report shows the flagged row's name field in bold.
				Assert.Contains("<b>name</b>: " + table.Rows[0]["name"], report);
				Assert.True(File.Exists(Path.Combine(dir, "Resources", "report.css")));
			}
		}

		[Fact]
		public void DeployedAgentRunsFromItsNewFolder()
		{
			string target = Path.Combine(dataDir, "deploy");
			Directory.CreateDirectory(target);
			using (FirstResponseModel model = new FirstResponseModel(dataDir))
			{
				DeployAgentCommand deploy = model.GetDeployAgentCommand(target);
				deploy.Start(false);
				Assert.Equal(Path.Combine(target, "MibeNoAgent"), deploy.TargetDir);
				// Run again, the span read while it copies starts from the new start.
				TimeSpan during = TimeSpan.MinValue;
				deploy.Progress += delegate { during = deploy.Elapsed; };
				deploy.Start(false);
				Assert.InRange(during, TimeSpan.Zero, TimeSpan.FromMinutes(1));
				// Copying a folder that does not exist creates no target.
				FileUtils.CopyDirectory(Path.Combine(dataDir, "missing"), Path.Combine(dataDir, "copy"), true, true);
				Assert.False(Directory.Exists(Path.Combine(dataDir, "copy")));
				System.Diagnostics.ProcessStartInfo start = new System.Diagnostics.ProcessStartInfo(
					"mono", "MibeNoAgent.exe -o -l");
				start.WorkingDirectory = deploy.TargetDir;
				start.UseShellExecute = false;
				start.RedirectStandardOutput = true;
				start.RedirectStandardError = true;
				using (System.Diagnostics.Process agent = System.Diagnostics.Process.Start(start))
				{
					// Standard output is read to the end before waiting for exit, so a full pipe
					// cannot block the child.
					string listed = agent.StandardOutput.ReadToEnd();
					agent.WaitForExit();
					// Listed auditor names start with a tab.
					Assert.Contains("\tw32processes", listed);
					Assert.Equal(0, agent.ExitCode);
				}
			}
		}
	}
}
