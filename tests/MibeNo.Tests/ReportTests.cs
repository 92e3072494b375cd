/*
 * Runs two Windows Forms checks that need a display. First, the report editor's style box, reached
 * through its private field, must turn the first paragraph into a second-level heading on export.
 * Second, the summary form must count flags and written notes for an imported audit. That test
 * points XDG_CONFIG_HOME at a temp folder so the model and the form share one data folder, and
 * Dispose clears the variable and deletes the folder.
 */
using System;
using System.IO;
using System.Reflection;
using System.Text;
using System.Windows.Forms;
using MibeNo.Foundation;
using MibeNo.Framework;
using MibeNo.UI;
using Xunit;

namespace MibeNo.Tests
{
	/// <summary>
	/// The report tab's editor and the flag summary (forms under xvfb).
	/// </summary>
	public class ReportTests : IDisposable
	{
		private readonly string dataDir = Path.Combine(Path.GetTempPath(), "report-" + Guid.NewGuid().ToString("N"));

		public void Dispose()
		{
			// The variable is cleared before the folder is deleted, so later code in the same
			// process does not resolve its data folder into a removed path.
			Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", null);
			if (Directory.Exists(dataDir)) Directory.Delete(dataDir, true);
		}

		[Fact]
		public void BlockStyleChosenInTheToolbarBoxAppliesToTheLine()
		{
			HostAuditReportEditor editor = new HostAuditReportEditor();
			Form form = new Form();
			form.ClientSize = new System.Drawing.Size(800, 400);
			editor.Dock = DockStyle.Fill;
			form.Controls.Add(editor);
			form.Show();
			TD.SandBar.ComboBoxItem box = (TD.SandBar.ComboBoxItem) typeof(HostAuditReportEditor).GetField("styleComboBoxItem", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(editor);
			// The box must accept focus once the form is shown.
			Assert.True(box.ComboBox.CanFocus);

			editor.ImportData(new MemoryStream(Encoding.UTF8.GetBytes("<html><body><p>Findings</p><p>More</p></body></html>")), null);
			box.ComboBox.SelectedItem = "Heading 2";
			MemoryStream saved = new MemoryStream();
			editor.ExportData(saved, null);
			// Only the first paragraph becomes h2; the second stays a p.
			Assert.Contains("<h2>Findings</h2><p>More</p>", Encoding.UTF8.GetString(saved.ToArray()));
		}

		[Fact]
		public void FlagSummaryCountsFlagsAndTheNotesThatHoldText()
		{
			// The summary reads the console's own data folder, under XDG_CONFIG_HOME here.
			string config = Path.Combine(dataDir, "config");
			Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", config);
			string output = Path.Combine(dataDir, "output");
			// The host name summed is what the summary's first row must show.
			ModelTests.AuditLocally(output, "-a:w32processes", "-h:summed");
			using (FirstResponseModel model = new FirstResponseModel(Path.Combine(config, "MibeNo")))
			{
				ModelTests.Import(model, output);
				model.RefreshData(true);
				HostAudit audit = model.AllHosts["summed"].Audits[0];
				// Two is the count the summary's flag column is expected to show.
				AttributeStore attributes = ModelTests.FlagProcesses(model, audit, 2, out _);
				// Section notes, as the viewers keep them: one left empty, one written.
				((NoteAttributeItem) attributes.FindOrAddAttribute("w32processes", new NoteAttributeItem())).Text = "";
				((NoteAttributeItem) attributes.FindOrAddAttribute("w32system", new NoteAttributeItem())).Text = "checked";
				// The attributes are saved while the model is still open, so the form can read
				// them from the data folder after the model is disposed.
				attributes.UpdateData(true);
			}
			SummaryInformationForm form = new SummaryInformationForm();
			form.Show();
			ListViewItem row = ((ListView) form.Controls[0]).Items[0];
			Assert.Equal("summed", row.Text);
			Assert.Equal("2", row.SubItems[4].Text);
			// The empty section note must not add to this count, since only notes holding text are
			// counted.
			Assert.Equal("2", row.SubItems[8].Text);
		}
	}
}
