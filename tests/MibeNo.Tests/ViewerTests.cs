using System;
using System.Data;
using System.IO;
using System.Reflection;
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

		private AuditDataViewer Open(FirstResponseModel model, HostAudit audit)
		{
			IAuditDataViewer[] viewers = new FirstResponseUIBuilder(PlatformDefinition.Win32).GetAuditDataViewers(model);
			AuditDataViewer viewer = (AuditDataViewer) Array.Find(viewers, v => v.AuditorDefinition.AuditorName == "w32processes");
			viewer.LoadDataOnWorkerThread = false;
			System.Windows.Forms.Form form = new System.Windows.Forms.Form();
			viewer.Dock = System.Windows.Forms.DockStyle.Fill;
			form.Controls.Add(viewer);
			form.Show();
			LoadAuditDataCommand load = new LoadAuditDataCommand("load", "Loading processes");
			load.Model = model;
			load.HostAudit = audit;
			load.AuditDataPath = ((FileHostAuditResult) audit.Results["w32processes"]).Path;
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

		private static System.Collections.Generic.IEnumerable<DataRowView> Rows(DataView view)
		{
			foreach (DataRowView row in view) yield return row;
		}
	}
}
