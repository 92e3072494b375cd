/*
 * Builds a borderless window, centred on the screen and kept out of the taskbar. One label in the
 * active caption colours fills it, showing the program name, the entry program's product version
 * and a loading line.
 */
using System.Drawing;
using System.Windows.Forms;

namespace MibeNo
{
	/// <summary>
	/// Shown while the model loads: the program's name and version.
	/// </summary>
	public class SplashForm : Form
	{
		public SplashForm()
		{
			FormBorderStyle = FormBorderStyle.None;
			StartPosition = FormStartPosition.CenterScreen;
			ShowInTaskbar = false;
			Size = new Size(360, 120);
			BackColor = SystemColors.ActiveCaption;
			Label label = new Label();
			label.Dock = DockStyle.Fill;
			label.TextAlign = ContentAlignment.MiddleCenter;
			label.ForeColor = SystemColors.ActiveCaptionText;
			label.Font = new Font(Font.FontFamily, 14f, FontStyle.Bold);
			label.Text = "MibeNo Security Console\n" + Application.ProductVersion + "\nLoading...";
			Controls.Add(label);
		}
	}
}
