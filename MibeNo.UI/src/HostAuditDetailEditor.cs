using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace MibeNo.UI
{	
	/// <summary>
	/// Empty control with only its designer size.
	/// </summary>
	public class HostAuditDetailEditor : System.Windows.Forms.UserControl
	{
		private System.ComponentModel.Container components = null;

		public HostAuditDetailEditor()
		{
			InitializeComponent();
		}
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
			this.Name = "HostAuditDetailEditor";
			this.Size = new System.Drawing.Size(616, 432);
		}
		#endregion
	}
}
