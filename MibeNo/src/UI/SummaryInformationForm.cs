/*
 * On load, opens a fresh model and reads every host's audits. Each audit with an attributes file
 * gets one row: its host, its time stamp, how many flags of each value 1 to 6 it holds and how
 * many notes have text. The model is disposed once all rows are added.
 */
using System;
using System.Collections;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using MibeNo.Foundation;
using MibeNo.Framework;

namespace MibeNo.UI
{
	/// <summary>
	/// The flags set in the audits of the store: for each host and audit, how many items carry
	/// each flag and how many notes hold text.
	/// </summary>
	public class SummaryInformationForm : Form
	{
		private ListView list = new ListView();

		public SummaryInformationForm()
		{
			Text = "Flag Summary";
			StartPosition = FormStartPosition.CenterParent;
			ClientSize = new Size(560, 320);
			list.Dock = DockStyle.Fill;
			list.View = View.Details;
			list.Columns.Add("Host", 120);
			list.Columns.Add("Audit", 160);
			for (int flag = 1; flag <= 6; flag++)
			{
				list.Columns.Add("Flag " + flag, 50);
			}
			list.Columns.Add("Notes", 50);
			Controls.Add(list);
			Load += new EventHandler(SummaryInformationForm_Load);
		}

		private void SummaryInformationForm_Load(object sender, EventArgs e)
		{
			using (FirstResponseModel model = new FirstResponseModel())
			{
				model.RefreshData(true);
				foreach (Host host in model.AllHosts.Values)
				{
					foreach (HostAudit audit in host.Audits)
					{
						string dir = model.GetHostAuditDir(audit);
						// Audits without an attributes file get no row at all.
						if (!File.Exists(Path.Combine(dir, "attributes.xml"))) continue;
						// Indexes 1 to 6 count flag values directly and index 7 counts notes;
						// index 0 stays unused, so the loop below reads 1 to 7 to match the seven
						// count columns.
						int[] counts = new int[8];
						AttributeStore attributes = model.GetAttributeStoreForHostAuditDir(dir);
						foreach (AttributeItemCollection items in attributes.EntityAttributes.Values)
						{
							foreach (AttributeItem item in items)
							{
								FlagAttributeItem flag = item as FlagAttributeItem;
								// Flag values outside 1 to 6 are skipped rather than counted.
								if (flag != null && flag.FlagValue >= 1 && flag.FlagValue <= 6) counts[flag.FlagValue]++;
								if (item is NoteAttributeItem note && !string.IsNullOrEmpty(note.Text)) counts[7]++;
							}
						}
						ListViewItem row = list.Items.Add(host.HostName);
						row.SubItems.Add(audit.TimeStamp.ToString(GlobalTime.TimeDisplayFormat));
						for (int i = 1; i <= 7; i++)
						{
							row.SubItems.Add(counts[i].ToString());
						}
					}
				}
			}
		}
	}
}
