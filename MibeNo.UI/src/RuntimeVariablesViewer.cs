using System;
using MibeNo.Foundation;

namespace MibeNo.UI
{
	/// <summary>
	/// Lists each runtime variable as a row: the key wrapped in the variable delimiters, then its
	/// value as a subitem.
	/// </summary>
	public class RuntimeVariablesViewer : System.Windows.Forms.ListView , IObjectViewer, IRefreshableData
	{
		private System.ComponentModel.Container components = null;
		private object selectedObject;
	
		public RuntimeVariablesViewer ()
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent ();

		}

		#region IObjectViewer Members

		public object SelectedObject
		{
			get { return selectedObject; }
			set { selectedObject = value; }
		}

		public event EventHandler DataRefreshed;

		/// <summary>
		/// Rebuilds the list only when the selected object is a RuntimeVariables. Otherwise the old
		/// rows stay, but DataRefreshed is still raised.
		/// </summary>
		public void RefreshData(bool reload)
		{
			RuntimeVariables vars = selectedObject as RuntimeVariables;
			if (vars != null)
			{
				// Clear first so repeated refreshes don't pile up duplicate rows.
				Items.Clear();
				foreach (string key in vars.Keys)
				{
					System.Windows.Forms.ListViewItem aItem = new System.Windows.Forms.ListViewItem();
					// The key is shown with RuntimeVariables start and end delimiters around it,
					// not as the bare dictionary key.
					aItem.Text = RuntimeVariables.VarStartDelim + key + RuntimeVariables.VarEndDelim;
					aItem.SubItems.Add(vars[key]);
					Items.Add(aItem);
				}
			}

			if (DataRefreshed != null)
				DataRefreshed(this, System.EventArgs.Empty);
		}


		#endregion


		#region Component Designer generated code
		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			// 
			// RuntimeVariablesViewer
			// 
			this.Name = "RuntimeVariablesViewer";
			this.Size = new System.Drawing.Size(352, 168);

		}
		#endregion
		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}
	}
}
