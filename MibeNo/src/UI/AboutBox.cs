/*
 * Builds a fixed-size dialog, centred on its parent, with one label and an OK button. The label
 * joins the entry program's product version with the file version of the assembly that holds
 * AssemblyUtils.
 */
using System.Drawing;
using System.Windows.Forms;
using MibeNo.Foundation;

namespace MibeNo.UI
{
	/// <summary>
	/// The program's name and the versions of the console and its agent.
	/// </summary>
	public class AboutBox : Form
	{
		public AboutBox()
		{
			Text = "About";
			FormBorderStyle = FormBorderStyle.FixedDialog;
			StartPosition = FormStartPosition.CenterParent;
			MaximizeBox = MinimizeBox = false;
			ClientSize = new Size(320, 120);
			Label label = new Label();
			label.Dock = DockStyle.Fill;
			label.TextAlign = ContentAlignment.MiddleCenter;
			label.Text = "MibeNo Security Console\nConsole version " + Application.ProductVersion
				+ "\nAgent version " + AssemblyUtils.GetAssemblyFileVersion();
			Button ok = new Button();
			ok.Text = "OK";
			ok.Dock = DockStyle.Bottom;
			ok.DialogResult = DialogResult.OK;
			// OK carries DialogResult.OK, so pressing Enter or clicking it closes the box when it
			// is shown modally.
			AcceptButton = ok;
			Controls.Add(label);
			Controls.Add(ok);
		}
	}
}
