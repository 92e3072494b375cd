/*
 * Drives the processes and files viewers against audits imported into a temp model, the way the
 * main window does. Open builds the console's viewers, picks one by auditor name, shows it on a
 * form with loading kept on the calling thread, and then calls Select. Select hands the viewer a
 * load command for the audit's data file. Private grid and view state is read by reflection, so
 * the tests can compare what the DataView holds with what the grid paints. The tests cover flags,
 * notes, filtering and CSV export surviving a reopen, the grid after a switch to a smaller audit
 * or another host, and a download from a loopback agent through the save dialog.
 */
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
			// Loading on the calling thread lets RefreshData finish before Select returns, so the
			// view can be read at once.
			viewer.LoadDataOnWorkerThread = false;
			System.Windows.Forms.Form form = new System.Windows.Forms.Form();
			viewer.Dock = System.Windows.Forms.DockStyle.Fill;
			form.Controls.Add(viewer);
			form.Show();
			Select(viewer, model, audit, true, auditor);
			return viewer;
		}

		/// <summary>Hands the viewer an audit's data as the window does when an audit is selected.</summary>
		private static void Select(AuditDataViewer viewer, FirstResponseModel model, HostAudit audit, bool reload, string auditor = "w32processes")
		{
			LoadAuditDataCommand load = new LoadAuditDataCommand("load", "Loading " + auditor);
			load.Model = model;
			load.HostAudit = audit;
			// The data comes from the file result the imported audit stores for that auditor.
			load.AuditDataPath = ((FileHostAuditResult) audit.Results[auditor]).Path;
			viewer.SelectedObject = load;
			viewer.RefreshData(reload);
		}

		/// <summary>The rows the grid paints (Mono's count); painting them must not fail.</summary>
		private static int Shown(AuditDataViewer viewer)
		{
			// Drawing the grid to a bitmap forces a paint, so a paint error throws here; DoEvents
			// then runs pending layout before the row count is read.
			System.Windows.Forms.DataGrid grid = (System.Windows.Forms.DataGrid) typeof(AuditDataViewer).GetField("auditDataGrid", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(viewer);
			using (System.Drawing.Bitmap bitmap = new System.Drawing.Bitmap(grid.Width, grid.Height))
				grid.DrawToBitmap(bitmap, grid.ClientRectangle);
			System.Windows.Forms.Application.DoEvents();
			// RowsCount is the grid's non-public row count, read by reflection.
			return (int) typeof(System.Windows.Forms.DataGrid).GetProperty("RowsCount", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(grid);
		}

		private static DataView View(AuditDataViewer viewer)
		{
			return (DataView) typeof(AuditDataViewer).GetField("currentView", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(viewer);
		}

		[Fact]
		public void FlagsNotesFindAndExportOfAnImportedAudit()
		{
			string output = Path.Combine(dataDir, "output");
			ModelTests.AuditLocally(output, "-a:w32processes", "-h:viewed");
			using (FirstResponseModel model = new FirstResponseModel(dataDir))
			{
				ModelTests.Import(model, output);
				model.RefreshData(true);
				HostAudit audit = model.AllHosts["viewed"].Audits[0];

				AuditDataViewer viewer = Open(model, audit);
				DataView view = View(viewer);
				int all = view.Count;
				Assert.True(all > 1);
				string name = (string) view[0]["name"];
				// The flag and note are written straight into the table row and saved by
				// UpdateData; the reopen at the end checks that they were stored.
				view[0].Row["Flag"] = 3;
				view[0].Row["Note"] = "look here";
				viewer.UpdateData(true);

				viewer.Filter(name);
				Assert.True(viewer.IsFiltered);
				// Every remaining row must hold the text in its name, path or arguments.
				Assert.All(new System.Collections.Generic.List<DataRowView>(Rows(view)), r => Assert.Contains(name, (string) r["name"] + r["path"] + r["arguments"]));
				viewer.Filter("no such process at all");
				Assert.Equal(0, view.Count);
				RichTextBox sectionNotes = (RichTextBox) typeof(AuditDataViewer).GetField("notesTextBox", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(viewer);
				sectionNotes.Text = "about all processes";
				// Toggling the notes pane must keep the text already typed.
				viewer.NotesVisible = !viewer.NotesVisible;
				Assert.Equal("about all processes", sectionNotes.Text);
				((MenuItem) typeof(AuditDataViewer).GetField("addNoteMenu", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(viewer)).PerformClick();
				// Lets the menu click's handling finish before the filter is cleared.
				System.Windows.Forms.Application.DoEvents();
				viewer.ClearResults();
				// Clearing the filter brings back every row.
				Assert.Equal(all, view.Count);

				string csv = Path.Combine(dataDir, "flagged.csv");
				DataFileInfo flagged = viewer.ExportableDataFiles[0];
				// The first exportable file, written with filter index 3, must come out as a
				// header plus one line holding the flagged row's name and note.
				flagged.ExtensionFilterIndex = 3;
				viewer.ExportData(csv, true, flagged);
				string[] lines = File.ReadAllLines(csv);
				Assert.Equal(2, lines.Length);
				Assert.Contains(name, lines[1]);
				Assert.Contains("look here", lines[1]);

				// A second viewer on the same audit reads the stored data afresh, and exactly one
				// row there carries flag 3 and its note.
				DataView again = View(Open(model, audit));
				DataRow[] rows = again.Table.Select("Flag = 3");
				Assert.Single(rows);
				Assert.Equal("look here", rows[0]["Note"]);
			}
		}

		[Fact]
		public void GridShowsTheViewsRowsAfterASwitchToASmallerAuditAndAFilter()
		{
			string output = Path.Combine(dataDir, "output");
			// The audit is written as plain .xml, which the next lines load and cut down.
			ModelTests.AuditLocally(output, "-a:w32processes", "-h:big", "-e:.xml");
			string big = Directory.GetDirectories(Path.Combine(output, "big"))[0];
			// Host small reuses the big audit's folder name under its own host folder.
			string small = Path.Combine(output, "small", Path.GetFileName(big));
			Directory.CreateDirectory(small);
			System.Xml.Linq.XDocument processes = System.Xml.Linq.XDocument.Load(Path.Combine(big, "w32processes.xml"));
			// Every element after the first two under the root is removed, so the copy for host
			// small holds two processes.
			System.Linq.Enumerable.ToList(System.Linq.Enumerable.Skip(processes.Root.Elements(), 2)).ForEach(e => e.Remove());
			processes.Save(Path.Combine(small, "w32processes.xml"));
			using (FirstResponseModel model = new FirstResponseModel(dataDir))
			{
				ModelTests.Import(model, output);
				model.RefreshData(true);
				AuditDataViewer viewer = Open(model, model.AllHosts["big"].Audits[0]);
				DataView view = View(viewer);
				int all = view.Count;
				System.Windows.Forms.Application.DoEvents();
				Assert.Equal(all, Shown(viewer));

				// Another audit is loaded in place of the shown one.
				Select(viewer, model, model.AllHosts["small"].Audits[0], true);
				Assert.Equal(2, view.Count);
				Assert.Equal(2, Shown(viewer));

				// Another host: the window clears the viewer, then hands it the host's audit.
				viewer.SelectedObject = null;
				// Clearing the selection and refreshing without reload mirrors the window's switch
				// to another host; the big audit is then handed back, also without reload.
				viewer.RefreshData(false);
				Select(viewer, model, model.AllHosts["big"].Audits[0], false);
				Assert.Equal(all, view.Count);
				Assert.Equal(all, Shown(viewer));
				// Filtering on the last row's name must cut the rows, and the grid must paint
				// exactly the filtered count.
				viewer.Filter((string) view[all - 1]["name"]);
				Assert.True(view.Count < all);
				Assert.Equal(view.Count, Shown(viewer));
			}
		}

		[Fact]
		public void DownloadFileSavesTheCompressedFileUnderTheChosenName()
		{
			string remote = Path.Combine(dataDir, "remote"), output = Path.Combine(dataDir, "output"), saved = Path.Combine(dataDir, "a.txt.gz");
			Directory.CreateDirectory(remote);
			File.WriteAllText(Path.Combine(remote, "a.txt"), "remote data");
			ModelTests.AuditLocally(output, "-a:w32files", "-fp:" + remote, "-fn:a.txt", "-h:127.0.0.1");
			int port;
			using (WebServerAuditController agent = DaemonTests.StartAgent(Path.Combine(dataDir, "users.xml"), null, out port, "-noauth"))
			using (FirstResponseModel model = new FirstResponseModel(dataDir))
			{
				// The model uses the agent's port for remote requests; the runtime variables are
				// refreshed before the import.
				model.Settings.DefaultRemotePort = port;
				model.UpdateRuntimeVariables(model.Variables);
				ModelTests.Import(model, output);
				model.RefreshData(true);
				AuditDataViewer viewer = Open(model, model.AllHosts["127.0.0.1"].Audits[0], "w32files");
				viewer.Filter("a.txt");
				System.Threading.ManualResetEvent done = new System.Threading.ManualResetEvent(false);
				// The test treats the status change as the sign that the download has finished.
				viewer.StatusChanged += delegate { done.Set(); };

				// The save dialog as the user leaves it (the compressed choice, its suggested name), in our folder.
				Timer answer = new Timer();
				// The timer fires once the modal save dialog is up. The newest open form is taken
				// as the dialog, the field holding the suggested a.txt.gz name is set to the full
				// target path, and the accept button is clicked.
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

				// Waits up to ten seconds; the saved file must then decompress to the remote text.
				Assert.True(done.WaitOne(10000));
				using (StreamReader text = new StreamReader(new System.IO.Compression.GZipStream(File.OpenRead(saved), System.IO.Compression.CompressionMode.Decompress)))
				{
					Assert.Equal("remote data", text.ReadToEnd());
				}
			}
		}

		/// <summary>
		/// Yields the view's rows one by one, so Assert.All can check them as a list.
		/// </summary>
		private static System.Collections.Generic.IEnumerable<DataRowView> Rows(DataView view)
		{
			foreach (DataRowView row in view) yield return row;
		}
	}
}
