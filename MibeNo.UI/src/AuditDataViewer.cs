/*
 * Shows the rows produced by a LoadAuditDataCommand in a grid and lets the user flag rows, write a
 * note per row and per section, filter, copy, export and send rows or notes to a report. The Model
 * setter must run first, because ApplyStyles fills the flag images from its settings, and
 * AuditorDefinition must be set before any load, attribute or report step reads AuditorName. Data
 * moves from RefreshData through LoadData, which starts the command, and then through
 * loadAuditData_Finished on the UI thread into RefreshFromCommand. That method binds the table to
 * currentView, builds the table style once, gathers the filter templates, loads the stored
 * attributes and calls RefreshFilter. Every handler works on the shared currentView, filter,
 * flagDataTableStyle and attributeStore.
 */
using MibeNo.Foundation;
using MibeNo.Framework;
using System;
using System.Collections;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Reflection;
using System.Text;
using System.Windows.Forms;
using log4net;
using Lanreria.ExtendedDataGrid;

namespace MibeNo.UI
{
	/// <summary>
	/// Summary description for AuditDataViewer.
	/// </summary>
	public class AuditDataViewer : System.Windows.Forms.UserControl, IAuditDataViewer, IObjectViewer, IRefreshableData, IRuntimeVariablesProvider, ISearchable, IUpdatableData, ICopyableData, IContextSource, IExportableData, IStatusProvider
	{		
		static readonly ILog log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

		// Instance members
		private System.ComponentModel.IContainer components;
		/// <summary>
		/// Single image column that AddFlagColumn puts first in the grid's table style, so the flag
		/// is always column 0. Each cell's image comes from flagImageColumnStyle_ImageRequested
		/// rather than from drawn text.
		/// </summary>
		private ReviewGridImageColumn flagImageColumnStyle;
		private System.Windows.Forms.Panel detailTogglePanel;
		private System.Windows.Forms.LinkLabel detailToggleLink;
		private System.Windows.Forms.Panel recordViewerPanel;
		protected ReviewDataGrid auditDataGrid;
		private System.Windows.Forms.Panel auditDataGridPanel;
		private System.Windows.Forms.Splitter parentChildNotesSplitter;
		private System.Windows.Forms.Panel leftPanel;
		private System.Windows.Forms.LinkLabel toggleNotesLink;
		/// <summary>
		/// Filled by ApplyStyles. The image index equals the flag value: index 0 is the image for
		/// an unflagged row and for the Clear menu, and indexes 1 to 6 match the six flag menus and
		/// Ctrl+1 to Ctrl+6.
		/// </summary>
		protected System.Windows.Forms.ImageList flagImageList;
		private System.Windows.Forms.MenuItem menuItem7;
		protected MenuExtender.MenuExtender flagMenuExtender;
		private System.Windows.Forms.MenuItem flagMenu1;
		private System.Windows.Forms.MenuItem flagMenu2;
		private System.Windows.Forms.MenuItem flagMenu3;
		private System.Windows.Forms.MenuItem flagMenu4;
		private System.Windows.Forms.MenuItem flagMenu5;
		private System.Windows.Forms.MenuItem flagMenu6;		
		private System.Windows.Forms.MenuItem flagMenuClear;
		private System.Windows.Forms.Panel rightPanel;
		private System.Windows.Forms.Panel fillBottomPanel;
		private System.Windows.Forms.Panel fillFillFillPanel;
		protected AuditDataRecordViewer auditDataRecordViewer;
		protected System.Windows.Forms.ContextMenu contextMenu;
		private System.Windows.Forms.MenuItem menuItem5;
		private System.Windows.Forms.MenuItem addSelectedItemsToReport;
		private System.Windows.Forms.MenuItem menuItem3;
		private System.Windows.Forms.MenuItem menuItem4;
		private System.Windows.Forms.MenuItem menuItem6;
		private System.Windows.Forms.MenuItem menuItem8;
		private System.Windows.Forms.MenuItem menuItem9;
		private System.Windows.Forms.MenuItem menuItem10;
		private System.Windows.Forms.MenuItem menuItem11;
		private System.Windows.Forms.MenuItem menuItem12;
		private System.Windows.Forms.MenuItem addToReportMenu;
		private System.Windows.Forms.MenuItem addNoteMenu;
		protected System.Windows.Forms.ToolTip toolTip;
		private System.Windows.Forms.MenuItem addToReportNotesMenu;
		protected System.Windows.Forms.RichTextBox notesTextBox;
		private System.Windows.Forms.Label sectionNotesLabel;
		private System.Windows.Forms.Panel panel1;
		private System.Windows.Forms.Panel panel2;
		protected System.Windows.Forms.RichTextBox itemNotesTextBox;
		private System.Windows.Forms.Splitter splitter1;
		private System.Windows.Forms.Panel panel3;
		private TD.Eyefinder.HeaderControl notesHeader;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Panel recordsFillPanel;
		private System.Windows.Forms.Panel recordSelectorPanel;
		private System.Windows.Forms.Splitter splitter2;
		private System.Windows.Forms.LinkLabel statusLink;
		/// <summary>
		/// Passed to LoadAuditDataCommand.Start. loadAuditData_Finished checks InvokeRequired, so
		/// the refresh runs on the control's thread whichever thread the command finishes on.
		/// </summary>
		private bool loadDataOnWorkerThread = false;

		// Auditor data source
		private System.Data.DataView currentView;
		/// <summary>
		/// Row filter applied to currentView by RefreshFilter. Null and empty both count as
		/// unfiltered for IsFiltered.
		/// </summary>
		private string filter = string.Empty;
		private string sort = string.Empty;
		/// <summary>
		/// Filter templates taken from each column's "filter" extended property. Filter joins them
		/// with " OR " and puts the query into {0}, so a table without such properties cannot be
		/// filtered.
		/// </summary>
		private string [] filters;

		// Flags
		private DataGridTableStyle flagDataTableStyle = null;
		/// <summary>
		/// Flag value that a left click on the flag cell sets, only when the row has no flag yet,
		/// and that Space sets on the selected rows, replacing any flag.
		/// </summary>
		private int defaultFlagOnClick = 1;
		/// <summary>
		/// Replaced in RefreshFromCommand by the model's store for the directory that holds the
		/// audit data. Section notes and row attributes are read from it and written back to it.
		/// </summary>
		private AttributeStore attributeStore = new AttributeStore();
		
		// Appearance
		private TableStyleManager styleManager;
		private bool selectOnKeyNavigate = true;
		/// <summary>
		/// Alternating row colour used while a filter is active, so a filtered grid looks different
		/// at a glance. The default below is a paler version of the caption colour without
		/// inversion.
		/// </summary>
		private Color filteredAlternatingBackColor = ColorUtils.SetLightness( ColorUtils.Invert(SystemColors.InactiveCaptionText), 0.95f);
		private Color defaultAlternatingBackColor = ColorUtils.SetLightness(SystemColors.InactiveCaptionText, 0.975f);
		private static double defaultDetailsHeightScale = 0.60;
		private double detailsHeightScale = defaultDetailsHeightScale;
		/// <summary>
		/// When true, RefreshDetailsSize hides the grid and lets the record viewer fill the
		/// control.
		/// </summary>
		private bool detailsFill = false;

		/// <summary>
		/// LoadData does nothing unless this is a LoadAuditDataCommand. When it is null,
		/// RefreshData clears the grid, the details and the notes.
		/// </summary>
		private object selectedObject;
		private AuditorDefinition auditorDefinition;
		private FirstResponseModel model;
		/// <summary>
		/// Backing delegate for DataRefreshed. RefreshFilter, RefreshFromCommand and RefreshData
		/// each raise it, so one load or refresh can notify listeners more than once.
		/// </summary>
		private System.EventHandler refreshingViewers;
		private System.Drawing.Image noteOverlay;
		/// <summary>
		/// Backing delegate for DataUpdated, raised by UpdateData after the attributes are stored.
		/// </summary>
		private System.EventHandler updatingInformation;
		/// <summary>
		/// Backing delegate for AddReportItem, raised by the two report menu handlers with an
		/// AddReportItemEventArgs.
		/// </summary>
		private System.EventHandler addReportItem;
		private System.EventHandler statusChanged;


		// Code

		public AuditDataViewer()
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();

			// Initialize our data source
			currentView = new DataView();

			// Starts with the record viewer hidden. The setter also sets the detail link text to
			// "Show details".
			this.DetailsVisible = false;

			// Custom flag column
			flagImageColumnStyle = new ReviewGridImageColumn();
			flagImageColumnStyle.HeaderText = "Flag";
			// A 16-pixel column with DrawText off shows only the flag image. The image for each
			// cell is requested through the handler below.
			flagImageColumnStyle.Width = 16;
			flagImageColumnStyle.DrawText = false;
			flagImageColumnStyle.ImageRequested += new ExtendedDataGridImageColumn.ImageRequestedDelegate(flagImageColumnStyle_ImageRequested);
			flagImageColumnStyle.MappingName = "flag";

			// Appearance
			styleManager = new TableStyleManager(PlatformDefinition.Win32);
		}


		/// <summary>
		/// Loads the flag images and the note overlay from the model's style settings
		/// </summary>
		public void ApplyStyles()
		{
			// Cleared first so that setting Model again does not add a second set of images.
			// Images are added in FlagStyleSet.List order, and that order decides which flag value
			// each image stands for.
			flagImageList.Images.Clear();
			foreach (FlagStyle style in model.Settings.UiStyle.FlagStyleSet.List)
			{
				// The base directory is resolved through model.Variables and then combined with
				// each style's ImageUrl. Image.FromFile throws if a file is missing or is not an
				// image, and the Model setter passes that exception on.
				flagImageList.Images.Add(System.Drawing.Image.FromFile(Path.Combine(model.Variables.Resolve(model.Settings.UiStyle.FlagStyleSet.BaseDir), style.ImageUrl)));
			}

			// Drawn over a row's flag image when that row has a Note value.
			noteOverlay = System.Drawing.Image.FromFile(model.Variables.Resolve(model.Settings.UiStyle.NoteImageUrl));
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
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(AuditDataViewer));
			this.auditDataGrid = new ReviewDataGrid();
			this.contextMenu = new System.Windows.Forms.ContextMenu();
			this.flagMenu1 = new System.Windows.Forms.MenuItem();
			this.flagMenu2 = new System.Windows.Forms.MenuItem();
			this.flagMenu3 = new System.Windows.Forms.MenuItem();
			this.flagMenu4 = new System.Windows.Forms.MenuItem();
			this.flagMenu5 = new System.Windows.Forms.MenuItem();
			this.flagMenu6 = new System.Windows.Forms.MenuItem();
			this.menuItem7 = new System.Windows.Forms.MenuItem();
			this.flagMenuClear = new System.Windows.Forms.MenuItem();
			this.menuItem5 = new System.Windows.Forms.MenuItem();
			this.addNoteMenu = new System.Windows.Forms.MenuItem();
			this.addToReportMenu = new System.Windows.Forms.MenuItem();
			this.addSelectedItemsToReport = new System.Windows.Forms.MenuItem();
			this.menuItem3 = new System.Windows.Forms.MenuItem();
			this.menuItem4 = new System.Windows.Forms.MenuItem();
			this.menuItem6 = new System.Windows.Forms.MenuItem();
			this.menuItem8 = new System.Windows.Forms.MenuItem();
			this.menuItem9 = new System.Windows.Forms.MenuItem();
			this.menuItem10 = new System.Windows.Forms.MenuItem();
			this.menuItem11 = new System.Windows.Forms.MenuItem();
			this.menuItem12 = new System.Windows.Forms.MenuItem();
			this.addToReportNotesMenu = new System.Windows.Forms.MenuItem();
			this.statusLink = new System.Windows.Forms.LinkLabel();
			this.recordViewerPanel = new System.Windows.Forms.Panel();
			this.auditDataRecordViewer = new MibeNo.UI.AuditDataRecordViewer();
			this.detailTogglePanel = new System.Windows.Forms.Panel();
			this.detailToggleLink = new System.Windows.Forms.LinkLabel();
			this.toggleNotesLink = new System.Windows.Forms.LinkLabel();
			this.auditDataGridPanel = new System.Windows.Forms.Panel();
			this.fillFillFillPanel = new System.Windows.Forms.Panel();
			this.fillBottomPanel = new System.Windows.Forms.Panel();
			this.toolTip = new System.Windows.Forms.ToolTip(this.components);
			this.recordsFillPanel = new System.Windows.Forms.Panel();
			this.splitter2 = new System.Windows.Forms.Splitter();
			this.recordSelectorPanel = new System.Windows.Forms.Panel();
			this.rightPanel = new System.Windows.Forms.Panel();
			this.panel3 = new System.Windows.Forms.Panel();
			this.panel2 = new System.Windows.Forms.Panel();
			this.itemNotesTextBox = new System.Windows.Forms.RichTextBox();
			this.label1 = new System.Windows.Forms.Label();
			this.splitter1 = new System.Windows.Forms.Splitter();
			this.panel1 = new System.Windows.Forms.Panel();
			this.notesHeader = new TD.Eyefinder.HeaderControl();
			this.sectionNotesLabel = new System.Windows.Forms.Label();
			this.notesTextBox = new System.Windows.Forms.RichTextBox();
			this.parentChildNotesSplitter = new System.Windows.Forms.Splitter();
			this.leftPanel = new System.Windows.Forms.Panel();
			this.flagMenuExtender = new MenuExtender.MenuExtender(this.components);
			this.flagImageList = new System.Windows.Forms.ImageList(this.components);
			((System.ComponentModel.ISupportInitialize)(this.auditDataGrid)).BeginInit();
			this.recordViewerPanel.SuspendLayout();
			this.detailTogglePanel.SuspendLayout();
			this.auditDataGridPanel.SuspendLayout();
			this.fillFillFillPanel.SuspendLayout();
			this.fillBottomPanel.SuspendLayout();
			this.recordsFillPanel.SuspendLayout();
			this.recordSelectorPanel.SuspendLayout();
			this.rightPanel.SuspendLayout();
			this.panel3.SuspendLayout();
			this.panel2.SuspendLayout();
			this.panel1.SuspendLayout();
			this.leftPanel.SuspendLayout();
			this.SuspendLayout();
			// 
			// auditDataGrid
			// 
			this.auditDataGrid.AccessibleDescription = ((string)(resources.GetObject("auditDataGrid.AccessibleDescription")));
			this.auditDataGrid.AccessibleName = ((string)(resources.GetObject("auditDataGrid.AccessibleName")));
			this.auditDataGrid.AllowNavigation = false;
			this.auditDataGrid.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("auditDataGrid.Anchor")));
			this.auditDataGrid.BackgroundColor = System.Drawing.SystemColors.Window;
			this.auditDataGrid.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("auditDataGrid.BackgroundImage")));
			this.auditDataGrid.BorderStyle = System.Windows.Forms.BorderStyle.None;
			this.auditDataGrid.CaptionFont = ((System.Drawing.Font)(resources.GetObject("auditDataGrid.CaptionFont")));
			this.auditDataGrid.CaptionText = resources.GetString("auditDataGrid.CaptionText");
			this.auditDataGrid.CaptionVisible = false;
			this.auditDataGrid.ContextMenu = this.contextMenu;
			this.auditDataGrid.DataMember = "";
			this.auditDataGrid.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("auditDataGrid.Dock")));
			this.auditDataGrid.Enabled = ((bool)(resources.GetObject("auditDataGrid.Enabled")));
			this.auditDataGrid.Font = ((System.Drawing.Font)(resources.GetObject("auditDataGrid.Font")));
			this.auditDataGrid.FullRowSelect = true;
			this.auditDataGrid.HeaderForeColor = System.Drawing.SystemColors.ControlText;
			this.auditDataGrid.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("auditDataGrid.ImeMode")));
			this.auditDataGrid.Location = ((System.Drawing.Point)(resources.GetObject("auditDataGrid.Location")));
			this.auditDataGrid.Name = "auditDataGrid";
			this.auditDataGrid.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("auditDataGrid.RightToLeft")));
			this.auditDataGrid.RowHeaderWidth = 22;
			this.auditDataGrid.Size = ((System.Drawing.Size)(resources.GetObject("auditDataGrid.Size")));
			this.auditDataGrid.TabIndex = ((int)(resources.GetObject("auditDataGrid.TabIndex")));
			this.toolTip.SetToolTip(this.auditDataGrid, resources.GetString("auditDataGrid.ToolTip"));
			this.auditDataGrid.Visible = ((bool)(resources.GetObject("auditDataGrid.Visible")));
			this.auditDataGrid.KeyDown += new System.Windows.Forms.KeyEventHandler(this.auditDataGrid_KeyDown);
			this.auditDataGrid.Leave += new System.EventHandler(this.auditDataGrid_Leave);
			this.auditDataGrid.MouseDown += new System.Windows.Forms.MouseEventHandler(this.auditDataGrid_MouseDown);
			this.auditDataGrid.Click += new System.EventHandler(this.auditDataGrid_Click);
			this.auditDataGrid.DoubleClick += new System.EventHandler(this.auditDataGrid_DoubleClick);
			this.auditDataGrid.CurrentCellChanged += new System.EventHandler(this.auditDataGrid_CurrentCellChanged);
			// 
			// contextMenu
			// 
			this.contextMenu.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
																						this.flagMenu1,
																						this.flagMenu2,
																						this.flagMenu3,
																						this.flagMenu4,
																						this.flagMenu5,
																						this.flagMenu6,
																						this.menuItem7,
																						this.flagMenuClear,
																						this.menuItem5,
																						this.addNoteMenu,
																						this.addToReportMenu});
			this.contextMenu.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("contextMenu.RightToLeft")));
			// 
			// flagMenu1
			// 
			this.flagMenu1.Enabled = ((bool)(resources.GetObject("flagMenu1.Enabled")));
			this.flagMenuExtender.SetExtEnable(this.flagMenu1, true);
			this.flagMenuExtender.SetImageIndex(this.flagMenu1, 1);
			this.flagMenu1.Index = 0;
			this.flagMenu1.OwnerDraw = true;
			this.flagMenu1.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("flagMenu1.Shortcut")));
			this.flagMenu1.ShowShortcut = ((bool)(resources.GetObject("flagMenu1.ShowShortcut")));
			this.flagMenu1.Text = resources.GetString("flagMenu1.Text");
			this.flagMenu1.Visible = ((bool)(resources.GetObject("flagMenu1.Visible")));
			this.flagMenu1.Click += new System.EventHandler(this.flagMenu1_Click);
			// 
			// flagMenu2
			// 
			this.flagMenu2.Enabled = ((bool)(resources.GetObject("flagMenu2.Enabled")));
			this.flagMenuExtender.SetExtEnable(this.flagMenu2, true);
			this.flagMenuExtender.SetImageIndex(this.flagMenu2, 2);
			this.flagMenu2.Index = 1;
			this.flagMenu2.OwnerDraw = true;
			this.flagMenu2.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("flagMenu2.Shortcut")));
			this.flagMenu2.ShowShortcut = ((bool)(resources.GetObject("flagMenu2.ShowShortcut")));
			this.flagMenu2.Text = resources.GetString("flagMenu2.Text");
			this.flagMenu2.Visible = ((bool)(resources.GetObject("flagMenu2.Visible")));
			this.flagMenu2.Click += new System.EventHandler(this.flagMenu2_Click);
			// 
			// flagMenu3
			// 
			this.flagMenu3.Enabled = ((bool)(resources.GetObject("flagMenu3.Enabled")));
			this.flagMenuExtender.SetExtEnable(this.flagMenu3, true);
			this.flagMenuExtender.SetImageIndex(this.flagMenu3, 3);
			this.flagMenu3.Index = 2;
			this.flagMenu3.OwnerDraw = true;
			this.flagMenu3.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("flagMenu3.Shortcut")));
			this.flagMenu3.ShowShortcut = ((bool)(resources.GetObject("flagMenu3.ShowShortcut")));
			this.flagMenu3.Text = resources.GetString("flagMenu3.Text");
			this.flagMenu3.Visible = ((bool)(resources.GetObject("flagMenu3.Visible")));
			this.flagMenu3.Click += new System.EventHandler(this.flagMenu3_Click);
			// 
			// flagMenu4
			// 
			this.flagMenu4.Enabled = ((bool)(resources.GetObject("flagMenu4.Enabled")));
			this.flagMenuExtender.SetExtEnable(this.flagMenu4, true);
			this.flagMenuExtender.SetImageIndex(this.flagMenu4, 4);
			this.flagMenu4.Index = 3;
			this.flagMenu4.OwnerDraw = true;
			this.flagMenu4.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("flagMenu4.Shortcut")));
			this.flagMenu4.ShowShortcut = ((bool)(resources.GetObject("flagMenu4.ShowShortcut")));
			this.flagMenu4.Text = resources.GetString("flagMenu4.Text");
			this.flagMenu4.Visible = ((bool)(resources.GetObject("flagMenu4.Visible")));
			this.flagMenu4.Click += new System.EventHandler(this.flagMenu4_Click);
			// 
			// flagMenu5
			// 
			this.flagMenu5.Enabled = ((bool)(resources.GetObject("flagMenu5.Enabled")));
			this.flagMenuExtender.SetExtEnable(this.flagMenu5, true);
			this.flagMenuExtender.SetImageIndex(this.flagMenu5, 5);
			this.flagMenu5.Index = 4;
			this.flagMenu5.OwnerDraw = true;
			this.flagMenu5.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("flagMenu5.Shortcut")));
			this.flagMenu5.ShowShortcut = ((bool)(resources.GetObject("flagMenu5.ShowShortcut")));
			this.flagMenu5.Text = resources.GetString("flagMenu5.Text");
			this.flagMenu5.Visible = ((bool)(resources.GetObject("flagMenu5.Visible")));
			this.flagMenu5.Click += new System.EventHandler(this.flagMenu5_Click);
			// 
			// flagMenu6
			// 
			this.flagMenu6.Enabled = ((bool)(resources.GetObject("flagMenu6.Enabled")));
			this.flagMenuExtender.SetExtEnable(this.flagMenu6, true);
			this.flagMenuExtender.SetImageIndex(this.flagMenu6, 6);
			this.flagMenu6.Index = 5;
			this.flagMenu6.OwnerDraw = true;
			this.flagMenu6.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("flagMenu6.Shortcut")));
			this.flagMenu6.ShowShortcut = ((bool)(resources.GetObject("flagMenu6.ShowShortcut")));
			this.flagMenu6.Text = resources.GetString("flagMenu6.Text");
			this.flagMenu6.Visible = ((bool)(resources.GetObject("flagMenu6.Visible")));
			this.flagMenu6.Click += new System.EventHandler(this.flagMenu6_Click);
			// 
			// menuItem7
			// 
			this.menuItem7.Enabled = ((bool)(resources.GetObject("menuItem7.Enabled")));
			this.flagMenuExtender.SetImageIndex(this.menuItem7, -1);
			this.menuItem7.Index = 6;
			this.menuItem7.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("menuItem7.Shortcut")));
			this.menuItem7.ShowShortcut = ((bool)(resources.GetObject("menuItem7.ShowShortcut")));
			this.menuItem7.Text = resources.GetString("menuItem7.Text");
			this.menuItem7.Visible = ((bool)(resources.GetObject("menuItem7.Visible")));
			// 
			// flagMenuClear
			// 
			this.flagMenuClear.Enabled = ((bool)(resources.GetObject("flagMenuClear.Enabled")));
			this.flagMenuExtender.SetExtEnable(this.flagMenuClear, true);
			this.flagMenuExtender.SetImageIndex(this.flagMenuClear, 0);
			this.flagMenuClear.Index = 7;
			this.flagMenuClear.OwnerDraw = true;
			this.flagMenuClear.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("flagMenuClear.Shortcut")));
			this.flagMenuClear.ShowShortcut = ((bool)(resources.GetObject("flagMenuClear.ShowShortcut")));
			this.flagMenuClear.Text = resources.GetString("flagMenuClear.Text");
			this.flagMenuClear.Visible = ((bool)(resources.GetObject("flagMenuClear.Visible")));
			this.flagMenuClear.Click += new System.EventHandler(this.flagMenuClear_Click);
			// 
			// menuItem5
			// 
			this.menuItem5.Enabled = ((bool)(resources.GetObject("menuItem5.Enabled")));
			this.flagMenuExtender.SetImageIndex(this.menuItem5, -1);
			this.menuItem5.Index = 8;
			this.menuItem5.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("menuItem5.Shortcut")));
			this.menuItem5.ShowShortcut = ((bool)(resources.GetObject("menuItem5.ShowShortcut")));
			this.menuItem5.Text = resources.GetString("menuItem5.Text");
			this.menuItem5.Visible = ((bool)(resources.GetObject("menuItem5.Visible")));
			// 
			// addNoteMenu
			// 
			this.addNoteMenu.Enabled = ((bool)(resources.GetObject("addNoteMenu.Enabled")));
			this.flagMenuExtender.SetImageIndex(this.addNoteMenu, -1);
			this.addNoteMenu.Index = 9;
			this.addNoteMenu.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("addNoteMenu.Shortcut")));
			this.addNoteMenu.ShowShortcut = ((bool)(resources.GetObject("addNoteMenu.ShowShortcut")));
			this.addNoteMenu.Text = resources.GetString("addNoteMenu.Text");
			this.addNoteMenu.Visible = ((bool)(resources.GetObject("addNoteMenu.Visible")));
			this.addNoteMenu.Click += new System.EventHandler(this.addNoteMenu_Click);
			// 
			// addToReportMenu
			// 
			this.addToReportMenu.Enabled = ((bool)(resources.GetObject("addToReportMenu.Enabled")));
			this.flagMenuExtender.SetImageIndex(this.addToReportMenu, -1);
			this.addToReportMenu.Index = 10;
			this.addToReportMenu.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
																							this.addSelectedItemsToReport,
																							this.menuItem3,
																							this.menuItem4,
																							this.menuItem6,
																							this.menuItem8,
																							this.menuItem9,
																							this.menuItem10,
																							this.menuItem11,
																							this.menuItem12,
																							this.addToReportNotesMenu});
			this.addToReportMenu.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("addToReportMenu.Shortcut")));
			this.addToReportMenu.ShowShortcut = ((bool)(resources.GetObject("addToReportMenu.ShowShortcut")));
			this.addToReportMenu.Text = resources.GetString("addToReportMenu.Text");
			this.addToReportMenu.Visible = ((bool)(resources.GetObject("addToReportMenu.Visible")));
			// 
			// addSelectedItemsToReport
			// 
			this.addSelectedItemsToReport.Enabled = ((bool)(resources.GetObject("addSelectedItemsToReport.Enabled")));
			this.flagMenuExtender.SetImageIndex(this.addSelectedItemsToReport, -1);
			this.addSelectedItemsToReport.Index = 0;
			this.addSelectedItemsToReport.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("addSelectedItemsToReport.Shortcut")));
			this.addSelectedItemsToReport.ShowShortcut = ((bool)(resources.GetObject("addSelectedItemsToReport.ShowShortcut")));
			this.addSelectedItemsToReport.Text = resources.GetString("addSelectedItemsToReport.Text");
			this.addSelectedItemsToReport.Visible = ((bool)(resources.GetObject("addSelectedItemsToReport.Visible")));
			this.addSelectedItemsToReport.Click += new System.EventHandler(this.addSelectedItemsToReport_Click);
			// 
			// menuItem3
			// 
			this.menuItem3.Enabled = ((bool)(resources.GetObject("menuItem3.Enabled")));
			this.flagMenuExtender.SetImageIndex(this.menuItem3, -1);
			this.menuItem3.Index = 1;
			this.menuItem3.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("menuItem3.Shortcut")));
			this.menuItem3.ShowShortcut = ((bool)(resources.GetObject("menuItem3.ShowShortcut")));
			this.menuItem3.Text = resources.GetString("menuItem3.Text");
			this.menuItem3.Visible = ((bool)(resources.GetObject("menuItem3.Visible")));
			// 
			// menuItem4
			// 
			this.menuItem4.Enabled = ((bool)(resources.GetObject("menuItem4.Enabled")));
			this.flagMenuExtender.SetImageIndex(this.menuItem4, -1);
			this.menuItem4.Index = 2;
			this.menuItem4.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("menuItem4.Shortcut")));
			this.menuItem4.ShowShortcut = ((bool)(resources.GetObject("menuItem4.ShowShortcut")));
			this.menuItem4.Text = resources.GetString("menuItem4.Text");
			this.menuItem4.Visible = ((bool)(resources.GetObject("menuItem4.Visible")));
			// 
			// menuItem6
			// 
			this.menuItem6.Enabled = ((bool)(resources.GetObject("menuItem6.Enabled")));
			this.flagMenuExtender.SetImageIndex(this.menuItem6, -1);
			this.menuItem6.Index = 3;
			this.menuItem6.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("menuItem6.Shortcut")));
			this.menuItem6.ShowShortcut = ((bool)(resources.GetObject("menuItem6.ShowShortcut")));
			this.menuItem6.Text = resources.GetString("menuItem6.Text");
			this.menuItem6.Visible = ((bool)(resources.GetObject("menuItem6.Visible")));
			// 
			// menuItem8
			// 
			this.menuItem8.Enabled = ((bool)(resources.GetObject("menuItem8.Enabled")));
			this.flagMenuExtender.SetImageIndex(this.menuItem8, -1);
			this.menuItem8.Index = 4;
			this.menuItem8.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("menuItem8.Shortcut")));
			this.menuItem8.ShowShortcut = ((bool)(resources.GetObject("menuItem8.ShowShortcut")));
			this.menuItem8.Text = resources.GetString("menuItem8.Text");
			this.menuItem8.Visible = ((bool)(resources.GetObject("menuItem8.Visible")));
			// 
			// menuItem9
			// 
			this.menuItem9.Enabled = ((bool)(resources.GetObject("menuItem9.Enabled")));
			this.flagMenuExtender.SetImageIndex(this.menuItem9, -1);
			this.menuItem9.Index = 5;
			this.menuItem9.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("menuItem9.Shortcut")));
			this.menuItem9.ShowShortcut = ((bool)(resources.GetObject("menuItem9.ShowShortcut")));
			this.menuItem9.Text = resources.GetString("menuItem9.Text");
			this.menuItem9.Visible = ((bool)(resources.GetObject("menuItem9.Visible")));
			// 
			// menuItem10
			// 
			this.menuItem10.Enabled = ((bool)(resources.GetObject("menuItem10.Enabled")));
			this.flagMenuExtender.SetImageIndex(this.menuItem10, -1);
			this.menuItem10.Index = 6;
			this.menuItem10.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("menuItem10.Shortcut")));
			this.menuItem10.ShowShortcut = ((bool)(resources.GetObject("menuItem10.ShowShortcut")));
			this.menuItem10.Text = resources.GetString("menuItem10.Text");
			this.menuItem10.Visible = ((bool)(resources.GetObject("menuItem10.Visible")));
			// 
			// menuItem11
			// 
			this.menuItem11.Enabled = ((bool)(resources.GetObject("menuItem11.Enabled")));
			this.flagMenuExtender.SetImageIndex(this.menuItem11, -1);
			this.menuItem11.Index = 7;
			this.menuItem11.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("menuItem11.Shortcut")));
			this.menuItem11.ShowShortcut = ((bool)(resources.GetObject("menuItem11.ShowShortcut")));
			this.menuItem11.Text = resources.GetString("menuItem11.Text");
			this.menuItem11.Visible = ((bool)(resources.GetObject("menuItem11.Visible")));
			// 
			// menuItem12
			// 
			this.menuItem12.Enabled = ((bool)(resources.GetObject("menuItem12.Enabled")));
			this.flagMenuExtender.SetImageIndex(this.menuItem12, -1);
			this.menuItem12.Index = 8;
			this.menuItem12.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("menuItem12.Shortcut")));
			this.menuItem12.ShowShortcut = ((bool)(resources.GetObject("menuItem12.ShowShortcut")));
			this.menuItem12.Text = resources.GetString("menuItem12.Text");
			this.menuItem12.Visible = ((bool)(resources.GetObject("menuItem12.Visible")));
			// 
			// addToReportNotesMenu
			// 
			this.addToReportNotesMenu.Enabled = ((bool)(resources.GetObject("addToReportNotesMenu.Enabled")));
			this.flagMenuExtender.SetImageIndex(this.addToReportNotesMenu, -1);
			this.addToReportNotesMenu.Index = 9;
			this.addToReportNotesMenu.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("addToReportNotesMenu.Shortcut")));
			this.addToReportNotesMenu.ShowShortcut = ((bool)(resources.GetObject("addToReportNotesMenu.ShowShortcut")));
			this.addToReportNotesMenu.Text = resources.GetString("addToReportNotesMenu.Text");
			this.addToReportNotesMenu.Visible = ((bool)(resources.GetObject("addToReportNotesMenu.Visible")));
			this.addToReportNotesMenu.Click += new System.EventHandler(this.addToReportNotesMenu_Click);
			// 
			// statusLink
			// 
			this.statusLink.AccessibleDescription = ((string)(resources.GetObject("statusLink.AccessibleDescription")));
			this.statusLink.AccessibleName = ((string)(resources.GetObject("statusLink.AccessibleName")));
			this.statusLink.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("statusLink.Anchor")));
			this.statusLink.AutoSize = ((bool)(resources.GetObject("statusLink.AutoSize")));
			this.statusLink.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("statusLink.Dock")));
			this.statusLink.Enabled = ((bool)(resources.GetObject("statusLink.Enabled")));
			this.statusLink.Font = ((System.Drawing.Font)(resources.GetObject("statusLink.Font")));
			this.statusLink.Image = ((System.Drawing.Image)(resources.GetObject("statusLink.Image")));
			this.statusLink.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("statusLink.ImageAlign")));
			this.statusLink.ImageIndex = ((int)(resources.GetObject("statusLink.ImageIndex")));
			this.statusLink.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("statusLink.ImeMode")));
			this.statusLink.LinkArea = ((System.Windows.Forms.LinkArea)(resources.GetObject("statusLink.LinkArea")));
			this.statusLink.Location = ((System.Drawing.Point)(resources.GetObject("statusLink.Location")));
			this.statusLink.Name = "statusLink";
			this.statusLink.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("statusLink.RightToLeft")));
			this.statusLink.Size = ((System.Drawing.Size)(resources.GetObject("statusLink.Size")));
			this.statusLink.TabIndex = ((int)(resources.GetObject("statusLink.TabIndex")));
			this.statusLink.TabStop = true;
			this.statusLink.Text = resources.GetString("statusLink.Text");
			this.statusLink.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("statusLink.TextAlign")));
			this.toolTip.SetToolTip(this.statusLink, resources.GetString("statusLink.ToolTip"));
			this.statusLink.Visible = ((bool)(resources.GetObject("statusLink.Visible")));
			this.statusLink.Click += new System.EventHandler(this.statusLink_Click);
			// 
			// recordViewerPanel
			// 
			this.recordViewerPanel.AccessibleDescription = ((string)(resources.GetObject("recordViewerPanel.AccessibleDescription")));
			this.recordViewerPanel.AccessibleName = ((string)(resources.GetObject("recordViewerPanel.AccessibleName")));
			this.recordViewerPanel.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("recordViewerPanel.Anchor")));
			this.recordViewerPanel.AutoScroll = ((bool)(resources.GetObject("recordViewerPanel.AutoScroll")));
			this.recordViewerPanel.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("recordViewerPanel.AutoScrollMargin")));
			this.recordViewerPanel.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("recordViewerPanel.AutoScrollMinSize")));
			this.recordViewerPanel.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("recordViewerPanel.BackgroundImage")));
			this.recordViewerPanel.Controls.Add(this.auditDataRecordViewer);
			this.recordViewerPanel.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("recordViewerPanel.Dock")));
			this.recordViewerPanel.Enabled = ((bool)(resources.GetObject("recordViewerPanel.Enabled")));
			this.recordViewerPanel.Font = ((System.Drawing.Font)(resources.GetObject("recordViewerPanel.Font")));
			this.recordViewerPanel.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("recordViewerPanel.ImeMode")));
			this.recordViewerPanel.Location = ((System.Drawing.Point)(resources.GetObject("recordViewerPanel.Location")));
			this.recordViewerPanel.Name = "recordViewerPanel";
			this.recordViewerPanel.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("recordViewerPanel.RightToLeft")));
			this.recordViewerPanel.Size = ((System.Drawing.Size)(resources.GetObject("recordViewerPanel.Size")));
			this.recordViewerPanel.TabIndex = ((int)(resources.GetObject("recordViewerPanel.TabIndex")));
			this.recordViewerPanel.Text = resources.GetString("recordViewerPanel.Text");
			this.toolTip.SetToolTip(this.recordViewerPanel, resources.GetString("recordViewerPanel.ToolTip"));
			this.recordViewerPanel.Visible = ((bool)(resources.GetObject("recordViewerPanel.Visible")));
			// 
			// auditDataRecordViewer
			// 
			this.auditDataRecordViewer.AccessibleDescription = ((string)(resources.GetObject("auditDataRecordViewer.AccessibleDescription")));
			this.auditDataRecordViewer.AccessibleName = ((string)(resources.GetObject("auditDataRecordViewer.AccessibleName")));
			this.auditDataRecordViewer.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("auditDataRecordViewer.Anchor")));
			this.auditDataRecordViewer.AutoScroll = ((bool)(resources.GetObject("auditDataRecordViewer.AutoScroll")));
			this.auditDataRecordViewer.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("auditDataRecordViewer.AutoScrollMargin")));
			this.auditDataRecordViewer.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("auditDataRecordViewer.AutoScrollMinSize")));
			this.auditDataRecordViewer.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("auditDataRecordViewer.BackgroundImage")));
			this.auditDataRecordViewer.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("auditDataRecordViewer.Dock")));
			this.auditDataRecordViewer.Enabled = ((bool)(resources.GetObject("auditDataRecordViewer.Enabled")));
			this.auditDataRecordViewer.FieldFont = new System.Drawing.Font("Verdana", 10F, System.Drawing.FontStyle.Bold);
			this.auditDataRecordViewer.FieldFontColor = System.Drawing.Color.Gray;
			this.auditDataRecordViewer.FieldIndent = 5;
			this.auditDataRecordViewer.Font = ((System.Drawing.Font)(resources.GetObject("auditDataRecordViewer.Font")));
			this.auditDataRecordViewer.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("auditDataRecordViewer.ImeMode")));
			this.auditDataRecordViewer.Location = ((System.Drawing.Point)(resources.GetObject("auditDataRecordViewer.Location")));
			this.auditDataRecordViewer.MaxBytesDisplayLength = 2048;
			this.auditDataRecordViewer.Name = "auditDataRecordViewer";
			this.auditDataRecordViewer.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("auditDataRecordViewer.RightToLeft")));
			this.auditDataRecordViewer.SelectedObject = null;
			this.auditDataRecordViewer.Size = ((System.Drawing.Size)(resources.GetObject("auditDataRecordViewer.Size")));
			this.auditDataRecordViewer.TabIndex = ((int)(resources.GetObject("auditDataRecordViewer.TabIndex")));
			this.auditDataRecordViewer.Tabs = new int[] {
															225,
															300,
															375};
			this.toolTip.SetToolTip(this.auditDataRecordViewer, resources.GetString("auditDataRecordViewer.ToolTip"));
			this.auditDataRecordViewer.ValueFont = new System.Drawing.Font("Lucida Console", 10F);
			this.auditDataRecordViewer.ValueFontColor = System.Drawing.Color.Black;
			this.auditDataRecordViewer.ValueIndent = 20;
			this.auditDataRecordViewer.Visible = ((bool)(resources.GetObject("auditDataRecordViewer.Visible")));
			// 
			// detailTogglePanel
			// 
			this.detailTogglePanel.AccessibleDescription = ((string)(resources.GetObject("detailTogglePanel.AccessibleDescription")));
			this.detailTogglePanel.AccessibleName = ((string)(resources.GetObject("detailTogglePanel.AccessibleName")));
			this.detailTogglePanel.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("detailTogglePanel.Anchor")));
			this.detailTogglePanel.AutoScroll = ((bool)(resources.GetObject("detailTogglePanel.AutoScroll")));
			this.detailTogglePanel.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("detailTogglePanel.AutoScrollMargin")));
			this.detailTogglePanel.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("detailTogglePanel.AutoScrollMinSize")));
			this.detailTogglePanel.BackColor = System.Drawing.SystemColors.InactiveCaptionText;
			this.detailTogglePanel.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("detailTogglePanel.BackgroundImage")));
			this.detailTogglePanel.Controls.Add(this.statusLink);
			this.detailTogglePanel.Controls.Add(this.detailToggleLink);
			this.detailTogglePanel.Controls.Add(this.toggleNotesLink);
			this.detailTogglePanel.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("detailTogglePanel.Dock")));
			this.detailTogglePanel.Enabled = ((bool)(resources.GetObject("detailTogglePanel.Enabled")));
			this.detailTogglePanel.Font = ((System.Drawing.Font)(resources.GetObject("detailTogglePanel.Font")));
			this.detailTogglePanel.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("detailTogglePanel.ImeMode")));
			this.detailTogglePanel.Location = ((System.Drawing.Point)(resources.GetObject("detailTogglePanel.Location")));
			this.detailTogglePanel.Name = "detailTogglePanel";
			this.detailTogglePanel.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("detailTogglePanel.RightToLeft")));
			this.detailTogglePanel.Size = ((System.Drawing.Size)(resources.GetObject("detailTogglePanel.Size")));
			this.detailTogglePanel.TabIndex = ((int)(resources.GetObject("detailTogglePanel.TabIndex")));
			this.detailTogglePanel.Text = resources.GetString("detailTogglePanel.Text");
			this.toolTip.SetToolTip(this.detailTogglePanel, resources.GetString("detailTogglePanel.ToolTip"));
			this.detailTogglePanel.Visible = ((bool)(resources.GetObject("detailTogglePanel.Visible")));
			// 
			// detailToggleLink
			// 
			this.detailToggleLink.AccessibleDescription = ((string)(resources.GetObject("detailToggleLink.AccessibleDescription")));
			this.detailToggleLink.AccessibleName = ((string)(resources.GetObject("detailToggleLink.AccessibleName")));
			this.detailToggleLink.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("detailToggleLink.Anchor")));
			this.detailToggleLink.AutoSize = ((bool)(resources.GetObject("detailToggleLink.AutoSize")));
			this.detailToggleLink.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("detailToggleLink.Dock")));
			this.detailToggleLink.Enabled = ((bool)(resources.GetObject("detailToggleLink.Enabled")));
			this.detailToggleLink.Font = ((System.Drawing.Font)(resources.GetObject("detailToggleLink.Font")));
			this.detailToggleLink.Image = ((System.Drawing.Image)(resources.GetObject("detailToggleLink.Image")));
			this.detailToggleLink.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("detailToggleLink.ImageAlign")));
			this.detailToggleLink.ImageIndex = ((int)(resources.GetObject("detailToggleLink.ImageIndex")));
			this.detailToggleLink.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("detailToggleLink.ImeMode")));
			this.detailToggleLink.LinkArea = ((System.Windows.Forms.LinkArea)(resources.GetObject("detailToggleLink.LinkArea")));
			this.detailToggleLink.Location = ((System.Drawing.Point)(resources.GetObject("detailToggleLink.Location")));
			this.detailToggleLink.Name = "detailToggleLink";
			this.detailToggleLink.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("detailToggleLink.RightToLeft")));
			this.detailToggleLink.Size = ((System.Drawing.Size)(resources.GetObject("detailToggleLink.Size")));
			this.detailToggleLink.TabIndex = ((int)(resources.GetObject("detailToggleLink.TabIndex")));
			this.detailToggleLink.TabStop = true;
			this.detailToggleLink.Text = resources.GetString("detailToggleLink.Text");
			this.detailToggleLink.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("detailToggleLink.TextAlign")));
			this.toolTip.SetToolTip(this.detailToggleLink, resources.GetString("detailToggleLink.ToolTip"));
			this.detailToggleLink.Visible = ((bool)(resources.GetObject("detailToggleLink.Visible")));
			this.detailToggleLink.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.detailToggleLink_LinkClicked);
			// 
			// toggleNotesLink
			// 
			this.toggleNotesLink.AccessibleDescription = ((string)(resources.GetObject("toggleNotesLink.AccessibleDescription")));
			this.toggleNotesLink.AccessibleName = ((string)(resources.GetObject("toggleNotesLink.AccessibleName")));
			this.toggleNotesLink.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("toggleNotesLink.Anchor")));
			this.toggleNotesLink.AutoSize = ((bool)(resources.GetObject("toggleNotesLink.AutoSize")));
			this.toggleNotesLink.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("toggleNotesLink.Dock")));
			this.toggleNotesLink.Enabled = ((bool)(resources.GetObject("toggleNotesLink.Enabled")));
			this.toggleNotesLink.Font = ((System.Drawing.Font)(resources.GetObject("toggleNotesLink.Font")));
			this.toggleNotesLink.Image = ((System.Drawing.Image)(resources.GetObject("toggleNotesLink.Image")));
			this.toggleNotesLink.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("toggleNotesLink.ImageAlign")));
			this.toggleNotesLink.ImageIndex = ((int)(resources.GetObject("toggleNotesLink.ImageIndex")));
			this.toggleNotesLink.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("toggleNotesLink.ImeMode")));
			this.toggleNotesLink.LinkArea = ((System.Windows.Forms.LinkArea)(resources.GetObject("toggleNotesLink.LinkArea")));
			this.toggleNotesLink.Location = ((System.Drawing.Point)(resources.GetObject("toggleNotesLink.Location")));
			this.toggleNotesLink.Name = "toggleNotesLink";
			this.toggleNotesLink.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("toggleNotesLink.RightToLeft")));
			this.toggleNotesLink.Size = ((System.Drawing.Size)(resources.GetObject("toggleNotesLink.Size")));
			this.toggleNotesLink.TabIndex = ((int)(resources.GetObject("toggleNotesLink.TabIndex")));
			this.toggleNotesLink.TabStop = true;
			this.toggleNotesLink.Text = resources.GetString("toggleNotesLink.Text");
			this.toggleNotesLink.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("toggleNotesLink.TextAlign")));
			this.toolTip.SetToolTip(this.toggleNotesLink, resources.GetString("toggleNotesLink.ToolTip"));
			this.toggleNotesLink.Visible = ((bool)(resources.GetObject("toggleNotesLink.Visible")));
			this.toggleNotesLink.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.toggleNotesLink_LinkClicked);
			// 
			// auditDataGridPanel
			// 
			this.auditDataGridPanel.AccessibleDescription = ((string)(resources.GetObject("auditDataGridPanel.AccessibleDescription")));
			this.auditDataGridPanel.AccessibleName = ((string)(resources.GetObject("auditDataGridPanel.AccessibleName")));
			this.auditDataGridPanel.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("auditDataGridPanel.Anchor")));
			this.auditDataGridPanel.AutoScroll = ((bool)(resources.GetObject("auditDataGridPanel.AutoScroll")));
			this.auditDataGridPanel.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("auditDataGridPanel.AutoScrollMargin")));
			this.auditDataGridPanel.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("auditDataGridPanel.AutoScrollMinSize")));
			this.auditDataGridPanel.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("auditDataGridPanel.BackgroundImage")));
			this.auditDataGridPanel.Controls.Add(this.fillFillFillPanel);
			this.auditDataGridPanel.Controls.Add(this.fillBottomPanel);
			this.auditDataGridPanel.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("auditDataGridPanel.Dock")));
			this.auditDataGridPanel.Enabled = ((bool)(resources.GetObject("auditDataGridPanel.Enabled")));
			this.auditDataGridPanel.Font = ((System.Drawing.Font)(resources.GetObject("auditDataGridPanel.Font")));
			this.auditDataGridPanel.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("auditDataGridPanel.ImeMode")));
			this.auditDataGridPanel.Location = ((System.Drawing.Point)(resources.GetObject("auditDataGridPanel.Location")));
			this.auditDataGridPanel.Name = "auditDataGridPanel";
			this.auditDataGridPanel.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("auditDataGridPanel.RightToLeft")));
			this.auditDataGridPanel.Size = ((System.Drawing.Size)(resources.GetObject("auditDataGridPanel.Size")));
			this.auditDataGridPanel.TabIndex = ((int)(resources.GetObject("auditDataGridPanel.TabIndex")));
			this.auditDataGridPanel.Text = resources.GetString("auditDataGridPanel.Text");
			this.toolTip.SetToolTip(this.auditDataGridPanel, resources.GetString("auditDataGridPanel.ToolTip"));
			this.auditDataGridPanel.Visible = ((bool)(resources.GetObject("auditDataGridPanel.Visible")));
			// 
			// fillFillFillPanel
			// 
			this.fillFillFillPanel.AccessibleDescription = ((string)(resources.GetObject("fillFillFillPanel.AccessibleDescription")));
			this.fillFillFillPanel.AccessibleName = ((string)(resources.GetObject("fillFillFillPanel.AccessibleName")));
			this.fillFillFillPanel.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("fillFillFillPanel.Anchor")));
			this.fillFillFillPanel.AutoScroll = ((bool)(resources.GetObject("fillFillFillPanel.AutoScroll")));
			this.fillFillFillPanel.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("fillFillFillPanel.AutoScrollMargin")));
			this.fillFillFillPanel.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("fillFillFillPanel.AutoScrollMinSize")));
			this.fillFillFillPanel.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("fillFillFillPanel.BackgroundImage")));
			this.fillFillFillPanel.Controls.Add(this.auditDataGrid);
			this.fillFillFillPanel.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("fillFillFillPanel.Dock")));
			this.fillFillFillPanel.Enabled = ((bool)(resources.GetObject("fillFillFillPanel.Enabled")));
			this.fillFillFillPanel.Font = ((System.Drawing.Font)(resources.GetObject("fillFillFillPanel.Font")));
			this.fillFillFillPanel.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("fillFillFillPanel.ImeMode")));
			this.fillFillFillPanel.Location = ((System.Drawing.Point)(resources.GetObject("fillFillFillPanel.Location")));
			this.fillFillFillPanel.Name = "fillFillFillPanel";
			this.fillFillFillPanel.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("fillFillFillPanel.RightToLeft")));
			this.fillFillFillPanel.Size = ((System.Drawing.Size)(resources.GetObject("fillFillFillPanel.Size")));
			this.fillFillFillPanel.TabIndex = ((int)(resources.GetObject("fillFillFillPanel.TabIndex")));
			this.fillFillFillPanel.Text = resources.GetString("fillFillFillPanel.Text");
			this.toolTip.SetToolTip(this.fillFillFillPanel, resources.GetString("fillFillFillPanel.ToolTip"));
			this.fillFillFillPanel.Visible = ((bool)(resources.GetObject("fillFillFillPanel.Visible")));
			// 
			// fillBottomPanel
			// 
			this.fillBottomPanel.AccessibleDescription = ((string)(resources.GetObject("fillBottomPanel.AccessibleDescription")));
			this.fillBottomPanel.AccessibleName = ((string)(resources.GetObject("fillBottomPanel.AccessibleName")));
			this.fillBottomPanel.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("fillBottomPanel.Anchor")));
			this.fillBottomPanel.AutoScroll = ((bool)(resources.GetObject("fillBottomPanel.AutoScroll")));
			this.fillBottomPanel.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("fillBottomPanel.AutoScrollMargin")));
			this.fillBottomPanel.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("fillBottomPanel.AutoScrollMinSize")));
			this.fillBottomPanel.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("fillBottomPanel.BackgroundImage")));
			this.fillBottomPanel.Controls.Add(this.detailTogglePanel);
			this.fillBottomPanel.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("fillBottomPanel.Dock")));
			this.fillBottomPanel.Enabled = ((bool)(resources.GetObject("fillBottomPanel.Enabled")));
			this.fillBottomPanel.Font = ((System.Drawing.Font)(resources.GetObject("fillBottomPanel.Font")));
			this.fillBottomPanel.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("fillBottomPanel.ImeMode")));
			this.fillBottomPanel.Location = ((System.Drawing.Point)(resources.GetObject("fillBottomPanel.Location")));
			this.fillBottomPanel.Name = "fillBottomPanel";
			this.fillBottomPanel.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("fillBottomPanel.RightToLeft")));
			this.fillBottomPanel.Size = ((System.Drawing.Size)(resources.GetObject("fillBottomPanel.Size")));
			this.fillBottomPanel.TabIndex = ((int)(resources.GetObject("fillBottomPanel.TabIndex")));
			this.fillBottomPanel.Text = resources.GetString("fillBottomPanel.Text");
			this.toolTip.SetToolTip(this.fillBottomPanel, resources.GetString("fillBottomPanel.ToolTip"));
			this.fillBottomPanel.Visible = ((bool)(resources.GetObject("fillBottomPanel.Visible")));
			// 
			// recordsFillPanel
			// 
			this.recordsFillPanel.AccessibleDescription = ((string)(resources.GetObject("recordsFillPanel.AccessibleDescription")));
			this.recordsFillPanel.AccessibleName = ((string)(resources.GetObject("recordsFillPanel.AccessibleName")));
			this.recordsFillPanel.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("recordsFillPanel.Anchor")));
			this.recordsFillPanel.AutoScroll = ((bool)(resources.GetObject("recordsFillPanel.AutoScroll")));
			this.recordsFillPanel.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("recordsFillPanel.AutoScrollMargin")));
			this.recordsFillPanel.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("recordsFillPanel.AutoScrollMinSize")));
			this.recordsFillPanel.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("recordsFillPanel.BackgroundImage")));
			this.recordsFillPanel.Controls.Add(this.splitter2);
			this.recordsFillPanel.Controls.Add(this.recordSelectorPanel);
			this.recordsFillPanel.Controls.Add(this.recordViewerPanel);
			this.recordsFillPanel.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("recordsFillPanel.Dock")));
			this.recordsFillPanel.Enabled = ((bool)(resources.GetObject("recordsFillPanel.Enabled")));
			this.recordsFillPanel.Font = ((System.Drawing.Font)(resources.GetObject("recordsFillPanel.Font")));
			this.recordsFillPanel.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("recordsFillPanel.ImeMode")));
			this.recordsFillPanel.Location = ((System.Drawing.Point)(resources.GetObject("recordsFillPanel.Location")));
			this.recordsFillPanel.Name = "recordsFillPanel";
			this.recordsFillPanel.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("recordsFillPanel.RightToLeft")));
			this.recordsFillPanel.Size = ((System.Drawing.Size)(resources.GetObject("recordsFillPanel.Size")));
			this.recordsFillPanel.TabIndex = ((int)(resources.GetObject("recordsFillPanel.TabIndex")));
			this.recordsFillPanel.Text = resources.GetString("recordsFillPanel.Text");
			this.toolTip.SetToolTip(this.recordsFillPanel, resources.GetString("recordsFillPanel.ToolTip"));
			this.recordsFillPanel.Visible = ((bool)(resources.GetObject("recordsFillPanel.Visible")));
			// 
			// splitter2
			// 
			this.splitter2.AccessibleDescription = ((string)(resources.GetObject("splitter2.AccessibleDescription")));
			this.splitter2.AccessibleName = ((string)(resources.GetObject("splitter2.AccessibleName")));
			this.splitter2.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("splitter2.Anchor")));
			this.splitter2.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("splitter2.BackgroundImage")));
			this.splitter2.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.splitter2.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("splitter2.Dock")));
			this.splitter2.Enabled = ((bool)(resources.GetObject("splitter2.Enabled")));
			this.splitter2.Font = ((System.Drawing.Font)(resources.GetObject("splitter2.Font")));
			this.splitter2.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("splitter2.ImeMode")));
			this.splitter2.Location = ((System.Drawing.Point)(resources.GetObject("splitter2.Location")));
			this.splitter2.MinExtra = ((int)(resources.GetObject("splitter2.MinExtra")));
			this.splitter2.MinSize = ((int)(resources.GetObject("splitter2.MinSize")));
			this.splitter2.Name = "splitter2";
			this.splitter2.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("splitter2.RightToLeft")));
			this.splitter2.Size = ((System.Drawing.Size)(resources.GetObject("splitter2.Size")));
			this.splitter2.TabIndex = ((int)(resources.GetObject("splitter2.TabIndex")));
			this.splitter2.TabStop = false;
			this.toolTip.SetToolTip(this.splitter2, resources.GetString("splitter2.ToolTip"));
			this.splitter2.Visible = ((bool)(resources.GetObject("splitter2.Visible")));
			// 
			// recordSelectorPanel
			// 
			this.recordSelectorPanel.AccessibleDescription = ((string)(resources.GetObject("recordSelectorPanel.AccessibleDescription")));
			this.recordSelectorPanel.AccessibleName = ((string)(resources.GetObject("recordSelectorPanel.AccessibleName")));
			this.recordSelectorPanel.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("recordSelectorPanel.Anchor")));
			this.recordSelectorPanel.AutoScroll = ((bool)(resources.GetObject("recordSelectorPanel.AutoScroll")));
			this.recordSelectorPanel.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("recordSelectorPanel.AutoScrollMargin")));
			this.recordSelectorPanel.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("recordSelectorPanel.AutoScrollMinSize")));
			this.recordSelectorPanel.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("recordSelectorPanel.BackgroundImage")));
			this.recordSelectorPanel.Controls.Add(this.auditDataGridPanel);
			this.recordSelectorPanel.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("recordSelectorPanel.Dock")));
			this.recordSelectorPanel.Enabled = ((bool)(resources.GetObject("recordSelectorPanel.Enabled")));
			this.recordSelectorPanel.Font = ((System.Drawing.Font)(resources.GetObject("recordSelectorPanel.Font")));
			this.recordSelectorPanel.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("recordSelectorPanel.ImeMode")));
			this.recordSelectorPanel.Location = ((System.Drawing.Point)(resources.GetObject("recordSelectorPanel.Location")));
			this.recordSelectorPanel.Name = "recordSelectorPanel";
			this.recordSelectorPanel.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("recordSelectorPanel.RightToLeft")));
			this.recordSelectorPanel.Size = ((System.Drawing.Size)(resources.GetObject("recordSelectorPanel.Size")));
			this.recordSelectorPanel.TabIndex = ((int)(resources.GetObject("recordSelectorPanel.TabIndex")));
			this.recordSelectorPanel.Text = resources.GetString("recordSelectorPanel.Text");
			this.toolTip.SetToolTip(this.recordSelectorPanel, resources.GetString("recordSelectorPanel.ToolTip"));
			this.recordSelectorPanel.Visible = ((bool)(resources.GetObject("recordSelectorPanel.Visible")));
			// 
			// rightPanel
			// 
			this.rightPanel.AccessibleDescription = ((string)(resources.GetObject("rightPanel.AccessibleDescription")));
			this.rightPanel.AccessibleName = ((string)(resources.GetObject("rightPanel.AccessibleName")));
			this.rightPanel.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("rightPanel.Anchor")));
			this.rightPanel.AutoScroll = ((bool)(resources.GetObject("rightPanel.AutoScroll")));
			this.rightPanel.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("rightPanel.AutoScrollMargin")));
			this.rightPanel.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("rightPanel.AutoScrollMinSize")));
			this.rightPanel.BackColor = System.Drawing.SystemColors.InactiveCaptionText;
			this.rightPanel.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("rightPanel.BackgroundImage")));
			this.rightPanel.Controls.Add(this.panel3);
			this.rightPanel.Controls.Add(this.splitter1);
			this.rightPanel.Controls.Add(this.panel1);
			this.rightPanel.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("rightPanel.Dock")));
			this.rightPanel.Enabled = ((bool)(resources.GetObject("rightPanel.Enabled")));
			this.rightPanel.Font = ((System.Drawing.Font)(resources.GetObject("rightPanel.Font")));
			this.rightPanel.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("rightPanel.ImeMode")));
			this.rightPanel.Location = ((System.Drawing.Point)(resources.GetObject("rightPanel.Location")));
			this.rightPanel.Name = "rightPanel";
			this.rightPanel.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("rightPanel.RightToLeft")));
			this.rightPanel.Size = ((System.Drawing.Size)(resources.GetObject("rightPanel.Size")));
			this.rightPanel.TabIndex = ((int)(resources.GetObject("rightPanel.TabIndex")));
			this.rightPanel.Text = resources.GetString("rightPanel.Text");
			this.toolTip.SetToolTip(this.rightPanel, resources.GetString("rightPanel.ToolTip"));
			this.rightPanel.Visible = ((bool)(resources.GetObject("rightPanel.Visible")));
			// 
			// panel3
			// 
			this.panel3.AccessibleDescription = ((string)(resources.GetObject("panel3.AccessibleDescription")));
			this.panel3.AccessibleName = ((string)(resources.GetObject("panel3.AccessibleName")));
			this.panel3.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("panel3.Anchor")));
			this.panel3.AutoScroll = ((bool)(resources.GetObject("panel3.AutoScroll")));
			this.panel3.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("panel3.AutoScrollMargin")));
			this.panel3.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("panel3.AutoScrollMinSize")));
			this.panel3.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("panel3.BackgroundImage")));
			this.panel3.Controls.Add(this.panel2);
			this.panel3.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("panel3.Dock")));
			this.panel3.Enabled = ((bool)(resources.GetObject("panel3.Enabled")));
			this.panel3.Font = ((System.Drawing.Font)(resources.GetObject("panel3.Font")));
			this.panel3.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("panel3.ImeMode")));
			this.panel3.Location = ((System.Drawing.Point)(resources.GetObject("panel3.Location")));
			this.panel3.Name = "panel3";
			this.panel3.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("panel3.RightToLeft")));
			this.panel3.Size = ((System.Drawing.Size)(resources.GetObject("panel3.Size")));
			this.panel3.TabIndex = ((int)(resources.GetObject("panel3.TabIndex")));
			this.panel3.Text = resources.GetString("panel3.Text");
			this.toolTip.SetToolTip(this.panel3, resources.GetString("panel3.ToolTip"));
			this.panel3.Visible = ((bool)(resources.GetObject("panel3.Visible")));
			// 
			// panel2
			// 
			this.panel2.AccessibleDescription = ((string)(resources.GetObject("panel2.AccessibleDescription")));
			this.panel2.AccessibleName = ((string)(resources.GetObject("panel2.AccessibleName")));
			this.panel2.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("panel2.Anchor")));
			this.panel2.AutoScroll = ((bool)(resources.GetObject("panel2.AutoScroll")));
			this.panel2.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("panel2.AutoScrollMargin")));
			this.panel2.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("panel2.AutoScrollMinSize")));
			this.panel2.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("panel2.BackgroundImage")));
			this.panel2.Controls.Add(this.itemNotesTextBox);
			this.panel2.Controls.Add(this.label1);
			this.panel2.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("panel2.Dock")));
			this.panel2.Enabled = ((bool)(resources.GetObject("panel2.Enabled")));
			this.panel2.Font = ((System.Drawing.Font)(resources.GetObject("panel2.Font")));
			this.panel2.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("panel2.ImeMode")));
			this.panel2.Location = ((System.Drawing.Point)(resources.GetObject("panel2.Location")));
			this.panel2.Name = "panel2";
			this.panel2.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("panel2.RightToLeft")));
			this.panel2.Size = ((System.Drawing.Size)(resources.GetObject("panel2.Size")));
			this.panel2.TabIndex = ((int)(resources.GetObject("panel2.TabIndex")));
			this.panel2.Text = resources.GetString("panel2.Text");
			this.toolTip.SetToolTip(this.panel2, resources.GetString("panel2.ToolTip"));
			this.panel2.Visible = ((bool)(resources.GetObject("panel2.Visible")));
			// 
			// itemNotesTextBox
			// 
			this.itemNotesTextBox.AccessibleDescription = ((string)(resources.GetObject("itemNotesTextBox.AccessibleDescription")));
			this.itemNotesTextBox.AccessibleName = ((string)(resources.GetObject("itemNotesTextBox.AccessibleName")));
			this.itemNotesTextBox.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("itemNotesTextBox.Anchor")));
			this.itemNotesTextBox.AutoSize = ((bool)(resources.GetObject("itemNotesTextBox.AutoSize")));
			this.itemNotesTextBox.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("itemNotesTextBox.BackgroundImage")));
			this.itemNotesTextBox.BorderStyle = System.Windows.Forms.BorderStyle.None;
			this.itemNotesTextBox.BulletIndent = ((int)(resources.GetObject("itemNotesTextBox.BulletIndent")));
			this.itemNotesTextBox.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("itemNotesTextBox.Dock")));
			this.itemNotesTextBox.Enabled = ((bool)(resources.GetObject("itemNotesTextBox.Enabled")));
			this.itemNotesTextBox.Font = ((System.Drawing.Font)(resources.GetObject("itemNotesTextBox.Font")));
			this.itemNotesTextBox.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("itemNotesTextBox.ImeMode")));
			this.itemNotesTextBox.Location = ((System.Drawing.Point)(resources.GetObject("itemNotesTextBox.Location")));
			this.itemNotesTextBox.MaxLength = ((int)(resources.GetObject("itemNotesTextBox.MaxLength")));
			this.itemNotesTextBox.Multiline = ((bool)(resources.GetObject("itemNotesTextBox.Multiline")));
			this.itemNotesTextBox.Name = "itemNotesTextBox";
			this.itemNotesTextBox.RightMargin = ((int)(resources.GetObject("itemNotesTextBox.RightMargin")));
			this.itemNotesTextBox.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("itemNotesTextBox.RightToLeft")));
			this.itemNotesTextBox.ScrollBars = ((System.Windows.Forms.RichTextBoxScrollBars)(resources.GetObject("itemNotesTextBox.ScrollBars")));
			this.itemNotesTextBox.Size = ((System.Drawing.Size)(resources.GetObject("itemNotesTextBox.Size")));
			this.itemNotesTextBox.TabIndex = ((int)(resources.GetObject("itemNotesTextBox.TabIndex")));
			this.itemNotesTextBox.Text = resources.GetString("itemNotesTextBox.Text");
			this.toolTip.SetToolTip(this.itemNotesTextBox, resources.GetString("itemNotesTextBox.ToolTip"));
			this.itemNotesTextBox.Visible = ((bool)(resources.GetObject("itemNotesTextBox.Visible")));
			this.itemNotesTextBox.WordWrap = ((bool)(resources.GetObject("itemNotesTextBox.WordWrap")));
			this.itemNotesTextBox.ZoomFactor = ((float)(resources.GetObject("itemNotesTextBox.ZoomFactor")));
			this.itemNotesTextBox.Leave += new System.EventHandler(this.itemNotesTextBox_Leave);
			// 
			// label1
			// 
			this.label1.AccessibleDescription = ((string)(resources.GetObject("label1.AccessibleDescription")));
			this.label1.AccessibleName = ((string)(resources.GetObject("label1.AccessibleName")));
			this.label1.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("label1.Anchor")));
			this.label1.AutoSize = ((bool)(resources.GetObject("label1.AutoSize")));
			this.label1.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("label1.Dock")));
			this.label1.Enabled = ((bool)(resources.GetObject("label1.Enabled")));
			this.label1.Font = ((System.Drawing.Font)(resources.GetObject("label1.Font")));
			this.label1.Image = ((System.Drawing.Image)(resources.GetObject("label1.Image")));
			this.label1.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("label1.ImageAlign")));
			this.label1.ImageIndex = ((int)(resources.GetObject("label1.ImageIndex")));
			this.label1.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("label1.ImeMode")));
			this.label1.Location = ((System.Drawing.Point)(resources.GetObject("label1.Location")));
			this.label1.Name = "label1";
			this.label1.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("label1.RightToLeft")));
			this.label1.Size = ((System.Drawing.Size)(resources.GetObject("label1.Size")));
			this.label1.TabIndex = ((int)(resources.GetObject("label1.TabIndex")));
			this.label1.Text = resources.GetString("label1.Text");
			this.label1.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("label1.TextAlign")));
			this.toolTip.SetToolTip(this.label1, resources.GetString("label1.ToolTip"));
			this.label1.Visible = ((bool)(resources.GetObject("label1.Visible")));
			// 
			// splitter1
			// 
			this.splitter1.AccessibleDescription = ((string)(resources.GetObject("splitter1.AccessibleDescription")));
			this.splitter1.AccessibleName = ((string)(resources.GetObject("splitter1.AccessibleName")));
			this.splitter1.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("splitter1.Anchor")));
			this.splitter1.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("splitter1.BackgroundImage")));
			this.splitter1.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("splitter1.Dock")));
			this.splitter1.Enabled = ((bool)(resources.GetObject("splitter1.Enabled")));
			this.splitter1.Font = ((System.Drawing.Font)(resources.GetObject("splitter1.Font")));
			this.splitter1.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("splitter1.ImeMode")));
			this.splitter1.Location = ((System.Drawing.Point)(resources.GetObject("splitter1.Location")));
			this.splitter1.MinExtra = ((int)(resources.GetObject("splitter1.MinExtra")));
			this.splitter1.MinSize = ((int)(resources.GetObject("splitter1.MinSize")));
			this.splitter1.Name = "splitter1";
			this.splitter1.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("splitter1.RightToLeft")));
			this.splitter1.Size = ((System.Drawing.Size)(resources.GetObject("splitter1.Size")));
			this.splitter1.TabIndex = ((int)(resources.GetObject("splitter1.TabIndex")));
			this.splitter1.TabStop = false;
			this.toolTip.SetToolTip(this.splitter1, resources.GetString("splitter1.ToolTip"));
			this.splitter1.Visible = ((bool)(resources.GetObject("splitter1.Visible")));
			// 
			// panel1
			// 
			this.panel1.AccessibleDescription = ((string)(resources.GetObject("panel1.AccessibleDescription")));
			this.panel1.AccessibleName = ((string)(resources.GetObject("panel1.AccessibleName")));
			this.panel1.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("panel1.Anchor")));
			this.panel1.AutoScroll = ((bool)(resources.GetObject("panel1.AutoScroll")));
			this.panel1.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("panel1.AutoScrollMargin")));
			this.panel1.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("panel1.AutoScrollMinSize")));
			this.panel1.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("panel1.BackgroundImage")));
			this.panel1.Controls.Add(this.notesHeader);
			this.panel1.Controls.Add(this.sectionNotesLabel);
			this.panel1.Controls.Add(this.notesTextBox);
			this.panel1.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("panel1.Dock")));
			this.panel1.Enabled = ((bool)(resources.GetObject("panel1.Enabled")));
			this.panel1.Font = ((System.Drawing.Font)(resources.GetObject("panel1.Font")));
			this.panel1.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("panel1.ImeMode")));
			this.panel1.Location = ((System.Drawing.Point)(resources.GetObject("panel1.Location")));
			this.panel1.Name = "panel1";
			this.panel1.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("panel1.RightToLeft")));
			this.panel1.Size = ((System.Drawing.Size)(resources.GetObject("panel1.Size")));
			this.panel1.TabIndex = ((int)(resources.GetObject("panel1.TabIndex")));
			this.panel1.Text = resources.GetString("panel1.Text");
			this.toolTip.SetToolTip(this.panel1, resources.GetString("panel1.ToolTip"));
			this.panel1.Visible = ((bool)(resources.GetObject("panel1.Visible")));
			// 
			// notesHeader
			// 
			this.notesHeader.AccessibleDescription = ((string)(resources.GetObject("notesHeader.AccessibleDescription")));
			this.notesHeader.AccessibleName = ((string)(resources.GetObject("notesHeader.AccessibleName")));
			this.notesHeader.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("notesHeader.Anchor")));
			this.notesHeader.AutoScroll = ((bool)(resources.GetObject("notesHeader.AutoScroll")));
			this.notesHeader.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("notesHeader.AutoScrollMargin")));
			this.notesHeader.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("notesHeader.AutoScrollMinSize")));
			this.notesHeader.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("notesHeader.BackgroundImage")));
			this.notesHeader.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("notesHeader.Dock")));
			this.notesHeader.Enabled = ((bool)(resources.GetObject("notesHeader.Enabled")));
			this.notesHeader.Font = ((System.Drawing.Font)(resources.GetObject("notesHeader.Font")));
			this.notesHeader.HeaderFont = ((System.Drawing.Font)(new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Bold)));
			this.notesHeader.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("notesHeader.ImeMode")));
			this.notesHeader.Location = ((System.Drawing.Point)(resources.GetObject("notesHeader.Location")));
			this.notesHeader.Name = "notesHeader";
			this.notesHeader.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("notesHeader.RightToLeft")));
			this.notesHeader.Size = ((System.Drawing.Size)(resources.GetObject("notesHeader.Size")));
			this.notesHeader.TabIndex = ((int)(resources.GetObject("notesHeader.TabIndex")));
			this.notesHeader.Text = resources.GetString("notesHeader.Text");
			this.toolTip.SetToolTip(this.notesHeader, resources.GetString("notesHeader.ToolTip"));
			this.notesHeader.Visible = ((bool)(resources.GetObject("notesHeader.Visible")));
			// 
			// sectionNotesLabel
			// 
			this.sectionNotesLabel.AccessibleDescription = ((string)(resources.GetObject("sectionNotesLabel.AccessibleDescription")));
			this.sectionNotesLabel.AccessibleName = ((string)(resources.GetObject("sectionNotesLabel.AccessibleName")));
			this.sectionNotesLabel.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("sectionNotesLabel.Anchor")));
			this.sectionNotesLabel.AutoSize = ((bool)(resources.GetObject("sectionNotesLabel.AutoSize")));
			this.sectionNotesLabel.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("sectionNotesLabel.Dock")));
			this.sectionNotesLabel.Enabled = ((bool)(resources.GetObject("sectionNotesLabel.Enabled")));
			this.sectionNotesLabel.Font = ((System.Drawing.Font)(resources.GetObject("sectionNotesLabel.Font")));
			this.sectionNotesLabel.Image = ((System.Drawing.Image)(resources.GetObject("sectionNotesLabel.Image")));
			this.sectionNotesLabel.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("sectionNotesLabel.ImageAlign")));
			this.sectionNotesLabel.ImageIndex = ((int)(resources.GetObject("sectionNotesLabel.ImageIndex")));
			this.sectionNotesLabel.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("sectionNotesLabel.ImeMode")));
			this.sectionNotesLabel.Location = ((System.Drawing.Point)(resources.GetObject("sectionNotesLabel.Location")));
			this.sectionNotesLabel.Name = "sectionNotesLabel";
			this.sectionNotesLabel.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("sectionNotesLabel.RightToLeft")));
			this.sectionNotesLabel.Size = ((System.Drawing.Size)(resources.GetObject("sectionNotesLabel.Size")));
			this.sectionNotesLabel.TabIndex = ((int)(resources.GetObject("sectionNotesLabel.TabIndex")));
			this.sectionNotesLabel.Text = resources.GetString("sectionNotesLabel.Text");
			this.sectionNotesLabel.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("sectionNotesLabel.TextAlign")));
			this.toolTip.SetToolTip(this.sectionNotesLabel, resources.GetString("sectionNotesLabel.ToolTip"));
			this.sectionNotesLabel.Visible = ((bool)(resources.GetObject("sectionNotesLabel.Visible")));
			// 
			// notesTextBox
			// 
			this.notesTextBox.AccessibleDescription = ((string)(resources.GetObject("notesTextBox.AccessibleDescription")));
			this.notesTextBox.AccessibleName = ((string)(resources.GetObject("notesTextBox.AccessibleName")));
			this.notesTextBox.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("notesTextBox.Anchor")));
			this.notesTextBox.AutoSize = ((bool)(resources.GetObject("notesTextBox.AutoSize")));
			this.notesTextBox.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("notesTextBox.BackgroundImage")));
			this.notesTextBox.BorderStyle = System.Windows.Forms.BorderStyle.None;
			this.notesTextBox.BulletIndent = ((int)(resources.GetObject("notesTextBox.BulletIndent")));
			this.notesTextBox.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("notesTextBox.Dock")));
			this.notesTextBox.Enabled = ((bool)(resources.GetObject("notesTextBox.Enabled")));
			this.notesTextBox.Font = ((System.Drawing.Font)(resources.GetObject("notesTextBox.Font")));
			this.notesTextBox.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("notesTextBox.ImeMode")));
			this.notesTextBox.Location = ((System.Drawing.Point)(resources.GetObject("notesTextBox.Location")));
			this.notesTextBox.MaxLength = ((int)(resources.GetObject("notesTextBox.MaxLength")));
			this.notesTextBox.Multiline = ((bool)(resources.GetObject("notesTextBox.Multiline")));
			this.notesTextBox.Name = "notesTextBox";
			this.notesTextBox.RightMargin = ((int)(resources.GetObject("notesTextBox.RightMargin")));
			this.notesTextBox.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("notesTextBox.RightToLeft")));
			this.notesTextBox.ScrollBars = ((System.Windows.Forms.RichTextBoxScrollBars)(resources.GetObject("notesTextBox.ScrollBars")));
			this.notesTextBox.Size = ((System.Drawing.Size)(resources.GetObject("notesTextBox.Size")));
			this.notesTextBox.TabIndex = ((int)(resources.GetObject("notesTextBox.TabIndex")));
			this.notesTextBox.Text = resources.GetString("notesTextBox.Text");
			this.toolTip.SetToolTip(this.notesTextBox, resources.GetString("notesTextBox.ToolTip"));
			this.notesTextBox.Visible = ((bool)(resources.GetObject("notesTextBox.Visible")));
			this.notesTextBox.WordWrap = ((bool)(resources.GetObject("notesTextBox.WordWrap")));
			this.notesTextBox.ZoomFactor = ((float)(resources.GetObject("notesTextBox.ZoomFactor")));
			this.notesTextBox.Leave += new System.EventHandler(this.notesTextBox_Leave);
			// 
			// parentChildNotesSplitter
			// 
			this.parentChildNotesSplitter.AccessibleDescription = ((string)(resources.GetObject("parentChildNotesSplitter.AccessibleDescription")));
			this.parentChildNotesSplitter.AccessibleName = ((string)(resources.GetObject("parentChildNotesSplitter.AccessibleName")));
			this.parentChildNotesSplitter.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("parentChildNotesSplitter.Anchor")));
			this.parentChildNotesSplitter.BackColor = System.Drawing.SystemColors.InactiveCaptionText;
			this.parentChildNotesSplitter.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("parentChildNotesSplitter.BackgroundImage")));
			this.parentChildNotesSplitter.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.parentChildNotesSplitter.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("parentChildNotesSplitter.Dock")));
			this.parentChildNotesSplitter.Enabled = ((bool)(resources.GetObject("parentChildNotesSplitter.Enabled")));
			this.parentChildNotesSplitter.Font = ((System.Drawing.Font)(resources.GetObject("parentChildNotesSplitter.Font")));
			this.parentChildNotesSplitter.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("parentChildNotesSplitter.ImeMode")));
			this.parentChildNotesSplitter.Location = ((System.Drawing.Point)(resources.GetObject("parentChildNotesSplitter.Location")));
			this.parentChildNotesSplitter.MinExtra = ((int)(resources.GetObject("parentChildNotesSplitter.MinExtra")));
			this.parentChildNotesSplitter.MinSize = ((int)(resources.GetObject("parentChildNotesSplitter.MinSize")));
			this.parentChildNotesSplitter.Name = "parentChildNotesSplitter";
			this.parentChildNotesSplitter.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("parentChildNotesSplitter.RightToLeft")));
			this.parentChildNotesSplitter.Size = ((System.Drawing.Size)(resources.GetObject("parentChildNotesSplitter.Size")));
			this.parentChildNotesSplitter.TabIndex = ((int)(resources.GetObject("parentChildNotesSplitter.TabIndex")));
			this.parentChildNotesSplitter.TabStop = false;
			this.toolTip.SetToolTip(this.parentChildNotesSplitter, resources.GetString("parentChildNotesSplitter.ToolTip"));
			this.parentChildNotesSplitter.Visible = ((bool)(resources.GetObject("parentChildNotesSplitter.Visible")));
			// 
			// leftPanel
			// 
			this.leftPanel.AccessibleDescription = ((string)(resources.GetObject("leftPanel.AccessibleDescription")));
			this.leftPanel.AccessibleName = ((string)(resources.GetObject("leftPanel.AccessibleName")));
			this.leftPanel.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("leftPanel.Anchor")));
			this.leftPanel.AutoScroll = ((bool)(resources.GetObject("leftPanel.AutoScroll")));
			this.leftPanel.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("leftPanel.AutoScrollMargin")));
			this.leftPanel.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("leftPanel.AutoScrollMinSize")));
			this.leftPanel.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("leftPanel.BackgroundImage")));
			this.leftPanel.Controls.Add(this.recordsFillPanel);
			this.leftPanel.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("leftPanel.Dock")));
			this.leftPanel.Enabled = ((bool)(resources.GetObject("leftPanel.Enabled")));
			this.leftPanel.Font = ((System.Drawing.Font)(resources.GetObject("leftPanel.Font")));
			this.leftPanel.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("leftPanel.ImeMode")));
			this.leftPanel.Location = ((System.Drawing.Point)(resources.GetObject("leftPanel.Location")));
			this.leftPanel.Name = "leftPanel";
			this.leftPanel.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("leftPanel.RightToLeft")));
			this.leftPanel.Size = ((System.Drawing.Size)(resources.GetObject("leftPanel.Size")));
			this.leftPanel.TabIndex = ((int)(resources.GetObject("leftPanel.TabIndex")));
			this.leftPanel.Text = resources.GetString("leftPanel.Text");
			this.toolTip.SetToolTip(this.leftPanel, resources.GetString("leftPanel.ToolTip"));
			this.leftPanel.Visible = ((bool)(resources.GetObject("leftPanel.Visible")));
			// 
			// flagMenuExtender
			// 
			this.flagMenuExtender.Font = null;
			this.flagMenuExtender.ImageList = this.flagImageList;
			this.flagMenuExtender.SystemFont = true;
			// 
			// flagImageList
			// 
			this.flagImageList.ColorDepth = System.Windows.Forms.ColorDepth.Depth24Bit;
			this.flagImageList.ImageSize = ((System.Drawing.Size)(resources.GetObject("flagImageList.ImageSize")));
			this.flagImageList.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("flagImageList.ImageStream")));
			this.flagImageList.TransparentColor = System.Drawing.Color.Transparent;
			// 
			// AuditDataViewer
			// 
			this.AccessibleDescription = resources.GetString("$this.AccessibleDescription");
			this.AccessibleName = resources.GetString("$this.AccessibleName");
			this.AutoScroll = ((bool)(resources.GetObject("$this.AutoScroll")));
			this.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMargin")));
			this.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMinSize")));
			this.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("$this.BackgroundImage")));
			this.Controls.Add(this.leftPanel);
			this.Controls.Add(this.parentChildNotesSplitter);
			this.Controls.Add(this.rightPanel);
			this.Enabled = ((bool)(resources.GetObject("$this.Enabled")));
			this.Font = ((System.Drawing.Font)(resources.GetObject("$this.Font")));
			this.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("$this.ImeMode")));
			this.Location = ((System.Drawing.Point)(resources.GetObject("$this.Location")));
			this.Name = "AuditDataViewer";
			this.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("$this.RightToLeft")));
			this.Size = ((System.Drawing.Size)(resources.GetObject("$this.Size")));
			this.toolTip.SetToolTip(this, resources.GetString("$this.ToolTip"));
			this.Resize += new System.EventHandler(this.AuditDataViewer_Resize);
			((System.ComponentModel.ISupportInitialize)(this.auditDataGrid)).EndInit();
			this.recordViewerPanel.ResumeLayout(false);
			this.detailTogglePanel.ResumeLayout(false);
			this.auditDataGridPanel.ResumeLayout(false);
			this.fillFillFillPanel.ResumeLayout(false);
			this.fillBottomPanel.ResumeLayout(false);
			this.recordsFillPanel.ResumeLayout(false);
			this.recordSelectorPanel.ResumeLayout(false);
			this.rightPanel.ResumeLayout(false);
			this.panel3.ResumeLayout(false);
			this.panel2.ResumeLayout(false);
			this.panel1.ResumeLayout(false);
			this.leftPanel.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion
		
		/// <summary>
		/// RefreshTableStyles asks this manager for the auditor's table style only the first time
		/// it runs. Replacing the manager after the first load has no effect on the grid.
		/// </summary>
		public TableStyleManager StyleManager
		{
			get { return styleManager; }
			set { styleManager = value; }
		}

		//Properties
		public object SelectedObject
		{
			get { return selectedObject; }
			set { selectedObject = value; }
		}

		public AuditorDefinition AuditorDefinition
		{
			get { return auditorDefinition; }
			set { auditorDefinition = value; }
		}

		/// <summary>
		/// The setter calls ApplyStyles at once, so the value must carry Settings, UiStyle and
		/// Variables, and the image files must exist.
		/// </summary>
		public FirstResponseModel Model
		{
			get { return model; }
			
			set 
			{ 
				model = value; 
				
				ApplyStyles();
			}
		}

		/// <summary>
		/// Reads auditorDefinition directly, so it throws until AuditorDefinition is set. Loads,
		/// attribute storage, report items and runtime variables all use this name as the section
		/// key.
		/// </summary>
		public string AuditorName
		{
			get{ return auditorDefinition.AuditorName; }
		}


		/// <summary>
		/// The notes area is rightPanel. The setter also shows or hides its splitter and updates
		/// the link text through RefreshNotesToggle.
		/// </summary>
		public bool NotesVisible
		{
			get { return rightPanel.Visible; }
			
			set 
			{
				rightPanel.Visible = value;

				// Refresh notes link
				RefreshNotesToggle();
			}
		}

		/// <summary>
		/// The setter applies the layout at once. Setting true also forces DetailsVisible on.
		/// </summary>
		public bool DetailsFill
		{

			get { return detailsFill; }

			set
			{
				detailsFill = value;
				RefreshDetailsSize();
			}
		}

		/// <summary>
		/// Showing the details through RefreshDetailToggle also reloads the record viewer and the
		/// item notes for the current row.
		/// </summary>
		public bool DetailsVisible
		{
			get { return recordViewerPanel.Visible; }
			
			set 
			{
				recordViewerPanel.Visible = value;

				// Refresh notes link
				RefreshDetailToggle();
			}
		}

		/// <summary>
		/// Null counts as unfiltered, so RefreshFilter restores all rows and the plain item count.
		/// </summary>
		public void ClearResults()
		{
			// Clear filter
			filter = null;
			RefreshFilter();

		}

		//Methods

		#region ISearchable Members

		public SearchableFieldInfo[] SearchableFields
		{
			get 
			{
				return null;
			}
		}

		public object Search(string query)
		{

			// No searchable fields are defined by default

			return null;
		}

		/// <summary>
		/// Returns null when no column supplied a filter template; otherwise returns the number of
		/// visible rows. For example, the templates "A={0}" and "B={0}" with the query x become the
		/// filter "A=x OR B=x", after the query passes through FilterExpression.GetSafeInput. A
		/// null query removes the filter. RefreshData(false) starts a new load instead if the grid
		/// is unbound.
		/// </summary>
		public object Filter(string query)
		{
			if( filters == null )
				return null;

			if( filters.Length == 0 )
				return null;

			//Update the filter
			if( query == null )
				this.filter = null;
			else
				this.filter	 = string.Format(string.Join(" OR ", filters),
				FilterExpression.GetSafeInput(query) );

			// Refresh the data view to represent this filter
			RefreshData(false);

			//Return the items we found
			return this.currentView.Count;

		}
		#endregion

		/// <summary>
		/// Used only in the unfiltered case. The filtered case writes its own "Filtered to" text.
		/// </summary>
		private void RefreshStatus()
		{
			statusLink.Text = string.Format("{0} items", this.currentView.Count);
		}

		/// <summary>
		/// Updates the detail toggle link and, when shown, the detail view.
		/// </summary>
		private void RefreshDetailToggle()
		{
			if( DetailsVisible )
			{
				// Use current value
				detailToggleLink.Text = "Hide details";

				RefreshDetails();
			}
			else
			{
				detailToggleLink.Text = "Show details";
			}
		}

		/// <summary>
		/// The grid row index is an index into currentView, not into the table, so the result
		/// follows the view's filter and sort. For example, with a filter that leaves 3 rows, index
		/// 2 is the third visible row, whatever its place in the table.
		/// </summary>
		public DataRow SelectedRow
		{
			get
			{
				if( auditDataGrid == null )
					return null;

				// Mono's grid keeps its row index when a filter empties the view.
				if( auditDataGrid.CurrentRowIndex < 0 || auditDataGrid.CurrentRowIndex >= currentView.Count )
					return null;

				return currentView[auditDataGrid.CurrentRowIndex].Row;			
			}
		}

		/// <summary>
		/// Virtual so that derived viewers can show more for the current row. It updates the record
		/// viewer and then the item notes from the same SelectedRow.
		/// </summary>
		protected virtual void RefreshDetails()
		{
			auditDataRecordViewer.SelectedObject = SelectedRow;
            RefreshItemNotes();
		}

		private void RefreshNotesToggle()
		{

			// Update general notes
			parentChildNotesSplitter.Visible = rightPanel.Visible;

			// The section notes box is left alone here. Only the per-row notes box is emptied when
			// no row is current.
			if( NotesVisible )
				toggleNotesLink.Text = "Hide notes";
			else
				toggleNotesLink.Text = "Show notes";

			// Clear notes if there are no items
			if( this.SelectedRow == null )
			{
				// With no current row the item notes text is cleared.
				itemNotesTextBox.Text = null;
			}
			
			
		}


		#region IRefreshable Members

		/// <summary>
		/// Occurs when data is refreshed
		/// </summary>
		public event System.EventHandler DataRefreshed		
		{
			add 
			{
				refreshingViewers += value;
			}

			remove 
			{
				refreshingViewers -= value; 
			}
		}



		#region IDataLoadable Members


		/// <summary>
		/// Each call adds a Finished handler to the command and then starts it. The grid is filled
		/// later in RefreshFromCommand, not before this method returns.
		/// </summary>
		public void LoadData()
		{
			LoadAuditDataCommand loadAuditData = SelectedObject as LoadAuditDataCommand;
			if( loadAuditData == null )
				return;

			// Setup finish binding
			loadAuditData.Finished += new EventHandler(loadAuditData_Finished);
			
			// Start command
			loadAuditData.Start(loadDataOnWorkerThread);

		}

		public bool LoadDataOnWorkerThread
		{
			get{return loadDataOnWorkerThread;}
			set{loadDataOnWorkerThread=value;}
		}

		#endregion


		public bool IsFiltered
		{
			get{ return filter != null && filter != string.Empty; }
		}

		/// <summary>
		/// Applies filter to currentView, updates the status link and colours, then refreshes the
		/// detail link and raises DataRefreshed. It returns early with "No Data Loaded" and raises
		/// nothing until a table style exists, which needs a load whose style source returned a
		/// style.
		/// </summary>
		private void RefreshFilter()
		{
			//Make sure we have data
			if( currentView == null || flagDataTableStyle == null)
			{
				statusLink.Text = "No Data Loaded";
				return;
			}

			//Apply our filter to our view
			try
			{
				this.SuspendLayout();
		            
				// Mono's grid keeps its old rows and current row when a filter changes the view, and
				// paints them; the view is filtered unbound and bound again as it was, so the grid
				// reads it anew and a cleared grid stays unbound.
				object source = auditDataGrid.DataSource;
				auditDataGrid.DataSource = null;
				currentView.RowFilter = filter;
				auditDataGrid.DataSource = source;

				// Update link
				statusLink.Enabled = IsFiltered;
				if( IsFiltered )
				{
					toolTip.SetToolTip(statusLink, "Current filter:\r" + filter);
					// Counts come from the view and from the whole table, for example "Filtered to
					// 5 of 20 items" when 5 of 20 rows match.
					statusLink.Text = string.Format("Filtered to {0} of {1} items (Click to remove filter)", currentView.Count, currentView.Table.Rows.Count );
					// Makes the link start at the opening parenthesis, so only the "(Click to
					// remove filter)" part can be clicked. statusLink_Click then clears the
					// filter.
					int link_link_end = statusLink.Text.IndexOf("(");
					if( link_link_end > 0 ) 
						statusLink.LinkArea = new LinkArea( link_link_end, statusLink.Text.Length );

					//applies color change to grid data if it is filtered
					flagDataTableStyle.AlternatingBackColor = this.FilteredAlternatingBackColor;
					// Filtered rows are drawn in the style's link colour as well as with the
					// filtered alternating colour.
					flagDataTableStyle.ForeColor = flagDataTableStyle.LinkColor;
			         
				}
				else
				{
					flagDataTableStyle.ResetForeColor();

					if (flagDataTableStyle == null)
						return;

					//else no filter
					flagDataTableStyle.AlternatingBackColor = defaultAlternatingBackColor;
					// Mono's link keeps the index of its focused link when its links are reset, and
					// reads it when it loses focus; the focus leaves it first.
					if( statusLink.Focused )
						auditDataGrid.Focus();
					// With no filter the link has no clickable area, and statusLink.Enabled is
					// already false.
					statusLink.LinkArea = new LinkArea(0,0);
					RefreshStatus();
				}
			}
			finally
			{
				this.ResumeLayout();
			}

			// Refresh detail toggle link
			RefreshDetailToggle();

			// Raise (public) refresh event
			if( refreshingViewers != null )
			{	//see if there is a listener
				refreshingViewers(this, EventArgs.Empty);
			}

		}

		/// <summary>
		/// Lets loadAuditData_Finished hand RefreshFromCommand to Control.Invoke with the command
		/// as the only argument.
		/// </summary>
		public delegate void RefreshFromCommandHandler(LoadAuditDataCommand loadAuditData);

		/// <summary>
		/// Filters and updates the grid with data from the command.
		/// </summary>
		/// <param name="loadAuditData"></param>
		private void RefreshFromCommand(LoadAuditDataCommand loadAuditData)
		{
			//Get the attribute store for this auditor
			attributeStore = model.GetAttributeStoreForHostAuditDir(Path.GetDirectoryName(loadAuditData.AuditDataPath));

			// Refresh the data - Setup a new view using the data table
			DataTable dt = loadAuditData.DataTable;

			// Add any custom fields
			if( !dt.Columns.Contains("Flag") )
				dt.Columns.Add( new DataColumn("Flag", typeof(int) ) );

			// Flag (int) and Note (string) are added to the loaded table when they are absent. The
			// flag cells, the note overlay, the item notes box and the flagged-only export all
			// read these two columns.
			if( !dt.Columns.Contains("Note") )
				dt.Columns.Add( new DataColumn("Note", typeof(string) ) );

			// Raw data, given to the view while the grid is unbound: Mono's grid paints a changed
			// view with its old row count.
			this.auditDataGrid.DataSource = null;
			currentView.Table = dt;
			// Editing through the view is turned off, but flags and notes are written straight to
			// the DataRow, and these flags do not stop that.
			currentView.AllowDelete	= false;
			currentView.AllowNew	= false;
			currentView.AllowEdit	= false;
            this.auditDataGrid.DataSource = currentView;

			// Build a table style
			RefreshTableStyles(false);

			// Get filters (these are used to create the query string)
			ArrayList filters = new ArrayList();
			// Only columns with a "filter" extended property add a template, in column order. This
			// array replaces the one from any previous load.
			foreach(DataColumn c in dt.Columns)
			{
				if( c.ExtendedProperties["filter"] != null )
					filters.Add(c.ExtendedProperties["filter"]);
			}
			this.filters = (string [])filters.ToArray(typeof(string));

			// Get attributes
			RefreshAttributes();

			// Filter
			RefreshFilter();

			// Notify listeners
			if( refreshingViewers != null )
				refreshingViewers(this, EventArgs.Empty);
			
		}

		/// <summary>
		/// Empties the section notes, reloads the store, then applies the stored attributes for
		/// AuditorName to the current table. If several note items are found, the last one decides
		/// the notes text and its created and modified tooltip.
		/// </summary>
		private void RefreshAttributes()
		{
			// clear notes
			notesTextBox.Text = string.Empty;
			
			// Retrieve current attributes (copy by reference)
			attributeStore.RefreshData(true);
			attributeStore.RetrieveAttributes(AuditorName, currentView.Table);

			// Refresh all
			if( attributeStore.EntityAttributes[AuditorName] != null )
				foreach(AttributeItem item in attributeStore.EntityAttributes[AuditorName])
				{
					// Not notes
					NoteAttributeItem nai = item as NoteAttributeItem;
					if( nai != null )
					{
						notesTextBox.Text = nai.Text;
						toolTip.SetToolTip(notesTextBox, string.Format("Created:\r{0}\rModified:\r{1}", nai.EntityCreated.ToString(GlobalTime.TimeDisplayFormat), nai.Modified.ToString(GlobalTime.TimeDisplayFormat) ));
					}
				}
		}

		/// <summary>
		/// Updates attribute notes using the section name as an entity
		/// </summary>
		protected void UpdateAttributes(bool persist)
		{
			// Result must not be null
			if( currentView.Table == null )
				return;

			// Get a list of items
			attributeStore.StoreAttributes(AuditorName, currentView.Table);

			// Get section (this auditor) note item
			NoteAttributeItem item = (NoteAttributeItem) attributeStore.FindOrAddAttribute(AuditorName, new NoteAttributeItem() );
			// FindOrAddAttribute returns the auditor's existing note item or adds the empty one
			// passed in. Its text is then overwritten with the section notes box, and it is
			// stamped with UTC time and keyed by AuditorName.
			item.Text = notesTextBox.Text;
			item.Modified = DateTime.UtcNow;
			item.ReferenceId = AuditorName;
			item.Container = AuditorName;

			// This call will create any new items and commit to DB
			attributeStore.UpdateData(persist);
		}

		/// <summary>
		/// Configures the grid table styles once.
		/// </summary>
		/// <param name="reload"></param>
		private void RefreshTableStyles(bool reload)
		{
			// Only set the styles once
			if( flagDataTableStyle != null )
				return;

			// Get the styles from the source
			ITableStyleSource source = styleManager.GetTableStyleSource(AuditorName);
			// Runs only while flagDataTableStyle is null, so every later load keeps the style
			// built on the first one. If the source gives no style, nothing is added and
			// RefreshFilter keeps reporting "No Data Loaded".
			DataGridTableStyle sourceTableStyle = source.TableStyle;

			// Save a reference to our new flag table style
			if( sourceTableStyle != null )
			{
				// The copy keeps the source's columns and mapping name with the flag column in
				// front. The alternating colour starts at the unfiltered value until RefreshFilter
				// changes it.
				flagDataTableStyle = AddFlagColumn(sourceTableStyle);
				flagDataTableStyle.AlternatingBackColor = defaultAlternatingBackColor;

				// Add it
				if(auditDataGrid.TableStyles.Contains(flagDataTableStyle) )
					auditDataGrid.TableStyles.Remove(flagDataTableStyle);

				// Any equal style is removed before adding, so the grid holds one flag style at a
				// time.
				auditDataGrid.TableStyles.Add(flagDataTableStyle);
			}
		}

		/// <summary>
		/// Copies the given table style and adds it to a new tablestyle.
		/// </summary>
		/// <param name="sourceTableStyle"></param>
		/// <returns></returns>
		private DataGridTableStyle AddFlagColumn(DataGridTableStyle sourceTableStyle)
		{
			// Create a new style
			System.Windows.Forms.DataGridTableStyle temp = new System.Windows.Forms.DataGridTableStyle();

			// Add our image flag column
			temp.GridColumnStyles.Add(flagImageColumnStyle);

			// Add existing items
			DataGridColumnStyle [] oldStyles = new DataGridColumnStyle[sourceTableStyle.GridColumnStyles.Count];
			// The same column style objects, not copies, follow the flag column, so column 0 of
			// the grid is always the flag. auditDataGrid_MouseDown depends on that.
			sourceTableStyle.GridColumnStyles.CopyTo(oldStyles,0);
			temp.GridColumnStyles.AddRange(oldStyles);

			// Give it the old mapping
			temp.MappingName = sourceTableStyle.MappingName;	

			// Return our style
			return temp;

		}

		/// <summary>
		/// A sender that is not a LoadAuditDataCommand throws. Otherwise RefreshFromCommand runs on
		/// the control's thread, through Invoke when the event came from another thread.
		/// </summary>
		private void loadAuditData_Finished(object sender, System.EventArgs e)
		{
			LoadAuditDataCommand loadAuditData = sender as LoadAuditDataCommand;
			if( loadAuditData == null )
				throw new ApplicationException("Finished loading data but sender is unavailable");

			if( base.InvokeRequired )
			{
				RefreshFromCommandHandler h = new RefreshFromCommandHandler(RefreshFromCommand);
				base.Invoke(h, new object [] { loadAuditData });
			}
			else			
				RefreshFromCommand(loadAuditData);

		}




		/// <summary>
		/// A null SelectedObject unbinds and clears everything, including the filter, and stops
		/// there. Otherwise an unbound grid or reload=true starts a new load; any other case only
		/// reapplies the filter. In every non-null case it then refreshes details and raises
		/// DataRefreshed.
		/// </summary>
		public void RefreshData(bool reload)
		{
			// Enable/disable details based on the current selection object (Command)
			detailTogglePanel.Enabled = SelectedObject != null;
				
			// Reset current data/view
			if( SelectedObject == null )
			{
				currentView.Table = null;
				this.auditDataRecordViewer.SelectedObject = null;
				this.notesTextBox.Text = null;
				this.auditDataGrid.DataSource = null;
				this.filter = string.Empty;
				RefreshFilter();
				return;
			}

			// See if we actually need to reload data (wipe everything and replace, don't do anything if no data store)
			if( reload || auditDataGrid.DataSource == null )
				LoadData();
			else
				RefreshFilter();

			
			// Refresh details
			RefreshDetails();

			// Notify listeners
			if( refreshingViewers != null )
				refreshingViewers(this, EventArgs.Empty);
		}


		#endregion


		/// <summary>
		/// Example: with 7 images loaded, a DBNull cell gets image 0, the value 3 gets image 3, and
		/// the value 9 gets no image. An empty image list gives null for every cell. The note
		/// overlay is added only when an image was found.
		/// </summary>
		private Image flagImageColumnStyle_ImageRequested(object sender, object cellValue, object currentRow)
		{
			Image cellImage = null;

			//if the image list is empty just return a blank image
			if( flagImageList.Images.Count == 0 )
				return cellImage;

			//if the flag db value is empty return default
			if( cellValue == DBNull.Value )
				cellImage = flagImageList.Images[0];
			else
			{
				// Get bound value
				int flag = (int)cellValue;

				// Lookup value
				if( flag < flagImageList.Images.Count )
					cellImage = flagImageList.Images[flag];
				else
					cellImage = null;
			}

			if( cellImage != null )
			{
				// See if this is a note (override default image)
				DataRowView currentDataRow = currentRow as DataRowView;
				if( currentDataRow != null && 
					currentDataRow.Row != null)
				{
					if( currentDataRow.Row.Table.Columns.Contains("Note") 
						&& System.DBNull.Value != currentDataRow.Row["Note"] ) 
					
					{
						// White pixels of the overlay are keyed out, so only its non-white parts
						// cover the flag image.
						using (Graphics gr = Graphics.FromImage(cellImage))
						{
							ImageAttributes imageAttr = new ImageAttributes();
							imageAttr.SetColorKey(Color.White, Color.White);

							gr.DrawImage(noteOverlay, 
								new Rectangle(0, 0, cellImage.Width, cellImage.Height), 
								0, 0, noteOverlay.Width, noteOverlay.Height, GraphicsUnit.Pixel, 
								imageAttr);
						}
					}
				}
			}

			return cellImage;



		}

		
		private void changingData_Started(object sender, EventArgs e)
		{
			Cursor.Current = Cursors.WaitCursor;
		}

		private void changingData_Finished(object sender, EventArgs e)
		{
			Cursor.Current = Cursors.Default;
		}

		private void detailToggleLink_LinkClicked(object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e)
		{
			this.DetailsVisible = !this.DetailsVisible;
		}

		private void toggleNotesLink_LinkClicked(object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e)
		{
			this.NotesVisible = !this.NotesVisible;
		}

		public int DefaultFlagOnClick
		{
			get {return defaultFlagOnClick;}
			set{defaultFlagOnClick = value;}
		}

		/// <summary>
		/// Only a left click on column 0 of a real row flags that row, and only when it has no flag
		/// yet, because onlyIfNull is true. The hit row indexes currentView, so it follows the
		/// current filter and sort.
		/// </summary>
		private void auditDataGrid_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			// IF NOT a left mouse click get out
			if( e.Button != System.Windows.Forms.MouseButtons.Left)
				return;
			
			// IF no grid...
			if( auditDataGrid == null )
				return;

			// IF item is not valide...
			DataGrid.HitTestInfo testInfo = auditDataGrid.HitTest (e.X,e.Y);

			//flag is first column
			if( testInfo.Column == 0 && testInfo.Row > -1)
				this.FlagAuditItem(currentView[testInfo.Row].Row, this.defaultFlagOnClick, true);

			if( !DetailsVisible )
				return;

			// Attempt to refresh details witin handler (when MouseDown event is available)
			RefreshDetails();
		}

		private void statusLink_Click(object sender, System.EventArgs e)
		{
			// clear the filter - when grid is clicked
			this.filter = null;
			RefreshFilter();

		}

		
		/// <summary>
		/// Also runs on every resize. The fill layout hides the grid panel and docks the record
		/// viewer to fill; otherwise the viewer is docked at the bottom.
		/// </summary>
		private void RefreshDetailsSize()
		{
			if(DetailsFill)
			{
				DetailsVisible = true;
				recordSelectorPanel.Visible = false;
				recordViewerPanel.Dock = DockStyle.Fill;
			}
			else
			{
				recordSelectorPanel.Visible = true;
				recordViewerPanel.Dock = DockStyle.Bottom;
			}
		}

		private void AuditDataViewer_Resize(object sender, System.EventArgs e)
		{
			RefreshDetailsSize();
		}

		/// <summary>
		/// Returns false without writing when onlyIfNull is set and the row already has a value.
		/// For example, a row flagged 2 keeps 2 after a click, while an unflagged row becomes
		/// defaultFlagOnClick.
		/// </summary>
		private bool FlagAuditItem(DataRow row, object flagValue, bool onlyIfNull)
		{
			// Only update if a flagValue is currently null
			if( onlyIfNull )
				if( row["flag"] != DBNull.Value )
					return false;

			// Flag 
			row["flag"] = flagValue;

			// This item was flagged
			return true;

		}

		private void FlagSelectedAuditItems(object flagValue, bool onlyIfNull)
		{
			FlagSelectedAuditItems(flagValue, onlyIfNull, false);
		}

		/// <summary>
		/// Walks every view index and asks the grid whether it is selected, so only visible rows
		/// can be flagged. When selectCurrentRow is true, the current row is added to the selection
		/// first so that keyboard flagging covers the row under the cursor.
		/// </summary>
		private void FlagSelectedAuditItems(object flagValue, bool onlyIfNull, bool selectCurrentRow)
		{
			if( selectCurrentRow )
				this.auditDataGrid.Select(this.auditDataGrid.CurrentRowIndex);
			
			auditDataGrid.SuspendLayout();
			
			int flagged = 0;
			int flagged_not=0;

			for(int i=0; i < currentView.Count; i++)
				if( auditDataGrid.IsSelected(i))
				{
					if( FlagAuditItem(currentView[i].Row, flagValue, onlyIfNull ) )
						flagged++;
					else
						flagged_not++;
				}

			// The count of skipped rows is above zero only when onlyIfNull is set.
			log.Debug(string.Format("Flagged {0} items to {1} (Skipped {2} non null)", flagged, flagValue, flagged_not));

			auditDataGrid.ResumeLayout();
		       
		
		}
		
	
		/// <summary>
		/// DBNull clears the flag, and the cell then shows image 0.
		/// </summary>
		private void flagMenuClear_Click(object sender, System.EventArgs e)
		{
			FlagSelectedAuditItems(DBNull.Value,false);
		}

		private void flagMenu1_Click(object sender, System.EventArgs e)
		{	
			FlagSelectedAuditItems(1,false);
		}

		private void flagMenu2_Click(object sender, System.EventArgs e)
		{
			FlagSelectedAuditItems(2,false);
		}

		private void flagMenu3_Click(object sender, System.EventArgs e)
		{
			FlagSelectedAuditItems(3,false);
		}

		private void flagMenu4_Click(object sender, System.EventArgs e)
		{
			FlagSelectedAuditItems(4,false);
		}

		private void flagMenu5_Click(object sender, System.EventArgs e)
		{
			FlagSelectedAuditItems(5,false);
		}

		private void flagMenu6_Click(object sender, System.EventArgs e)
		{
			FlagSelectedAuditItems(6,false);

		}

		private void saveMenu_Click(object sender, System.EventArgs e)
		{
			UpdateAttributes(true);
		}

		/// <summary>
		/// Puts placeholder text in the row's Note column, which makes the overlay appear. It then
		/// shows the notes panel and moves the focus to the section notes box.
		/// </summary>
		private void AddNote(DataRow row)
		{
			row["Note"] = "<Enter note text>";
			NotesVisible = true;
			notesTextBox.Select();
		}

		private void addNoteMenu_Click(object sender, System.EventArgs e)
		{
			DataRow row = SelectedRow;
			if( row == null )
				return;

			AddNote(row);
		}

		/// <summary>
		/// If DataGrid Binding issues, recreate
		/// http://support.microsoft.com/default.aspx?scid=kb;en-us;810866
		/// </summary>
		private void auditDataGrid_Leave(object sender, System.EventArgs e)
		{
			// The setting is read every time the grid loses focus. Setting RowFilter to empty and
			// back to the same filter makes the view rebuild its rows without changing which rows
			// match.
			if( bool.Parse(Settings.GetSetting("EnableBindingContextWorkaround", false)) )
			    {
			    log.Debug("EnableBindingContextWorkaround set for auditDataGrid");
			    this.SuspendLayout();
   			    string filter = currentView.RowFilter;
			    currentView.RowFilter=String.Empty;
			    currentView.RowFilter=filter;
			    this.ResumeLayout();
			    }
}


		#region IDataUpdatable
		
		public event EventHandler DataUpdated
		{
			add {updatingInformation += value;}
			remove {updatingInformation -= value;}

		}

		
		/// <summary>
		/// Commits the changes made to the dataset to our profile and data store
		/// </summary>
		public void UpdateData(bool persistToStorage)
		{
			//Update our data
			UpdateAttributes(persistToStorage);


			//Notify our listeners that the data changed
			if( updatingInformation != null )
				updatingInformation(this, EventArgs.Empty);

		}
		
		#endregion


		#region IReportable Members

		public event System.EventHandler AddReportItem
		{
			add {addReportItem += value;}
			remove {addReportItem -= value;}
		}
		        
		/// <summary>
		/// Section always holds the auditor name. The selected-rows menu sets References to the
		/// selected DataRows, and the notes menu sets Text to the section notes instead.
		/// </summary>
		public class AddReportItemEventArgs : EventArgs
		{
			private string section;
			private string text;
			private object [] references;

			public string Section
			{
				get{return section;}
				set{section = value;}
			}

			public string Text
			{
				get{return text;}
				set{text = value;}
			}
			
			public object [] References
			{
				get{return references;}
				set { references = value; }
			}


		}

		/// <summary>
		/// Only selected rows in the current view are sent, in view order. The event is raised even
		/// when no row is selected, with an empty References array.
		/// </summary>
		private void addSelectedItemsToReport_Click(object sender, System.EventArgs e)
		{
			
			// Setup some notification args
			AddReportItemEventArgs args = new AddReportItemEventArgs();

			// Set some basic details
			args.Section = this.AuditorName;

			try
			{
				// Add 1 report entry for each selected item
				ArrayList items = new ArrayList();
				for(int i=0; i < currentView.Count; i++)
					if( auditDataGrid.IsSelected(i))
						items.Add( currentView[i].Row);
						
				// Save an array of items
				args.References = (object [])items.ToArray(typeof(object));
				
				// Notify listeners
				if( addReportItem != null )
					addReportItem(this, args);

			}
			finally
			{
				base.ResumeLayout();
			}

		}

		

		
		private void addToReportNotesMenu_Click(object sender, System.EventArgs e)
		{
			// Setup some notification args
			AddReportItemEventArgs args = new AddReportItemEventArgs();

			//Set some basic details
			args.Section = this.AuditorName;
			args.Text = notesTextBox.Text;

			
			// Notify listeners
			if( addReportItem != null )
				addReportItem(this, args);

		}
		#endregion



		public bool SelectOnKeyNavigate
		{
			get{ return selectOnKeyNavigate; }
			set{ selectOnKeyNavigate = value; }
		}

		/// <summary>
		/// Handles adding flags when user holds down spacebar
		/// </summary>
		private void auditDataGrid_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{  
			
			// Space applies defaultFlagOnClick, Ctrl+1 to Ctrl+6 apply that flag, and Ctrl+0
			// clears the flag. All of them overwrite existing flags and include the current row.
			switch( e.KeyData )
			{

				case Keys.Space :            
				{
					FlagSelectedAuditItems(this.defaultFlagOnClick, false, true); 
				}
					break;

				case Keys.Control | Keys.D1 :            
				{
					FlagSelectedAuditItems(1, false, true); 
				}
					break;

				case Keys.Control | Keys.D2 :            
				{
					FlagSelectedAuditItems(2, false, true); 
				}
					break;

				case Keys.Control | Keys.D3 :            
				{
					FlagSelectedAuditItems(3, false, true); 
				}
					break;

				case Keys.Control | Keys.D4 :            
				{
					FlagSelectedAuditItems(4, false, true); 
				}
					break;

				case Keys.Control | Keys.D5 :            
				{
					FlagSelectedAuditItems(5, false, true); 
				}
					break;

				case Keys.Control | Keys.D6 :            
				{
					FlagSelectedAuditItems(6, false, true); 
				}
					break;

				case Keys.Control | Keys.D0 :            
				{
					FlagSelectedAuditItems(DBNull.Value, false, true); 
				}
					break;

			}

			// Runs after every key, matched or not, so arrow keys also update the details.
			RefreshDetails();


}

		#region ICopyableDataroot Members

		public string CopyableDataDisplayName
		{	
			get { return "Audit Data"; }
		}

		/// <summary>
		/// Copies ONLY selected items to the clipboard as text
		/// </summary>
		public void CopyData()
		{
			
			// The selected rows are formatted by the grid, so what is copied follows its selection
			// and column layout.
			Clipboard.SetDataObject(this.auditDataGrid.GetSelectedAsText(true), false);
		}



		#endregion





		/// <summary>
		/// Updates the notes TextBox based on the currently selected DataRow
		/// </summary>
		private void RefreshItemNotes()
		{
			if( SelectedRow == null )
			{
				itemNotesTextBox.Text = null;
				return;
			}

			// The "as string" cast turns a DBNull note into null, which empties the box.
			itemNotesTextBox.Text = SelectedRow["Note"] as string;
		}

		private void auditDataGrid_CurrentCellChanged(object sender, System.EventArgs e)
		{
			RefreshItemNotes();
		}

		/// <summary>
		/// An empty box stores DBNull rather than an empty string, so the row counts as having no
		/// note and loses the overlay.
		/// </summary>
		private void itemNotesTextBox_Leave(object sender, System.EventArgs e)
		{
			if( SelectedRow == null)
				return;

			if( this.itemNotesTextBox.Text == string.Empty )
				SelectedRow["Note"] = DBNull.Value; 
			else
				SelectedRow["Note"] = itemNotesTextBox.Text;
		}
		
		#region IContextSource Members

		/// <summary>
		/// Returns the row's Entity value when the table has that column, otherwise the whole row,
		/// and null when no row is current.
		/// </summary>
		public object SelectedContext
		{
			get 
			{
				if( SelectedRow == null )
					return null;

				if( SelectedRow.Table.Columns.Contains("Entity") )
					return SelectedRow["Entity"];

				return SelectedRow;
			}
		}

		#endregion

		#region IExportableData Members

		/// <summary>
		/// The file extension picks the writer format (.csv for comma, .txt for tab).
		/// ExtensionFilterIndex, counted from 1 in the order of ExportableDataFiles, picks the
		/// content: 1 and 2 write all rows, 3 and 4 write flagged rows, and 5 writes the section
		/// notes.
		/// </summary>
		public void ExportData(string path, bool overwrite, DataFileInfo dataFileInfo)
		{
			//get the extention of path
			string extention = Path.GetExtension(path).ToLower();
			TableTextWriter writer = new TableTextWriter();

			//see what type of file we are saving, and set up
			//the correct formate writer for export
			switch(extention)
			{
				case ".csv":
					writer.RecordFormat = TableTextWriter.CsvRecordFormat;
					writer.HeaderRecordFormat = TableTextWriter.CsvRecordFormat;
					break;

				case ".txt":
					writer.RecordFormat = TableTextWriter.TabRecordFormat;
					writer.HeaderRecordFormat = TableTextWriter.TabRecordFormat;
					break;
			}


			// Opened without append, so any existing file is replaced before the content is
			// chosen. An index outside 1 to 5 throws after the file has been created.
			StreamWriter stream = new StreamWriter(path, false);

			try
			{
				//start at csv(all file) and go up within the switch
				switch(dataFileInfo.ExtensionFilterIndex)
				{
					//write out all files as csv or text files
					case 1:
					case 2:
					{

						// Write table header
						writer.WriteHeader(stream, this.currentView.Table);

						// Write out records
						writer.WriteRecords(stream, this.currentView.Table);
					}
						break;

					//only write out the flagged records
					case 3:
					// ISNULL maps a missing flag to -1, so a row is written only when its Flag is
					// set and is not -1. For example, Flag 2 is kept, while DBNull and -1 are
					// skipped.
					case 4:
					{

						// Write table header
						writer.WriteHeader(stream, this.currentView.Table);

						// Write out records
						writer.WriteRecords(stream, 
							this.currentView.Table.Select("NOT (ISNULL([Flag],-1)=-1)"),
							writer.GetColumns(currentView.Table));

					}
						break;

					//save the notes as a file
					case 5:
					{		// convert CR to local newline standard 
							// Line feeds from the rich text box become the platform's newline in
							// the file.
							if( this.notesTextBox.Text != null )
                          		stream.WriteLine(this.notesTextBox.Text.Replace("\n", Environment.NewLine));
					}
						break;

					default:
						throw new ApplicationException("No save format was selected");
				}
			}
			finally
			{
				if( stream != null )
					stream.Dispose();
			}

		}

		public void ExportData(Stream output,DataFileInfo dataFileInfo)
		{
			throw new NotImplementedException("Only file export is available.");
		}

		public string ExportableDataDisplayName
		{
			get 
			{ 
				if( AuditorDefinition == null )
					return string.Empty;
					
				return AuditorDefinition.DisplayName;
			}
		}

		/// <summary>
		/// Five filter entries whose order sets ExtensionFilterIndex 1 to 5 in ExportData. Null is
		/// returned until an AuditorDefinition is set.
		/// </summary>
		public DataFileInfo [] ExportableDataFiles
		{
			get 
			{ 
				if( AuditorDefinition == null )
					return null;

				DataFileInfo item = new DataFileInfo();
				item.ExtensionFilter = string.Format("All Items (Comma Separated Values) (*.csv)|*.csv|All Items (Tab-delimited) (*.txt)|*.txt|Flagged Items (Comma Separated Values) (*.csv)|*.csv|Flagged Items (Tab-delimited) (*.txt)|*.txt|Section Notes (*.txt)|*.txt", AuditorDefinition.DisplayName);
				item.SuggestedFileName = model.Settings.DefaultAuditDataExportFilename;

				return new DataFileInfo [] { item };
			}
		}

		#endregion

		public Color FilteredAlternatingBackColor
		{
			get{ return this.filteredAlternatingBackColor; }
			set{ this.filteredAlternatingBackColor = value; }
		}

		private void auditDataGrid_DoubleClick(object sender, System.EventArgs e)
		{
			DetailsVisible = true;
		}

		/// <summary>
		/// Also refreshes the details when the current row changes without a mouse press on the
		/// flag column.
		/// </summary>
		private void auditDataGrid_Click(object sender, System.EventArgs e)
		{
			// Attempt to refresh details witin handler (when MouseDown event is available)
			//Added here for a case when the up or down arrow is selected with the keyboard
			RefreshDetails();

		}

		public Color DefaultAlternatingBackColor
		{
			get{ return this.defaultAlternatingBackColor; }
			set{ this.defaultAlternatingBackColor = value; }
		}

		public event System.EventHandler StatusChanged
		{
			add{statusChanged += value;}
			remove{statusChanged -= value;}
		}

		protected virtual void OnStatusChanged(StatusChangedEventArgs scea)
		{
			if( statusChanged != null )
				statusChanged(this, scea);
		}

        /// <summary>
        /// Saves the section notes on every exit from the box, with persist set to true.
        /// </summary>
        private void notesTextBox_Leave(object sender, System.EventArgs e)
        {
            UpdateAttributes(true);
        }

		#region IRuntimeVariablesProvider Members

		/// <summary>
		/// Throws when AuditorDefinition is not set, because AuditorName reads it directly.
		/// </summary>
		public void UpdateRuntimeVariables(RuntimeVariables variables)
		{
			variables["auditorname"] = AuditorName;
		}

		#endregion
	}
}
