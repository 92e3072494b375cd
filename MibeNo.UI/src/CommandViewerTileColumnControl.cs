using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using Lanreria.ExtendedDataGrid;
using System.Reflection;

using MibeNo.Foundation;

namespace MibeNo.UI
{
    public class CommandViewerTileColumnControl : ReviewGridControlColumn
    {
        static log4net.ILog log = log4net.LogManager.GetLogger(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);
		private MibeNo.UI.CommandTile commandTile1;
		private System.ComponentModel.Container components = null;

		public CommandViewerTileColumnControl()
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
			this.commandTile1 = new MibeNo.UI.CommandTile();
			this.SuspendLayout();
			// 
			// commandTile1
			// 
			this.commandTile1.Dock = System.Windows.Forms.DockStyle.Top;
			this.commandTile1.Location = new System.Drawing.Point(0, 0);
			this.commandTile1.Name = "commandTile1";
			this.commandTile1.PictureWidth = 64;
			this.commandTile1.Size = new System.Drawing.Size(568, 128);
			this.commandTile1.TabIndex = 0;
			// 
			// CommandViewerTileColumnControl
			// 
			this.Controls.Add(this.commandTile1);
			this.Name = "CommandViewerTileColumnControl";
			this.Size = new System.Drawing.Size(568, 128);
			this.ResumeLayout(false);
		}
		#endregion	
    
        /// <summary>
        /// Shows the cell's Command in the tile. A cell value that is not a Command leaves the tile
        /// unchanged, and the base refresh still runs through the finally block.
        /// </summary>
        public override void RefreshValues()
        {
            try
            { 
                // Get selected command
                Command c = this.CellValue as Command;
                if (null == c) return;

                // Refresh command tile
                this.commandTile1.SelectedObject = c;
                this.commandTile1.RefreshData(false);
            }
            catch(Exception e)
            {
                // A failure while refreshing the tile is logged and swallowed, so one bad cell
                // does not break painting of the whole grid.
                log.Error(e);
            }
            finally
            {
                base.RefreshValues();
            }
        }
    }
}
