/*
 * Puts a data grid and a property grid on a panel that fills the control, and offers the control
 * both as an object viewer and as a refreshable data source. The SelectedObject setter stores
 * whatever value it is given. RefreshData raises DataRefreshed to its subscribers.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using MibeNo.Foundation;

namespace MibeNo.UI
{
	/// <summary>
	/// AuditCommandEditor provides a datagrid interface for displaying
	/// the audit records of a device at any point in time.
	/// </summary>
	public class AuditCommandEditor : System.Windows.Forms.UserControl, IObjectViewer, IRefreshableData
	{	
       /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.Container components = null;
		private System.Windows.Forms.Panel fillPanel;
		private ReviewDataGrid hostAuditsDataGrid;
		private System.Windows.Forms.PropertyGrid propertyGrid1;

		private object selectedObject;

		public AuditCommandEditor()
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
				if (components != null) 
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
			this.fillPanel = new System.Windows.Forms.Panel();
			this.hostAuditsDataGrid = new MibeNo.UI.ReviewDataGrid();
			this.propertyGrid1 = new System.Windows.Forms.PropertyGrid();
			this.fillPanel.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.hostAuditsDataGrid)).BeginInit();
			this.SuspendLayout();
			// 
			// fillPanel
			// 
			this.fillPanel.Controls.Add(this.propertyGrid1);
			this.fillPanel.Controls.Add(this.hostAuditsDataGrid);
			this.fillPanel.Dock = System.Windows.Forms.DockStyle.Fill;
			this.fillPanel.Location = new System.Drawing.Point(0, 0);
			this.fillPanel.Name = "fillPanel";
			this.fillPanel.Size = new System.Drawing.Size(496, 328);
			this.fillPanel.TabIndex = 0;
			// 
			// hostAuditsDataGrid
			// 
			this.hostAuditsDataGrid.AllowNavigation = false;
			this.hostAuditsDataGrid.CaptionVisible = false;
			this.hostAuditsDataGrid.DataMember = "";
			this.hostAuditsDataGrid.Dock = System.Windows.Forms.DockStyle.Fill;
			this.hostAuditsDataGrid.HeaderForeColor = System.Drawing.SystemColors.ControlText;
			this.hostAuditsDataGrid.Location = new System.Drawing.Point(0, 0);
			this.hostAuditsDataGrid.Name = "hostAuditsDataGrid";
			this.hostAuditsDataGrid.Size = new System.Drawing.Size(496, 328);
			this.hostAuditsDataGrid.TabIndex = 0;
			// 
			// propertyGrid1
			// 
			this.propertyGrid1.CommandsVisibleIfAvailable = true;
			this.propertyGrid1.LargeButtons = false;
			this.propertyGrid1.LineColor = System.Drawing.SystemColors.ScrollBar;
			this.propertyGrid1.Location = new System.Drawing.Point(8, 8);
			this.propertyGrid1.Name = "propertyGrid1";
			this.propertyGrid1.TabIndex = 1;
			this.propertyGrid1.Text = "propertyGrid1";
			this.propertyGrid1.ViewBackColor = System.Drawing.SystemColors.Window;
			this.propertyGrid1.ViewForeColor = System.Drawing.SystemColors.WindowText;
			// 
			// AuditCommandEditor
			// 
			this.Controls.Add(this.fillPanel);
			this.Name = "AuditCommandEditor";
			this.Size = new System.Drawing.Size(496, 328);
			this.fillPanel.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.hostAuditsDataGrid)).EndInit();
			this.ResumeLayout(false);

		}
		#endregion
		#region IObjectViewer Members

		public object SelectedObject
		{
			get {
				return selectedObject;
			}
			set {
				selectedObject = value;
				AuditCommand auditCommand = selectedObject as AuditCommand;
				if(auditCommand == null)
					return;
			}
		}

		#endregion

		#region IRefreshableData Members

		/// <summary>
		/// Backing delegate for DataRefreshed. Handlers are added with Delegate.Combine and taken
		/// out with Delegate.Remove. Removing a handler that was never added leaves the list as it
		/// was.
		/// </summary>
		private EventHandler _dataRefreshed;

		public event EventHandler DataRefreshed
		{
			add { _dataRefreshed = (EventHandler)Delegate.Combine(_dataRefreshed , value); }
			remove { _dataRefreshed = (EventHandler)Delegate.Remove(_dataRefreshed , value); }
		}

		public void RefreshData(bool reload)
		{
			// With no subscribers the delegate is null, and the call is skipped. Otherwise every
			// handler receives this control and EventArgs.Empty.
			if(_dataRefreshed != null)
				_dataRefreshed(this, EventArgs.Empty);
		}

		#endregion
	}
}
