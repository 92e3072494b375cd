/*
 * A dialog whose property grid edits whatever object is placed in SelectedObject, while a list
 * below it shows runtime variables for reference. Setting SelectedObject only stores the object.
 * RefreshData then hands it to the grid and raises DataRefreshed, so callers set the object first
 * and refresh after.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using MibeNo.Foundation;

namespace MibeNo.UI
{
	/// <summary>
	/// Edits the selected settings in a property grid, beside the runtime variables they may use.
	/// </summary>
	public class SettingsForm : Form, IObjectViewer
	{
		private PropertyGrid grid = new PropertyGrid();
		private RuntimeVariablesViewer variablesViewer = new RuntimeVariablesViewer();
		private object selectedObject;

		public event EventHandler DataRefreshed;

		public SettingsForm()
		{
			Text = "Settings";
			StartPosition = FormStartPosition.CenterParent;
			ClientSize = new Size(560, 480);
			grid.Dock = DockStyle.Fill;
			variablesViewer.Dock = DockStyle.Bottom;
			variablesViewer.Height = 140;
			variablesViewer.View = View.Details;
			variablesViewer.Columns.Add("Variable", 140);
			variablesViewer.Columns.Add("Value", 380);
			FlowLayoutPanel buttons = new FlowLayoutPanel();
			buttons.Dock = DockStyle.Bottom;
			buttons.FlowDirection = FlowDirection.RightToLeft;
			buttons.Height = 34;
			Button cancel = new Button();
			cancel.Text = "Cancel";
			cancel.DialogResult = DialogResult.Cancel;
			Button ok = new Button();
			ok.Text = "OK";
			ok.DialogResult = DialogResult.OK;
			// Right-to-left flow puts the first button added, Cancel, at the right edge, with OK
			// to its left.
			buttons.Controls.Add(cancel);
			buttons.Controls.Add(ok);
			AcceptButton = ok;
			CancelButton = cancel;
			// Docking handles the last added control first: the buttons take the bottom edge, the
			// variables list sits above them and the grid fills what is left.
			Controls.Add(grid);
			Controls.Add(variablesViewer);
			Controls.Add(buttons);
		}

		/// <summary>
		/// The variables that the settings' paths may name, shown for reference.
		/// </summary>
		public RuntimeVariables VariablesInScope
		{
			get { return variablesViewer.SelectedObject as RuntimeVariables; }
			// The list is refreshed at once, unlike SelectedObject, whose value waits for
			// RefreshData.
			set { variablesViewer.SelectedObject = value; variablesViewer.RefreshData(true); }
		}

		public object SelectedObject
		{
			get { return selectedObject; }
			set { selectedObject = value; }
		}

		public void RefreshData(bool reload)
		{
			grid.SelectedObject = selectedObject;
			if (DataRefreshed != null)
			{
				DataRefreshed(this, EventArgs.Empty);
			}
		}
	}
}
