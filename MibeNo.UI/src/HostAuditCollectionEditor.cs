/*
 * Shows a HostAuditCollection in a read-only grid and tracks which HostAudit row is current. The
 * caller assigns SelectedObject and then calls RefreshData, which binds the collection to the
 * grid, refreshes the selected audit if it implements IRefreshableData, and raises DataRefreshed.
 * Cell changes and mouse-ups resolve the current row through this control's BindingContext into
 * SelectedHostAudit, which raises SelectedHostAuditChanged. Boolean flag columns draw one of two
 * icons, and the offset column is highlighted once the offset goes past MaxOffsetSeconds.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Resources;
using log4net;
using Lanreria.ExtendedDataGrid;

using Lanreria;
using MibeNo.Foundation;
using MibeNo.Framework;

namespace MibeNo.UI
{
	public class HostAuditCollectionEditor : UserControl, IObjectViewer, IRefreshableData
	{
        private static readonly ILog log = LogManager.GetLogger(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);

        /// <summary>
        /// Holds whatever was assigned to SelectedObject. Only a HostAuditCollection is displayed;
        /// any other value clears the grid on the next RefreshData.
        /// </summary>
        private object selectedObject = null;
        /// <summary>
        /// Backing field for SelectedHostAudit. RefreshData writes it directly when no collection
        /// is set, so that path raises no change event.
        /// </summary>
        private HostAudit selectedHostAudit = null;

        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Panel fillPanel;
        private ReviewDataGrid hostAuditCollectionDataGrid;
        private ReviewGridTableStyle hostAuditCollectionTableStyle;
        private DataGridTextBoxColumn startedColumnStyle;
        private DataGridTextBoxColumn finishedColumnStyle;
        private ReviewGridImageColumn hasFilesColumnStyle;
        private ReviewGridImageColumn hasProcessesColumnStyle;
        private ReviewGridImageColumn hasServicesColumnStyle;
        private ReviewGridImageColumn hasPortsColumnStyle;
        private ReviewGridImageColumn hasRegistryColumnStyle;
        private ReviewGridImageColumn hasEventLogsColumnStyle;
        private ReviewGridImageColumn hasIssuesColumnStyle;
        private ReviewGridFormattedTextBoxColumn offsetColumnStyle;
        private ImageList resultIconsImageList;
        private Lanreria.ExtendedDataGrid.ExtendedDataGridImageColumn hasTasksColumnStyle;
        private DataGridTextBoxColumn scriptNameColumnStyle;
        private DataGridTextBoxColumn statusColumnStyle;

        /// <summary>
        /// Allowed clock offset in seconds, default 5. An offset of 7 s or -7 s is highlighted,
        /// while exactly 5 s is not, because the test is strictly greater than.
        /// </summary>
        private int maxOffsetSeconds = 5;

        public HostAuditCollectionEditor()
		{
			InitializeComponent();

            // These handlers are attached after InitializeComponent because the column objects are
            // created there and would still be null before it.
            offsetColumnStyle.FormatRequested += new Lanreria.ExtendedDataGrid.ExtendedDataGridFormattedTextBoxColumn.FormatRequestedDelegate(offsetColumnStyle_FormatRequested);
            
            // All eight flag columns share one handler, which looks only at the cell value, so it
            // serves every column alike.
            hasFilesColumnStyle.ImageRequested += new ExtendedDataGridImageColumn.ImageRequestedDelegate(hasXColumnStyle_ImageRequested);
            hasProcessesColumnStyle.ImageRequested += new ExtendedDataGridImageColumn.ImageRequestedDelegate(hasXColumnStyle_ImageRequested);
            hasServicesColumnStyle.ImageRequested += new ExtendedDataGridImageColumn.ImageRequestedDelegate(hasXColumnStyle_ImageRequested);
            hasPortsColumnStyle.ImageRequested += new ExtendedDataGridImageColumn.ImageRequestedDelegate(hasXColumnStyle_ImageRequested);
            hasRegistryColumnStyle.ImageRequested += new ExtendedDataGridImageColumn.ImageRequestedDelegate(hasXColumnStyle_ImageRequested);
            hasEventLogsColumnStyle.ImageRequested += new ExtendedDataGridImageColumn.ImageRequestedDelegate(hasXColumnStyle_ImageRequested);
            hasIssuesColumnStyle.ImageRequested += new ExtendedDataGridImageColumn.ImageRequestedDelegate(hasXColumnStyle_ImageRequested);
            hasTasksColumnStyle.ImageRequested += new ExtendedDataGridImageColumn.ImageRequestedDelegate(hasXColumnStyle_ImageRequested);
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
            // Managed components, including the image list registered with the components
            // container, are disposed only when disposing is true.
            if ( disposing )
            {
                if ( components != null ) 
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
            System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(HostAuditCollectionEditor));
            this.fillPanel = new System.Windows.Forms.Panel();
            this.hostAuditCollectionDataGrid = new MibeNo.UI.ReviewDataGrid();
            this.hostAuditCollectionTableStyle = new MibeNo.UI.ReviewGridTableStyle();
            this.scriptNameColumnStyle = new System.Windows.Forms.DataGridTextBoxColumn();
            this.startedColumnStyle = new System.Windows.Forms.DataGridTextBoxColumn();
            this.finishedColumnStyle = new System.Windows.Forms.DataGridTextBoxColumn();
            this.hasProcessesColumnStyle = new MibeNo.UI.ReviewGridImageColumn();
            this.hasServicesColumnStyle = new MibeNo.UI.ReviewGridImageColumn();
            this.hasPortsColumnStyle = new MibeNo.UI.ReviewGridImageColumn();
            this.hasFilesColumnStyle = new MibeNo.UI.ReviewGridImageColumn();
            this.hasRegistryColumnStyle = new MibeNo.UI.ReviewGridImageColumn();
            this.hasTasksColumnStyle = new Lanreria.ExtendedDataGrid.ExtendedDataGridImageColumn();
            this.hasEventLogsColumnStyle = new MibeNo.UI.ReviewGridImageColumn();
            this.hasIssuesColumnStyle = new MibeNo.UI.ReviewGridImageColumn();
            this.offsetColumnStyle = new MibeNo.UI.ReviewGridFormattedTextBoxColumn();
            this.statusColumnStyle = new System.Windows.Forms.DataGridTextBoxColumn();
            this.resultIconsImageList = new System.Windows.Forms.ImageList(this.components);
            this.fillPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.hostAuditCollectionDataGrid)).BeginInit();
            this.SuspendLayout();
            // 
            // fillPanel
            // 
            this.fillPanel.Controls.Add(this.hostAuditCollectionDataGrid);
            this.fillPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.fillPanel.Location = new System.Drawing.Point(0, 0);
            this.fillPanel.Name = "fillPanel";
            this.fillPanel.Size = new System.Drawing.Size(464, 192);
            this.fillPanel.TabIndex = 0;
            // 
            // hostAuditCollectionDataGrid
            // 
            this.hostAuditCollectionDataGrid.AllowNavigation = false;
            this.hostAuditCollectionDataGrid.BackgroundColor = System.Drawing.SystemColors.Window;
            this.hostAuditCollectionDataGrid.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.hostAuditCollectionDataGrid.CaptionVisible = false;
            this.hostAuditCollectionDataGrid.DataMember = "";
            this.hostAuditCollectionDataGrid.Dock = System.Windows.Forms.DockStyle.Fill;
            this.hostAuditCollectionDataGrid.FullRowSelect = true;
            this.hostAuditCollectionDataGrid.HeaderForeColor = System.Drawing.SystemColors.ControlText;
            this.hostAuditCollectionDataGrid.Location = new System.Drawing.Point(0, 0);
            this.hostAuditCollectionDataGrid.Name = "hostAuditCollectionDataGrid";
            this.hostAuditCollectionDataGrid.ReadOnly = true;
            this.hostAuditCollectionDataGrid.RowHeadersVisible = false;
            this.hostAuditCollectionDataGrid.Size = new System.Drawing.Size(464, 192);
            this.hostAuditCollectionDataGrid.TabIndex = 0;
            this.hostAuditCollectionDataGrid.TableStyles.AddRange(new System.Windows.Forms.DataGridTableStyle[] {
            this.hostAuditCollectionTableStyle});
            this.hostAuditCollectionDataGrid.MouseDown += new System.Windows.Forms.MouseEventHandler(this.hostAuditCollectionDataGrid_MouseDown);
            this.hostAuditCollectionDataGrid.MouseUp += new System.Windows.Forms.MouseEventHandler(this.hostAuditCollectionDataGrid_MouseUp);
            this.hostAuditCollectionDataGrid.Click += new System.EventHandler(this.hostAuditCollectionDataGrid_Click);
            this.hostAuditCollectionDataGrid.CurrentCellChanged += new System.EventHandler(this.hostAuditCollectionDataGrid_CurrentCellChanged);
            // 
            // hostAuditCollectionTableStyle
            // 
            this.hostAuditCollectionTableStyle.DataGrid = this.hostAuditCollectionDataGrid;
            this.hostAuditCollectionTableStyle.GridColumnStyles.AddRange(new System.Windows.Forms.DataGridColumnStyle[] {
            this.scriptNameColumnStyle,
            this.startedColumnStyle,
            this.finishedColumnStyle,
            this.hasProcessesColumnStyle,
            this.hasServicesColumnStyle,
            this.hasPortsColumnStyle,
            this.hasFilesColumnStyle,
            this.hasRegistryColumnStyle,
            this.hasTasksColumnStyle,
            this.hasEventLogsColumnStyle,
            this.hasIssuesColumnStyle,
            this.offsetColumnStyle,
            this.statusColumnStyle});
            this.hostAuditCollectionTableStyle.HeaderForeColor = System.Drawing.SystemColors.ControlText;
            this.hostAuditCollectionTableStyle.MappingName = "HostAuditCollection";
            this.hostAuditCollectionTableStyle.RowHeadersVisible = false;
            // 
            // scriptNameColumnStyle
            // 
            this.scriptNameColumnStyle.Format = "";
            this.scriptNameColumnStyle.FormatInfo = null;
            this.scriptNameColumnStyle.HeaderText = "Script";
            this.scriptNameColumnStyle.MappingName = "ScriptName";
            this.scriptNameColumnStyle.ReadOnly = true;
            this.scriptNameColumnStyle.Width = 105;
            // 
            // startedColumnStyle
            // 
            this.startedColumnStyle.Format = global::MibeNo.Framework.GlobalTime.TimeDisplayFormat;
            this.startedColumnStyle.FormatInfo = null;
            this.startedColumnStyle.HeaderText = "Started (UTC)";
            this.startedColumnStyle.MappingName = "TimeStamp";
            this.startedColumnStyle.ReadOnly = true;
            this.startedColumnStyle.Width = 105;
            // 
            // finishedColumnStyle
            // 
            this.finishedColumnStyle.Format = "hh\\:mm\\:ss";
            this.finishedColumnStyle.FormatInfo = null;
            this.finishedColumnStyle.HeaderText = "Duration";
            this.finishedColumnStyle.MappingName = "Duration";
            this.finishedColumnStyle.ReadOnly = true;
            this.finishedColumnStyle.Width = 55;
            // 
            // hasProcessesColumnStyle
            // 
            this.hasProcessesColumnStyle.DrawText = false;
            this.hasProcessesColumnStyle.Format = "";
            this.hasProcessesColumnStyle.FormatInfo = null;
            this.hasProcessesColumnStyle.HeaderText = "Processes";
            this.hasProcessesColumnStyle.ImageHeight = 0;
            this.hasProcessesColumnStyle.MappingName = "HasProcesses";
            this.hasProcessesColumnStyle.ReadOnly = true;
            this.hasProcessesColumnStyle.Width = 45;
            // 
            // hasServicesColumnStyle
            // 
            this.hasServicesColumnStyle.DrawText = false;
            this.hasServicesColumnStyle.Format = "";
            this.hasServicesColumnStyle.FormatInfo = null;
            this.hasServicesColumnStyle.HeaderText = "Services";
            this.hasServicesColumnStyle.ImageHeight = 0;
            this.hasServicesColumnStyle.MappingName = "HasServices";
            this.hasServicesColumnStyle.ReadOnly = true;
            this.hasServicesColumnStyle.Width = 45;
            // 
            // hasPortsColumnStyle
            // 
            this.hasPortsColumnStyle.DrawText = false;
            this.hasPortsColumnStyle.Format = "";
            this.hasPortsColumnStyle.FormatInfo = null;
            this.hasPortsColumnStyle.HeaderText = "Ports";
            this.hasPortsColumnStyle.ImageHeight = 0;
            this.hasPortsColumnStyle.MappingName = "HasPorts";
            this.hasPortsColumnStyle.ReadOnly = true;
            this.hasPortsColumnStyle.Width = 45;
            // 
            // hasFilesColumnStyle
            // 
            this.hasFilesColumnStyle.DrawText = false;
            this.hasFilesColumnStyle.Format = "";
            this.hasFilesColumnStyle.FormatInfo = null;
            this.hasFilesColumnStyle.HeaderText = "Files";
            this.hasFilesColumnStyle.ImageHeight = 0;
            this.hasFilesColumnStyle.MappingName = "HasFiles";
            this.hasFilesColumnStyle.ReadOnly = true;
            this.hasFilesColumnStyle.Width = 45;
            // 
            // hasRegistryColumnStyle
            // 
            this.hasRegistryColumnStyle.DrawText = false;
            this.hasRegistryColumnStyle.Format = "";
            this.hasRegistryColumnStyle.FormatInfo = null;
            this.hasRegistryColumnStyle.HeaderText = "Registry";
            this.hasRegistryColumnStyle.ImageHeight = 0;
            this.hasRegistryColumnStyle.MappingName = "HasRegistry";
            this.hasRegistryColumnStyle.ReadOnly = true;
            this.hasRegistryColumnStyle.Width = 45;
            // 
            // hasTasksColumnStyle
            // 
            this.hasTasksColumnStyle.DrawText = false;
            this.hasTasksColumnStyle.Format = "";
            this.hasTasksColumnStyle.FormatInfo = null;
            this.hasTasksColumnStyle.HeaderText = "Tasks";
            this.hasTasksColumnStyle.ImageHeight = 0;
            this.hasTasksColumnStyle.MappingName = "HasTasks";
            this.hasTasksColumnStyle.ReadOnly = true;
            this.hasTasksColumnStyle.Width = 45;
            // 
            // hasEventLogsColumnStyle
            // 
            this.hasEventLogsColumnStyle.DrawText = false;
            this.hasEventLogsColumnStyle.Format = "";
            this.hasEventLogsColumnStyle.FormatInfo = null;
            this.hasEventLogsColumnStyle.HeaderText = "Event Logs";
            this.hasEventLogsColumnStyle.ImageHeight = 0;
            this.hasEventLogsColumnStyle.MappingName = "HasEventLogs";
            this.hasEventLogsColumnStyle.ReadOnly = true;
            this.hasEventLogsColumnStyle.Width = 45;
            // 
            // hasIssuesColumnStyle
            // 
            this.hasIssuesColumnStyle.DrawText = false;
            this.hasIssuesColumnStyle.Format = "";
            this.hasIssuesColumnStyle.FormatInfo = null;
            this.hasIssuesColumnStyle.HeaderText = "Issues";
            this.hasIssuesColumnStyle.ImageHeight = 0;
            this.hasIssuesColumnStyle.MappingName = "HasIssues";
            this.hasIssuesColumnStyle.ReadOnly = true;
            this.hasIssuesColumnStyle.Width = 45;
            // 
            // offsetColumnStyle
            // 
            this.offsetColumnStyle.Format = "HH:MM";
            this.offsetColumnStyle.FormatInfo = null;
            this.offsetColumnStyle.HeaderText = "Offset";
            this.offsetColumnStyle.MappingName = "RemoteTimeOffset";
            this.offsetColumnStyle.ReadOnly = true;
            this.offsetColumnStyle.Width = 75;
            // 
            // statusColumnStyle
            // 
            this.statusColumnStyle.Format = "";
            this.statusColumnStyle.FormatInfo = null;
            this.statusColumnStyle.HeaderText = "Status";
            this.statusColumnStyle.MappingName = "State";
            this.statusColumnStyle.ReadOnly = true;
            this.statusColumnStyle.Width = 65;
            // 
            // resultIconsImageList
            // 
            this.resultIconsImageList.ColorDepth = System.Windows.Forms.ColorDepth.Depth24Bit;
            this.resultIconsImageList.ImageSize = new System.Drawing.Size(16, 16);
            this.resultIconsImageList.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("resultIconsImageList.ImageStream")));
            this.resultIconsImageList.TransparentColor = System.Drawing.Color.Magenta;
            // 
            // HostAuditCollectionEditor
            // 
            this.Controls.Add(this.fillPanel);
            this.Name = "HostAuditCollectionEditor";
            this.Size = new System.Drawing.Size(464, 192);
            this.fillPanel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.hostAuditCollectionDataGrid)).EndInit();
            this.ResumeLayout(false);

        }
		#endregion

        #region IObjectViewer Members

        public object SelectedObject
        {
            get
            {
                return selectedObject;
            }

            set
            {
                selectedObject = value;
                // Changing the object clears the current audit through the property, so listeners
                // get SelectedHostAuditChanged with null; the grid is not rebound until
                // RefreshData runs.
                this.SelectedHostAudit = null;
            }
        }

        public event EventHandler DataRefreshed;
        public void RefreshData(bool reload)
        {
            if (this.InvokeRequired)
            {
                // Off the UI thread the call is re-run through Invoke, which blocks the caller
                // until the refresh has finished on the control's thread.
                RefreshDataHandler refreshHandler = new RefreshDataHandler(RefreshData);
                this.Invoke(refreshHandler, new object[] { reload });
                return;
            }

            try
            {
                HostAuditCollection hostAuditCollection = selectedObject as HostAuditCollection;
                if (hostAuditCollection == null)
                {
                    // With no collection the grid is unbound and the selection cleared directly,
                    // without raising SelectedHostAuditChanged.
                    hostAuditCollectionDataGrid.DataSource = null;
                    selectedHostAudit = null;
                }
                else if (hostAuditCollectionDataGrid.DataSource != hostAuditCollection)
                {
                    // The data source is reassigned only when it differs, so repeated refreshes of
                    // the same collection do not rebind the grid.
                    hostAuditCollectionDataGrid.DataSource = hostAuditCollection;
                }

                // Refresh selection if possible
                this.RefreshSelectedHostAudit();

                // Notify containers that the data has refreshed
                if (DataRefreshed != null)
                {
                    DataRefreshed(this, EventArgs.Empty);
                }
            }
            catch (Exception ex)
            {
                // Any failure is logged with the reload flag as the message and swallowed;
                // DataRefreshed is then not raised if the failure came before it.
                log.Error(reload, ex);
            }
        }

        #endregion

        public event PropertyChangedEventHandler SelectedHostAuditChanged;
        /// <summary>
        /// Does nothing when no audit is selected; otherwise calls RefreshData(false) on the audit
        /// only if it implements IRefreshableData.
        /// </summary>
        private void RefreshSelectedHostAudit()
        {
            // Refresh the selected host's details
            if (SelectedHostAudit == null)
            {
                return;
            }

            if (SelectedHostAudit is IRefreshableData)
            {
                ((IRefreshableData)SelectedHostAudit).RefreshData(false);
            }
        }

        private void SelectHostAudit()
        {
            // Get the selected host
            HostAuditCollection hostAuditCollection = selectedObject as HostAuditCollection;
            if (hostAuditCollection == null)
            {
                return;
            }

            // The current item is fetched for this collection through the control's
            // BindingContext; anything that is not a HostAudit becomes null here.
            HostAudit hostAudit = FormDataUtils.GetCurrentDataObject(this.BindingContext, hostAuditCollection) as HostAudit;
            this.SelectedHostAudit = hostAudit;
        }

        private void hostAuditCollectionDataGrid_CurrentCellChanged(object sender, EventArgs e)
        {
            // Every change of current cell re-resolves the selected audit from the binding
            // position.
            SelectHostAudit();
        }

        private void hostAuditCollectionDataGrid_Click(object sender, System.EventArgs e)
        {
            
        }

        public HostAudit SelectedHostAudit
        {
            get
            {
                return selectedHostAudit;
            }

            set
            {
                // The event is raised on each assignment, even when the value is unchanged or
                // null.
                selectedHostAudit = value;

                if (SelectedHostAuditChanged != null)
                {
                    SelectedHostAuditChanged(this, new PropertyChangedEventArgs("SelectedHostAudit"));
                }
            }
        }

        public int MaxOffsetSeconds
        {
            get
            {
                return maxOffsetSeconds;
            }

            set
            {
                maxOffsetSeconds = value;
            }
        }

        private void offsetColumnStyle_FormatRequested(object sender, FormattedTextBoxColumnEventArgs e)
        {
            try
            {
                // The comparison with the limit uses the value after GlobalTime.TruncateToSeconds,
                // but the TimeSpan.MaxValue check uses the raw cell value.
                TimeSpan offset = GlobalTime.TruncateToSeconds((TimeSpan)e.CellValue);
                if ((TimeSpan)e.CellValue == TimeSpan.MaxValue)
                {
                    // TimeSpan.MaxValue is drawn in the background colour, which hides the text in
                    // that cell.
                    e.ForeBrush = e.BackBrush;
                }
                else if (Math.Abs(offset.TotalSeconds) > maxOffsetSeconds)
                {
                    e.ForeBrush = Brushes.Red;
                    e.BackBrush = Brushes.LightGray;
                }
            }
            catch (Exception ex)
            {
                // A cell value that is not a TimeSpan, null included, makes the cast throw; it is
                // logged at debug level and the cell keeps its default brushes.
                log.Debug(ex);
            }
        }

        private Image hasXColumnStyle_ImageRequested(object sender, object cellValue, object currentRow)
        {
            // True maps to image index 1 and false to index 0 of resultIconsImageList; any
            // non-bool value, such as null, draws no image.
            if (cellValue is bool)
            {
                if (((bool)cellValue))
                {
                    return resultIconsImageList.Images[1];
                }
                else
                {
                    return resultIconsImageList.Images[0];
                }
            }

            return null;
        }

        private void hostAuditCollectionDataGrid_MouseDown(object sender, MouseEventArgs e)
        {
            
        }

        private void hostAuditCollectionDataGrid_MouseUp(object sender, MouseEventArgs e)
        {
            // If nothing is selected yet, the row under the release is resolved first; the
            // selected audit is then refreshed on every mouse-up.
            if (this.SelectedHostAudit == null)
            {
                SelectHostAudit();
            }

            RefreshSelectedHostAudit();
        }
    }
}
