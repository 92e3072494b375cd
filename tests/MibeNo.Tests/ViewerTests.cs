using System;
using System.Data;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using MibeNo.Foundation;
using MibeNo.UI;
using Xunit;

namespace MibeNo.Tests
{
	/// <summary>
	/// Reviewing an imported audit in the viewer the console makes for the processes (forms under xvfb).
	/// </summary>
	public class ViewerTests : IDisposable
	{
		private readonly string dataDir = Path.Combine(Path.GetTempPath(), "viewer-" + Guid.NewGuid().ToString("N"));

		public void Dispose()
		{
			if (Directory.Exists(dataDir)) Directory.Delete(dataDir, true);
		}

		private AuditDataViewer Open(FirstResponseModel model, HostAudit audit, string auditor = "w32processes")
		{
			IAuditDataViewer[] viewers = new FirstResponseUIBuilder(PlatformDefinition.Win32).GetAuditDataViewers(model);
			AuditDataViewer viewer = (AuditDataViewer) Array.Find(viewers, v => v.AuditorDefinition.AuditorName == auditor);
			viewer.LoadDataOnWorkerThread = false;
			System.Windows.Forms.Form form = new System.Windows.Forms.Form();
			viewer.Dock = System.Windows.Forms.DockStyle.Fill;
			form.Controls.Add(viewer);
			form.Show();
			LoadAuditDataCommand load = new LoadAuditDataCommand("load", "Loading " + auditor);
			load.Model = model;
			load.HostAudit = audit;
			load.AuditDataPath = ((FileHostAuditResult) audit.Results[auditor]).Path;
			viewer.SelectedObject = load;
			viewer.RefreshData(true);
			return viewer;
		}

		private static DataView View(AuditDataViewer viewer)
		{
			return (DataView) typeof(AuditDataViewer).GetField("currentView", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(viewer);
		}

		[Fact]
		public void FlagsNotesFindAndExportOfAnImportedAudit()
		{
			string output = Path.Combine(dataDir, "output");
			CommandLineAuditController local = new CommandLineAuditController();
			local.AuditorManager = new AuditorManager(Agent.GetAuditorManagerSettings());
			local.Start(new Arguments(new string[] { "-o:" + output, "-a:w32processes", "-h:viewed" }));
			using (FirstResponseModel model = new FirstResponseModel(dataDir))
			{
				IImportableData importer = (IImportableData) model.HostAuditStore;
				importer.ImportData(output, importer.ImportableDataFiles[0]);
				model.RefreshData(true);
				HostAudit audit = model.AllHosts["viewed"].Audits[0];

				AuditDataViewer viewer = Open(model, audit);
				DataView view = View(viewer);
				int all = view.Count;
				Assert.True(all > 1);
				string name = (string) view[0]["name"];
				view[0].Row["Flag"] = 3;
				view[0].Row["Note"] = "look here";
				viewer.UpdateData(true);

				viewer.Filter(name);
				Assert.True(viewer.IsFiltered);
				Assert.All(new System.Collections.Generic.List<DataRowView>(Rows(view)), r => Assert.Contains(name, (string) r["name"] + r["path"] + r["arguments"]));
				viewer.Filter("no such process at all");
				Assert.Equal(0, view.Count);
				System.Windows.Forms.Application.DoEvents();
				viewer.ClearResults();
				Assert.Equal(all, view.Count);

				string csv = Path.Combine(dataDir, "flagged.csv");
				DataFileInfo flagged = viewer.ExportableDataFiles[0];
				flagged.ExtensionFilterIndex = 3;
				viewer.ExportData(csv, true, flagged);
				string[] lines = File.ReadAllLines(csv);
				Assert.Equal(2, lines.Length);
				Assert.Contains(name, lines[1]);
				Assert.Contains("look here", lines[1]);

				DataView again = View(Open(model, audit));
				DataRow[] rows = again.Table.Select("Flag = 3");
				Assert.Single(rows);
				Assert.Equal("look here", rows[0]["Note"]);
			}
		}

		[Fact]
		public void DownloadFileSavesTheCompressedFileUnderTheChosenName()
		{
			string remote = Path.Combine(dataDir, "remote"), output = Path.Combine(dataDir, "output"), saved = Path.Combine(dataDir, "a.txt.gz");
			Directory.CreateDirectory(remote);
			File.WriteAllText(Path.Combine(remote, "a.txt"), "remote data");
			CommandLineAuditController local = new CommandLineAuditController();
			local.AuditorManager = new AuditorManager(Agent.GetAuditorManagerSettings());
			local.Start(new Arguments(new string[] { "-o:" + output, "-a:w32files", "-fp:" + remote, "-fn:a.txt", "-h:127.0.0.1" }));
			int port;
			using (WebServerAuditController agent = DaemonTests.StartAgent(Path.Combine(dataDir, "users.xml"), null, out port, "-noauth"))
			using (FirstResponseModel model = new FirstResponseModel(dataDir))
			{
				model.Settings.DefaultRemotePort = port;
				model.UpdateRuntimeVariables(model.Variables);
				IImportableData importer = (IImportableData) model.HostAuditStore;
				importer.ImportData(output, importer.ImportableDataFiles[0]);
				model.RefreshData(true);
				AuditDataViewer viewer = Open(model, model.AllHosts["127.0.0.1"].Audits[0], "w32files");
				viewer.Filter("a.txt");
				System.Threading.ManualResetEvent done = new System.Threading.ManualResetEvent(false);
				viewer.StatusChanged += delegate { done.Set(); };

				// The save dialog as the user leaves it (the compressed choice, its suggested name), in our folder.
				Timer answer = new Timer();
				answer.Tick += delegate
				{
					answer.Stop();
					Form dialog = Application.OpenForms[Application.OpenForms.Count - 1];
					foreach (Control c in dialog.Controls)
					{
						if (c.Text == "a.txt.gz") c.Text = saved;
					}
					dialog.AcceptButton.PerformClick();
				};
				answer.Start();
				((MenuItem) typeof(FileAuditDataViewer).GetField("downloadFileMenuItem", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(viewer)).PerformClick();

				Assert.True(done.WaitOne(10000));
				using (StreamReader text = new StreamReader(new System.IO.Compression.GZipStream(File.OpenRead(saved), System.IO.Compression.CompressionMode.Decompress)))
				{
					Assert.Equal("remote data", text.ReadToEnd());
				}
			}
		}

		private static System.Collections.Generic.IEnumerable<DataRowView> Rows(DataView view)
		{
			foreach (DataRowView row in view) yield return row;
		}
	}
}
