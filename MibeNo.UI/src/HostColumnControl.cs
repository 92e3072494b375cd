using System.Drawing;
using System.Windows.Forms;
using Lanreria.ExtendedDataGrid;
using System.ComponentModel;

using MibeNo.Foundation;

namespace MibeNo.UI
{
    /// <summary>
    /// Grid cell that shows the host name of the Host in its cell value.
    /// </summary>
    public class HostColumnControl : ReviewGridControlColumn
    {
        private System.Windows.Forms.Label hostNameLabel;
    	private System.ComponentModel.Container components = null;
        
        public HostColumnControl()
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
            this.hostNameLabel = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // hostNameLabel
            // 
            this.hostNameLabel.Dock = System.Windows.Forms.DockStyle.Top;
            this.hostNameLabel.Location = new System.Drawing.Point(0, 0);
            this.hostNameLabel.Name = "hostNameLabel";
            this.hostNameLabel.Size = new System.Drawing.Size(150, 150);
            this.hostNameLabel.TabIndex = 0;
            // 
            // HostColumnControl
            // 
            this.Controls.Add(this.hostNameLabel);
            this.Name = "HostColumnControl";
            this.ResumeLayout(false);

        }
		#endregion	
            
        /// <summary>
        /// A cell value that is not a Host leaves the label showing whatever text it had before,
        /// which may belong to an earlier value.
        /// </summary>
        public override void RefreshValues()
        {
            // Get selected node
            Host h = this.CellValue as Host;
            if(null != h)
            {
                hostNameLabel.Text = h.HostName;
            }

            base.RefreshValues();
        }
    }
}
