using System.Windows.Forms;
using Lanreria.ExtendedDataGrid;
using System.ComponentModel;

using MibeNo.Foundation;

namespace MibeNo.UI
{
	/// <summary>
	/// Cell control with no child controls. It only creates the components container so that
	/// Dispose has something to release.
	/// </summary>
	public class NoteEditorColumnControl : ReviewGridControlColumn
	{
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		public NoteEditorColumnControl()
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();
		}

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

		#region Component Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			components = new System.ComponentModel.Container();
		}
		#endregion
	}
}
