/*
 * Binds an upper grid to a HostAuditCommandCollection taken from SelectedObject and shows the
 * current row's command in a lower panel. That panel holds the command's steps and a Start link.
 * RefreshData may be called from any thread, and SelectedObject must be set before it for anything
 * to show. Changing the current cell rebinds the lower panel, and Start runs the command. A
 * one-second timer only repaints the upper grid.
 */
using System;
using MibeNo.Foundation;

namespace MibeNo.UI
{
	/// <summary>
	/// Shows the audit scripts running on each host and lets the user start the selected one.
	/// </summary>
	public class RunningCommandViewer : System.Windows.Forms.UserControl, IObjectViewer, IRefreshableData
	{
		/// <summary>
		/// Enabled in InitializeComponent with a 1000 ms interval; each tick repaints the host grid
		/// without rebinding its data source.
		/// </summary>
		private System.Windows.Forms.Timer refreshTimer;
		private System.Windows.Forms.DataGridTableStyle commandTableStyle;
		private System.Windows.Forms.DataGridTextBoxColumn nameColumnStyle;
		private System.Windows.Forms.DataGridTextBoxColumn elapseColumnStyle;
		private System.Windows.Forms.DataGridTextBoxColumn statusColumnStyle;
		private System.Windows.Forms.DataGridTextBoxColumn startedColumnStyle;
		private System.Windows.Forms.Panel bottomDetailsPanel;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.DataGrid auditsDataGrid;
		private System.Windows.Forms.DataGridTableStyle auditCommandTableStyle;
		private System.Windows.Forms.DataGridBoolColumn enabledColumnStyle;
		private System.Windows.Forms.DataGridTextBoxColumn displayNameColumnStyle;
		private System.Windows.Forms.LinkLabel startLink;
		private System.Windows.Forms.DataGridTextBoxColumn commandNameColumnStyle;
		private TD.Eyefinder.HeaderControl commandHeader;
		private System.Windows.Forms.DataGridTableStyle hostAuditCommandCollectionTableStyle;
		private System.Windows.Forms.DataGridTextBoxColumn dataGridTextBoxColumn1;
		private System.Windows.Forms.DataGridTextBoxColumn dataGridTextBoxColumn2;
		private System.Windows.Forms.DataGridTextBoxColumn dataGridTextBoxColumn3;
		private System.Windows.Forms.DataGridTextBoxColumn dataGridTextBoxColumn4;
		private System.Windows.Forms.DataGridTextBoxColumn dataGridTextBoxColumn5;
		private System.Windows.Forms.Splitter splitter1;
		private System.Windows.Forms.Panel fillPanel;
		private System.Windows.Forms.DataGridTextBoxColumn dataGridTextBoxColumn6;
		private System.Windows.Forms.DataGrid hostAuditCommandDataGrid;
		private System.ComponentModel.IContainer components;
		/// <summary>
		/// Set through SelectedObject and used as the binding source by RefreshData,
		/// RefreshSelectedCommand and StartCommand, so all three resolve the same current item.
		/// </summary>
		private object selectedObject;

		private static readonly log4net.ILog log = log4net.LogManager.GetLogger(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);

		public RunningCommandViewer()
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
			this.components = new System.ComponentModel.Container();
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(RunningCommandViewer));
			this.hostAuditCommandDataGrid = new System.Windows.Forms.DataGrid();
			this.commandTableStyle = new System.Windows.Forms.DataGridTableStyle();
			this.nameColumnStyle = new System.Windows.Forms.DataGridTextBoxColumn();
			this.startedColumnStyle = new System.Windows.Forms.DataGridTextBoxColumn();
			this.elapseColumnStyle = new System.Windows.Forms.DataGridTextBoxColumn();
			this.statusColumnStyle = new System.Windows.Forms.DataGridTextBoxColumn();
			this.hostAuditCommandCollectionTableStyle = new System.Windows.Forms.DataGridTableStyle();
			this.dataGridTextBoxColumn3 = new System.Windows.Forms.DataGridTextBoxColumn();
			this.dataGridTextBoxColumn1 = new System.Windows.Forms.DataGridTextBoxColumn();
			this.dataGridTextBoxColumn2 = new System.Windows.Forms.DataGridTextBoxColumn();
			this.dataGridTextBoxColumn5 = new System.Windows.Forms.DataGridTextBoxColumn();
			this.dataGridTextBoxColumn6 = new System.Windows.Forms.DataGridTextBoxColumn();
			this.dataGridTextBoxColumn4 = new System.Windows.Forms.DataGridTextBoxColumn();
			this.refreshTimer = new System.Windows.Forms.Timer(this.components);
			this.bottomDetailsPanel = new System.Windows.Forms.Panel();
			this.commandHeader = new TD.Eyefinder.HeaderControl();
			this.startLink = new System.Windows.Forms.LinkLabel();
			this.auditsDataGrid = new System.Windows.Forms.DataGrid();
			this.auditCommandTableStyle = new System.Windows.Forms.DataGridTableStyle();
			this.enabledColumnStyle = new System.Windows.Forms.DataGridBoolColumn();
			this.displayNameColumnStyle = new System.Windows.Forms.DataGridTextBoxColumn();
			this.commandNameColumnStyle = new System.Windows.Forms.DataGridTextBoxColumn();
			this.label1 = new System.Windows.Forms.Label();
			this.splitter1 = new System.Windows.Forms.Splitter();
			this.fillPanel = new System.Windows.Forms.Panel();
			((System.ComponentModel.ISupportInitialize)(this.hostAuditCommandDataGrid)).BeginInit();
			this.bottomDetailsPanel.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.auditsDataGrid)).BeginInit();
			this.fillPanel.SuspendLayout();
			this.SuspendLayout();
			// 
			// hostAuditCommandDataGrid
			// 
			this.hostAuditCommandDataGrid.AllowNavigation = false;
			this.hostAuditCommandDataGrid.BackgroundColor = System.Drawing.SystemColors.Window;
			this.hostAuditCommandDataGrid.BorderStyle = System.Windows.Forms.BorderStyle.None;
			this.hostAuditCommandDataGrid.CaptionVisible = false;
			this.hostAuditCommandDataGrid.DataMember = "";
			this.hostAuditCommandDataGrid.Dock = System.Windows.Forms.DockStyle.Fill;
			this.hostAuditCommandDataGrid.HeaderForeColor = System.Drawing.SystemColors.ControlText;
			this.hostAuditCommandDataGrid.Location = new System.Drawing.Point(6, 6);
			this.hostAuditCommandDataGrid.Name = "hostAuditCommandDataGrid";
			this.hostAuditCommandDataGrid.ReadOnly = true;
			this.hostAuditCommandDataGrid.Size = new System.Drawing.Size(564, 190);
			this.hostAuditCommandDataGrid.TabIndex = 0;
			// Mapping names before the styles go in: Mono refuses two styles with the same (empty) name.
			this.commandTableStyle.MappingName = "CommandCollection";
			this.hostAuditCommandCollectionTableStyle.MappingName = "HostAuditCommandCollection";
			this.hostAuditCommandDataGrid.TableStyles.AddRange(new System.Windows.Forms.DataGridTableStyle[] {
																												 this.commandTableStyle,
																												 this.hostAuditCommandCollectionTableStyle});
			this.hostAuditCommandDataGrid.Click += new System.EventHandler(this.runningCommands_Click);
			this.hostAuditCommandDataGrid.CurrentCellChanged += new System.EventHandler(this.runningCommands_CurrentCellChanged);
			// 
			// commandTableStyle
			// 
			this.commandTableStyle.DataGrid = this.hostAuditCommandDataGrid;
			this.commandTableStyle.GridColumnStyles.AddRange(new System.Windows.Forms.DataGridColumnStyle[] {
																												this.nameColumnStyle,
																												this.startedColumnStyle,
																												this.elapseColumnStyle,
																												this.statusColumnStyle});
			this.commandTableStyle.HeaderForeColor = System.Drawing.SystemColors.ControlText;
			this.commandTableStyle.ReadOnly = true;
			// 
			// nameColumnStyle
			// 
			this.nameColumnStyle.Format = "";
			this.nameColumnStyle.FormatInfo = null;
			this.nameColumnStyle.HeaderText = "Host";
			this.nameColumnStyle.MappingName = "Name";
			this.nameColumnStyle.ReadOnly = true;
			this.nameColumnStyle.Width = 125;
			// 
			// startedColumnStyle
			// 
			this.startedColumnStyle.Format = MibeNo.Framework.GlobalTime.TimeDisplayFormat;
			this.startedColumnStyle.FormatInfo = null;
			this.startedColumnStyle.HeaderText = "Started (UTC)";
			this.startedColumnStyle.MappingName = "Started";
			this.startedColumnStyle.ReadOnly = true;
			this.startedColumnStyle.Width = 125;
			// 
			// elapseColumnStyle
			// 
			this.elapseColumnStyle.Format = "";
			this.elapseColumnStyle.FormatInfo = null;
			this.elapseColumnStyle.HeaderText = "Run Time";
			this.elapseColumnStyle.MappingName = "Elapsed";
			this.elapseColumnStyle.ReadOnly = true;
			this.elapseColumnStyle.Width = 60;
			// 
			// statusColumnStyle
			// 
			this.statusColumnStyle.Format = "";
			this.statusColumnStyle.FormatInfo = null;
			this.statusColumnStyle.HeaderText = "Status";
			this.statusColumnStyle.MappingName = "Status";
			this.statusColumnStyle.NullText = "";
			this.statusColumnStyle.ReadOnly = true;
			this.statusColumnStyle.Width = 250;
			// 
			// hostAuditCommandCollectionTableStyle
			// 
			this.hostAuditCommandCollectionTableStyle.DataGrid = this.hostAuditCommandDataGrid;
			this.hostAuditCommandCollectionTableStyle.GridColumnStyles.AddRange(new System.Windows.Forms.DataGridColumnStyle[] {
																																   this.dataGridTextBoxColumn3,
																																   this.dataGridTextBoxColumn1,
																																   this.dataGridTextBoxColumn2,
																																   this.dataGridTextBoxColumn5,
																																   this.dataGridTextBoxColumn6,
																																   this.dataGridTextBoxColumn4});
			this.hostAuditCommandCollectionTableStyle.HeaderForeColor = System.Drawing.SystemColors.ControlText;
			this.hostAuditCommandCollectionTableStyle.ReadOnly = true;
			// 
			// dataGridTextBoxColumn3
			// 
			this.dataGridTextBoxColumn3.Format = "";
			this.dataGridTextBoxColumn3.FormatInfo = null;
			this.dataGridTextBoxColumn3.HeaderText = "Host";
			this.dataGridTextBoxColumn3.MappingName = "Name";
			this.dataGridTextBoxColumn3.ReadOnly = true;
			this.dataGridTextBoxColumn3.Width = 100;
			// 
			// dataGridTextBoxColumn1
			// 
			this.dataGridTextBoxColumn1.Format = "";
			this.dataGridTextBoxColumn1.FormatInfo = null;
			this.dataGridTextBoxColumn1.HeaderText = "Started";
			this.dataGridTextBoxColumn1.MappingName = "TimeStamp";
			this.dataGridTextBoxColumn1.ReadOnly = true;
			this.dataGridTextBoxColumn1.Width = 150;
			// 
			// dataGridTextBoxColumn2
			// 
			this.dataGridTextBoxColumn2.Format = "";
			this.dataGridTextBoxColumn2.FormatInfo = null;
			this.dataGridTextBoxColumn2.HeaderText = "Run Time";
			this.dataGridTextBoxColumn2.MappingName = "Duration";
			this.dataGridTextBoxColumn2.ReadOnly = true;
			this.dataGridTextBoxColumn2.Width = 125;
			// 
			// dataGridTextBoxColumn5
			// 
			this.dataGridTextBoxColumn5.Format = "";
			this.dataGridTextBoxColumn5.FormatInfo = null;
			this.dataGridTextBoxColumn5.HeaderText = "Step";
			this.dataGridTextBoxColumn5.MappingName = "CurrentStep";
			this.dataGridTextBoxColumn5.Width = 30;
			// 
			// dataGridTextBoxColumn6
			// 
			this.dataGridTextBoxColumn6.Format = "";
			this.dataGridTextBoxColumn6.FormatInfo = null;
			this.dataGridTextBoxColumn6.HeaderText = "Total";
			this.dataGridTextBoxColumn6.MappingName = "";
			this.dataGridTextBoxColumn6.Width = 30;
			// 
			// dataGridTextBoxColumn4
			// 
			this.dataGridTextBoxColumn4.Format = "";
			this.dataGridTextBoxColumn4.FormatInfo = null;
			this.dataGridTextBoxColumn4.HeaderText = "Status";
			this.dataGridTextBoxColumn4.MappingName = "StatusString";
			this.dataGridTextBoxColumn4.ReadOnly = true;
			this.dataGridTextBoxColumn4.Width = 400;
			// 
			// refreshTimer
			// 
			this.refreshTimer.Enabled = true;
			this.refreshTimer.Interval = 1000;
			this.refreshTimer.Tick += new System.EventHandler(this.refreshTimer_Tick);
			// 
			// bottomDetailsPanel
			// 
			this.bottomDetailsPanel.Controls.Add(this.commandHeader);
			this.bottomDetailsPanel.Controls.Add(this.startLink);
			this.bottomDetailsPanel.Controls.Add(this.auditsDataGrid);
			this.bottomDetailsPanel.Controls.Add(this.label1);
			this.bottomDetailsPanel.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.bottomDetailsPanel.Location = new System.Drawing.Point(0, 208);
			this.bottomDetailsPanel.Name = "bottomDetailsPanel";
			this.bottomDetailsPanel.Size = new System.Drawing.Size(576, 264);
			this.bottomDetailsPanel.TabIndex = 1;
			// 
			// commandHeader
			// 
			this.commandHeader.Dock = System.Windows.Forms.DockStyle.Top;
			this.commandHeader.HeaderFont = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Bold);
			this.commandHeader.Location = new System.Drawing.Point(0, 0);
			this.commandHeader.Name = "commandHeader";
			this.commandHeader.Size = new System.Drawing.Size(576, 23);
			this.commandHeader.TabIndex = 5;
			this.commandHeader.Text = "Audit Script";
			// 
			// startLink
			// 
			this.startLink.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.startLink.Location = new System.Drawing.Point(504, 80);
			this.startLink.Name = "startLink";
			this.startLink.Size = new System.Drawing.Size(64, 23);
			this.startLink.TabIndex = 4;
			this.startLink.TabStop = true;
			this.startLink.Text = "Start";
			this.startLink.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.startLink_LinkClicked);
			// 
			// auditsDataGrid
			// 
			this.auditsDataGrid.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
				| System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.auditsDataGrid.BackgroundColor = System.Drawing.SystemColors.Window;
			this.auditsDataGrid.BorderStyle = System.Windows.Forms.BorderStyle.None;
			this.auditsDataGrid.CaptionVisible = false;
			this.auditsDataGrid.ColumnHeadersVisible = false;
			this.auditsDataGrid.DataMember = "";
			this.auditsDataGrid.HeaderForeColor = System.Drawing.SystemColors.ControlText;
			this.auditsDataGrid.Location = new System.Drawing.Point(16, 80);
			this.auditsDataGrid.Name = "auditsDataGrid";
			this.auditsDataGrid.RowHeadersVisible = false;
			this.auditsDataGrid.Size = new System.Drawing.Size(480, 176);
			this.auditsDataGrid.TabIndex = 3;
			this.auditsDataGrid.TableStyles.AddRange(new System.Windows.Forms.DataGridTableStyle[] {
																									   this.auditCommandTableStyle});
			// 
			// auditCommandTableStyle
			// 
			this.auditCommandTableStyle.DataGrid = this.auditsDataGrid;
			this.auditCommandTableStyle.GridColumnStyles.AddRange(new System.Windows.Forms.DataGridColumnStyle[] {
																													 this.enabledColumnStyle,
																													 this.displayNameColumnStyle,
																													 this.commandNameColumnStyle});
			this.auditCommandTableStyle.HeaderForeColor = System.Drawing.SystemColors.ControlText;
			this.auditCommandTableStyle.MappingName = "CommandCollection";
			this.auditCommandTableStyle.RowHeadersVisible = false;
			// 
			// enabledColumnStyle
			// 
			this.enabledColumnStyle.AllowNull = false;
			this.enabledColumnStyle.FalseValue = false;
			this.enabledColumnStyle.MappingName = "IsEnabled";
			this.enabledColumnStyle.NullText = "";
			this.enabledColumnStyle.NullValue = resources.GetObject("enabledColumnStyle.NullValue");
			this.enabledColumnStyle.TrueValue = true;
			this.enabledColumnStyle.Width = 16;
			// 
			// displayNameColumnStyle
			// 
			this.displayNameColumnStyle.Format = "";
			this.displayNameColumnStyle.FormatInfo = null;
			this.displayNameColumnStyle.HeaderText = "Action";
			this.displayNameColumnStyle.MappingName = "DisplayName";
			this.displayNameColumnStyle.ReadOnly = true;
			this.displayNameColumnStyle.Width = 300;
			// 
			// commandNameColumnStyle
			// 
			this.commandNameColumnStyle.Format = "";
			this.commandNameColumnStyle.FormatInfo = null;
			this.commandNameColumnStyle.HeaderText = "Auditor";
			this.commandNameColumnStyle.MappingName = "Name";
			this.commandNameColumnStyle.Width = 250;
			// 
			// label1
			// 
			this.label1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.label1.Location = new System.Drawing.Point(16, 40);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(480, 32);
			this.label1.TabIndex = 2;
			this.label1.Text = "The following steps will be performed in order.  Clear the checkbox for any steps in the audit script you don't want to run and click Start.";
			// 
			// splitter1
			// 
			this.splitter1.BackColor = System.Drawing.SystemColors.InactiveCaptionText;
			this.splitter1.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.splitter1.Location = new System.Drawing.Point(0, 202);
			this.splitter1.Name = "splitter1";
			this.splitter1.Size = new System.Drawing.Size(576, 6);
			this.splitter1.TabIndex = 2;
			this.splitter1.TabStop = false;
			// 
			// fillPanel
			// 
			this.fillPanel.Controls.Add(this.hostAuditCommandDataGrid);
			this.fillPanel.Dock = System.Windows.Forms.DockStyle.Fill;
			this.fillPanel.DockPadding.All = 6;
			this.fillPanel.Location = new System.Drawing.Point(0, 0);
			this.fillPanel.Name = "fillPanel";
			this.fillPanel.Size = new System.Drawing.Size(576, 202);
			this.fillPanel.TabIndex = 3;
			// 
			// RunningCommandViewer
			// 
			this.Controls.Add(this.fillPanel);
			this.Controls.Add(this.splitter1);
			this.Controls.Add(this.bottomDetailsPanel);
			this.Name = "RunningCommandViewer";
			this.Size = new System.Drawing.Size(576, 472);
			((System.ComponentModel.ISupportInitialize)(this.hostAuditCommandDataGrid)).EndInit();
			this.bottomDetailsPanel.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.auditsDataGrid)).EndInit();
			this.fillPanel.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion

		private void refreshTimer_Tick(object sender, System.EventArgs e)
		{
			// A repaint, so values that change on the bound objects appear within about a second.
			hostAuditCommandDataGrid.Refresh();
		}

		private void runningCommands_CurrentCellChanged(object sender, System.EventArgs e)
		{
			// Fires on any cell change, including moving between columns of the same row, so the
			// lower panel may be rebound to the same command.
			RefreshSelectedCommand();
		}

		#region IObjectViewer Members

		public object SelectedObject
		{
			get { return selectedObject; }
			set { selectedObject = value; }
		}

		public event EventHandler DataRefreshed;

		public void RefreshData(bool reload)
		{
			// Moves the call onto the thread that owns the control so other threads can refresh;
			// the synchronous Invoke finishes before the early return.
			if (InvokeRequired)
			{
				Invoke(new RefreshDataHandler(RefreshData), new object[] { reload });
				return;
			}

			HostAuditCommandCollection commands = selectedObject as HostAuditCommandCollection;
			// Null or any other type leaves the grid's binding unchanged and raises no
			// DataRefreshed.
			if (commands == null)
				return;

			hostAuditCommandDataGrid.DataSource = commands;

			if (DataRefreshed != null)
				DataRefreshed(this, System.EventArgs.Empty);
		}

		#endregion

		private void RefreshSelectedCommand()
		{
			// Asks the BindingContext for the current item of selectedObject, the same source the
			// host grid is bound to, so this follows the grid's current row; with nothing current
			// it returns without changes.
			HostAuditCommand command = FormDataUtils.GetCurrentDataObject(this.BindingContext, selectedObject) as HostAuditCommand;
			if (command == null)
				return;

			commandHeader.Text = command.DisplayName;
			auditsDataGrid.DataSource = command.Commands;
			// Steps can be edited and started only while the command is neither active, stopped
			// nor failed; the Start link mirrors that flag.
			auditsDataGrid.Enabled = !command.IsActive && !command.IsStopped && !command.IsFailed;
			startLink.Enabled = auditsDataGrid.Enabled;
		}

		private void StartCommand()
		{
			HostAuditCommand command = FormDataUtils.GetCurrentDataObject(this.BindingContext, selectedObject) as HostAuditCommand;
			if (command == null)
				return;

			command.Start();
			// Re-evaluated after Start so that, if the command is now active, the step grid and
			// Start link become disabled.
			RefreshSelectedCommand();
		}

		private void startLink_LinkClicked(object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e)
		{
			StartCommand();
		}

		private void runningCommands_Click(object sender, System.EventArgs e)
		{
			if (hostAuditCommandDataGrid.VisibleRowCount < 1)
				return;

			// Turns a click into a whole-row highlight of the current row; an empty grid has no
			// row to select, hence the guard.
			hostAuditCommandDataGrid.Select(hostAuditCommandDataGrid.CurrentRowIndex);
		}
	}
}
