using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace MibeNo.UI
{
	/// <summary>
	/// Empty control with only its designer size.
	/// </summary>
	public class HostAuditCommandSummary : System.Windows.Forms.UserControl
	{
		private System.ComponentModel.Container components = null;

		public HostAuditCommandSummary()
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
			this.Name = "HostAuditCommandSummary";
			this.Size = new System.Drawing.Size(184, 264);
		}
		#endregion
	}
}
