/*
 * Edits the HTML report of the selected HostAudit and reads and writes it as a report file in the
 * audit's directory, which the model supplies. RefreshData(true) loads that file into the WYSIWYG
 * editor, or clears the editor when there is no file. UpdateData writes the editor's HTML back
 * when asked to persist, or when no file exists yet. The toolbar formats the selection in the
 * editor, the Source tab exposes the raw HTML, and the New menu has the model build a report from
 * a ReportStyle before it is loaded. Model should be set before a HostAudit is selected, since
 * ReportPath calls it without a null check.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Diagnostics;
using System.IO;
using System.Reflection;
using System.Text;
using System.Windows.Forms;
using mshtml;
using TD.SandBar;
using log4net;
using MibeNo.Foundation;
using MibeNo.Framework;

namespace MibeNo.UI {
	public class HostAuditReportEditor : System.Windows.Forms.UserControl, IObjectViewer, IRefreshableData, IUpdatableData, IExportableData, IImportableData, IStatusProvider {

		#region Private Member Variables

		/// <summary>
		/// The logger is named after the declaring type, found by reflection so the line needs no
		/// class name.
		/// </summary>
		private static ILog log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);
		/// <summary>
		/// ReportPath joins this name with the audit directory, so every audit keeps exactly one
		/// report file.
		/// </summary>
		private string defaultReportFilename = "report.htm";
		private System.Windows.Forms.Panel topControlPanel;
		private System.Windows.Forms.Splitter splitter1;
		private System.Windows.Forms.Panel fillBodyPanel;
		private MibeNo.UI.HtmlReportEditor bodyTextBox;
		private TD.SandBar.ToolBar reportToolbar;
		private FlatTabControl editorTabs;
		private System.Windows.Forms.TabPage documentTab;
		private System.Windows.Forms.RichTextBox sourceTextBox;
		private System.Windows.Forms.TabPage sourceTab;
		private TD.SandBar.ComboBoxItem styleComboBoxItem;
		private TD.SandBar.ButtonItem boldButtonItem;
		private TD.SandBar.ButtonItem italicButtonItem;
		private TD.SandBar.ButtonItem underlineButtonItem;
		private TD.SandBar.ButtonItem leftAlignButtonItem;
		private TD.SandBar.ButtonItem centerAlignButtonItem;
		private TD.SandBar.ButtonItem rightAlignButtonItem;
		private TD.SandBar.ButtonItem bulletListButtonItem;
		private TD.SandBar.ButtonItem numberedListButtonItem;
		private TD.SandBar.ButtonItem indentButtonItem;
		private TD.SandBar.ButtonItem unindentButtonItem;
		private TD.SandBar.LabelItem styleLabelItem;
		private System.Windows.Forms.ColorDialog colorDialog;
		private TD.SandBar.ButtonItem backColorButtonItem;
		private TD.SandBar.ButtonItem foreColorButtonItem;
		private System.Windows.Forms.ImageList toolbarImageList;
		private TD.SandBar.DropDownMenuItem newReportDropDownMenuItem;
		private TD.SandBar.ButtonItem clearButtonItem;

		/// <summary>
		/// Only a HostAudit here enables loading and saving; null or any other type is treated as
		/// having no audit.
		/// </summary>
		object selectedObject;

		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components;

		#endregion

		#region Public Properties

		/// <summary>
		/// IObjectViewer Interface
		/// </summary>
		public object SelectedObject {
			get { return selectedObject; }
			// Setting this does not reload anything, so callers follow it with RefreshData(true).
			set { selectedObject = value; }
		}

		#endregion

		#region Private Methods

		private void ClearBodyText(){
			// A minimal empty document; used when there is no audit, no report file, or the user
			// presses Clear.
			bodyTextBox.LoadDocument("<HTML></HTML>");
		}

		#endregion

		#region Public Events

		[field: NonSerialized]
		public event EventHandler DataRefreshed;

		/// <summary>
		/// With reload false this only raises DataRefreshed and keeps the current editor contents.
		/// </summary>
		public void RefreshData(bool reload){
			HostAudit selectedAudit = selectedObject as HostAudit;
			if(selectedAudit == null){
				ClearBodyText();
				return;
			}
			if(reload){
				// File.Exists returns false for a null path, so a missing audit directory also
				// ends in a cleared editor.
				if(File.Exists(ReportPath)){
					ImportData(ReportPath, null);
				} else {
					ClearBodyText();
				}
			}
			// Not raised when no audit is selected, because that case returns early above.
			if(DataRefreshed != null)
				DataRefreshed(this, EventArgs.Empty);
		}

		/// <summary>
		/// Null when no HostAudit is selected or the model gives no directory; for a directory
		/// "audits/host1" the result is "audits/host1/report.htm". Each read calls the model again.
		/// </summary>
		private string ReportPath {
			get {
				HostAudit selectedAudit = selectedObject as HostAudit;
				if(selectedAudit == null) return null;
				string path = model.GetHostAuditDir(selectedAudit);
				if(path == null) return null;
				string reportPath = Path.Combine(path, defaultReportFilename);
				return reportPath;
			}
		}

		[field: NonSerialized]
		public event EventHandler DataUpdated;

		public void UpdateData(bool persistToStorage){
			// With persistToStorage false, the report is written only when no file exists yet, so
			// a first update creates it without overwriting an existing file.
			if(ReportPath == null) return;
			if(persistToStorage || !File.Exists(ReportPath)){
				log.DebugFormat("Writing HTML Report to {0}", ReportPath);
				ExportData(ReportPath, true, null);
			}
			if(DataUpdated != null)
				DataUpdated(this, EventArgs.Empty);
		}

		/// <summary>
		/// IExportableData Interface
		/// </summary>
		public string ExportableDataDisplayName {
			get { return "Report"; }
		}

		/// <summary>
		/// IExportableData Interface
		/// </summary>
		public DataFileInfo[] ExportableDataFiles {
			get { 
				DataFileInfo fileInfo = new DataFileInfo();
				fileInfo.DisplayName = "Save Report";
				fileInfo.ExtensionFilter = "HTML Page(*.htm)|*.htm";
				fileInfo.ExtensionFilterIndex = 0;
				HostAudit selectedAudit = selectedObject as HostAudit;
				if(selectedAudit != null){
					// The host name is followed directly by the timestamp in
					// GlobalTime.TimeStampFormat, with no separator, then ".htm".
					fileInfo.SuggestedFileName = selectedAudit.HostName + selectedAudit.TimeStamp.ToString(GlobalTime.TimeStampFormat) + ".htm";
				} else {
					fileInfo.SuggestedFileName = "Report.htm";
				}
				return new DataFileInfo[] {fileInfo}; 
			}
		}

		/// <summary>
		/// IExportableData Interface
		/// </summary>
		public void ExportData(string path, bool overwrite, DataFileInfo dataFileInfo){
			// The stream is disposed before the style resources are copied, so the page is
			// complete on disk first.
			using(Stream output = Compression.OpenWrite(path)){
				ExportData(output, dataFileInfo);
			}
			// Resources of the default report style, when one is set, are copied alongside the saved
			// page so that its references resolve from the new location.
			if(model.Settings.ReportStyles.DefaultIndex < model.Settings.ReportStyles.Count &&
				model.Settings.ReportStyles.DefaultIndex > -1){
				// DefaultIndex is used only inside 0..Count-1; with three styles, 0 to 2 copy
				// resources, and -1 copies nothing.
				model.CopyReportResources(model.Settings.ReportStyles[model.Settings.ReportStyles.DefaultIndex], path);
			}
		}

		/// <summary>
		/// IExportableData Interface
		/// </summary>
		public void ExportData(Stream output, DataFileInfo dataFileInfo){
			// Disposing the writer also closes the output stream handed in by the caller.
			using(StreamWriter writer = new StreamWriter(output, Encoding.UTF8)){
				string data = bodyTextBox.GetDocumentSource();
				writer.Write(data);
				log.DebugFormat("Wrote {0} characters of HTML", data.Length);
			}
		}

		private FirstResponseModel model;

		public FirstResponseModel Model {
			get { return model; }
			set { 
				// Each new model rebuilds the New menu from its report styles.
				model = value;
				RefreshReportStyles();
			}
		}

		public string ImportableDataDisplayName {
			get { return "Report Document"; }
		}

		public string[] ImportMimeTypes {
			get { return null; }
		}

		DataFileInfo[] importableDataFiles;

		public DataFileInfo[] ImportableDataFiles {
			get {
				// Built on first access and cached, so later calls return the same array.
				if(importableDataFiles == null){
					DataFileInfo fileInfo = new DataFileInfo();
					fileInfo.DisplayName = "Open Report";
					fileInfo.ExtensionFilter = "HTML Page(*.htm)|*.htm";
					fileInfo.ExtensionFilterIndex = 0;
					fileInfo.SuggestedFileName = "report.htm";
					importableDataFiles = new DataFileInfo[] {fileInfo}; 
				}
				return importableDataFiles;
			}
		}

		public void ImportData(string path, DataFileInfo dataFileInfo){
			log.DebugFormat("Importing from {0}", path);
			using(Stream input = Compression.OpenRead(path)){
				ImportData(input, dataFileInfo);
			}
		}

		public void ImportData(Stream input, DataFileInfo dataFileInfo){
			// The reader is not disposed; the path overload closes the stream through its using
			// block. Encoding is detected from a byte order mark, otherwise UTF-8.
			StreamReader reader = new StreamReader(input);
			string s = reader.ReadToEnd();
			bodyTextBox.LoadDocument(s);
			log.DebugFormat("Imported {0} chars of HTML", s.Length);
		}

		#endregion

		public HostAuditReportEditor() : base() {
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();
			// Button styles
			styleComboBoxItem.ComboBox.DropDown += styleComboBoxItem_DropDown;
			// Hooked up after InitializeComponent, because the inner ComboBox exists only once the
			// designer code has created the item.
			styleComboBoxItem.ComboBox.SelectedValueChanged += styleComboBoxItem_SelectedValueChanged;
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing ) {
			if( disposing ) {
				if(components != null) {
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
		private void InitializeComponent() {
			this.components = new System.ComponentModel.Container();
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(HostAuditReportEditor));
			this.topControlPanel = new System.Windows.Forms.Panel();
			this.reportToolbar = new TD.SandBar.ToolBar();
			this.toolbarImageList = new System.Windows.Forms.ImageList(this.components);
			this.newReportDropDownMenuItem = new TD.SandBar.DropDownMenuItem();
			this.styleLabelItem = new TD.SandBar.LabelItem();
			this.styleComboBoxItem = new TD.SandBar.ComboBoxItem();
			this.backColorButtonItem = new TD.SandBar.ButtonItem();
			this.foreColorButtonItem = new TD.SandBar.ButtonItem();
			this.boldButtonItem = new TD.SandBar.ButtonItem();
			this.italicButtonItem = new TD.SandBar.ButtonItem();
			this.underlineButtonItem = new TD.SandBar.ButtonItem();
			this.leftAlignButtonItem = new TD.SandBar.ButtonItem();
			this.centerAlignButtonItem = new TD.SandBar.ButtonItem();
			this.rightAlignButtonItem = new TD.SandBar.ButtonItem();
			this.bulletListButtonItem = new TD.SandBar.ButtonItem();
			this.numberedListButtonItem = new TD.SandBar.ButtonItem();
			this.unindentButtonItem = new TD.SandBar.ButtonItem();
			this.indentButtonItem = new TD.SandBar.ButtonItem();
			this.splitter1 = new System.Windows.Forms.Splitter();
			this.fillBodyPanel = new System.Windows.Forms.Panel();
			this.editorTabs = new MibeNo.UI.FlatTabControl();
			this.documentTab = new System.Windows.Forms.TabPage();
			this.bodyTextBox = new MibeNo.UI.HtmlReportEditor();
			this.sourceTab = new System.Windows.Forms.TabPage();
			this.sourceTextBox = new System.Windows.Forms.RichTextBox();
			this.colorDialog = new System.Windows.Forms.ColorDialog();
			this.clearButtonItem = new TD.SandBar.ButtonItem();
			this.topControlPanel.SuspendLayout();
			this.fillBodyPanel.SuspendLayout();
			this.editorTabs.SuspendLayout();
			this.documentTab.SuspendLayout();
			this.sourceTab.SuspendLayout();
			this.SuspendLayout();
			// 
			// topControlPanel
			// 
			this.topControlPanel.Controls.Add(this.reportToolbar);
			this.topControlPanel.Dock = System.Windows.Forms.DockStyle.Top;
			this.topControlPanel.Location = new System.Drawing.Point(0, 0);
			this.topControlPanel.Name = "topControlPanel";
			this.topControlPanel.Size = new System.Drawing.Size(728, 24);
			this.topControlPanel.TabIndex = 1;
			// 
			// reportToolbar
			// 
			this.reportToolbar.Guid = new System.Guid("0309deb8-e112-486c-a375-6a7447907ca8");
			this.reportToolbar.ImageList = this.toolbarImageList;
			this.reportToolbar.Items.AddRange(new TD.SandBar.ToolbarItemBase[] {
																				   this.newReportDropDownMenuItem,
																				   this.clearButtonItem,
																				   this.styleLabelItem,
																				   this.styleComboBoxItem,
																				   this.backColorButtonItem,
																				   this.foreColorButtonItem,
																				   this.boldButtonItem,
																				   this.italicButtonItem,
																				   this.underlineButtonItem,
																				   this.leftAlignButtonItem,
																				   this.centerAlignButtonItem,
																				   this.rightAlignButtonItem,
																				   this.bulletListButtonItem,
																				   this.numberedListButtonItem,
																				   this.unindentButtonItem,
																				   this.indentButtonItem});
			this.reportToolbar.Location = new System.Drawing.Point(0, 0);
			this.reportToolbar.Name = "reportToolbar";
			this.reportToolbar.Size = new System.Drawing.Size(728, 24);
			this.reportToolbar.TabIndex = 0;
			this.reportToolbar.Text = "Report";
			// 
			// toolbarImageList
			// 
			this.toolbarImageList.ColorDepth = System.Windows.Forms.ColorDepth.Depth24Bit;
			this.toolbarImageList.ImageSize = new System.Drawing.Size(16, 16);
			this.toolbarImageList.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("toolbarImageList.ImageStream")));
			this.toolbarImageList.TransparentColor = System.Drawing.Color.Magenta;
			// 
			// newReportDropDownMenuItem
			// 
			this.newReportDropDownMenuItem.ImageIndex = 11;
			this.newReportDropDownMenuItem.MenuImageList = this.toolbarImageList;
			this.newReportDropDownMenuItem.Text = "New";
			this.newReportDropDownMenuItem.BeforePopup += new TD.SandBar.MenuItemBase.BeforePopupEventHandler(this.newReportDropDownMenuItem_BeforePopup);
			// 
			// styleLabelItem
			// 
			this.styleLabelItem.BeginGroup = true;
			this.styleLabelItem.Text = "Style";
			// 
			// styleComboBoxItem
			// 
			this.styleComboBoxItem.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.styleComboBoxItem.MinimumControlWidth = 120;
			this.styleComboBoxItem.Padding.Bottom = 0;
			this.styleComboBoxItem.Padding.Left = 1;
			this.styleComboBoxItem.Padding.Right = 1;
			this.styleComboBoxItem.Padding.Top = 0;
			// 
			// backColorButtonItem
			// 
			this.backColorButtonItem.ImageIndex = 10;
			this.backColorButtonItem.ToolTipText = "Choose Background Color";
			this.backColorButtonItem.Activate += new System.EventHandler(this.backColorButtonItem_Activate);
			// 
			// foreColorButtonItem
			// 
			this.foreColorButtonItem.ImageIndex = 9;
			this.foreColorButtonItem.ToolTipText = "Choose Font Color";
			this.foreColorButtonItem.Activate += new System.EventHandler(this.foreColorButtonItem_Activate);
			// 
			// boldButtonItem
			// 
			this.boldButtonItem.BeginGroup = true;
			this.boldButtonItem.ImageIndex = 0;
			this.boldButtonItem.ToolTipText = "Bold selection";
			this.boldButtonItem.Activate += new System.EventHandler(this.boldButtonItem_Activate);
			// 
			// italicButtonItem
			// 
			this.italicButtonItem.ImageIndex = 1;
			this.italicButtonItem.ToolTipText = "Italicize selection";
			this.italicButtonItem.Activate += new System.EventHandler(this.italicButtonItem_Activate);
			// 
			// underlineButtonItem
			// 
			this.underlineButtonItem.Text = "U";
			this.underlineButtonItem.ToolTipText = "Underline selection";
			this.underlineButtonItem.Activate += new System.EventHandler(this.underlineButtonItem_Activate);
			// 
			// leftAlignButtonItem
			// 
			this.leftAlignButtonItem.BeginGroup = true;
			this.leftAlignButtonItem.ImageIndex = 6;
			this.leftAlignButtonItem.ToolTipText = "Left justify selection";
			this.leftAlignButtonItem.Activate += new System.EventHandler(this.leftAlignButtonItem_Activate);
			// 
			// centerAlignButtonItem
			// 
			this.centerAlignButtonItem.ImageIndex = 7;
			this.centerAlignButtonItem.ToolTipText = "Center justify selection";
			this.centerAlignButtonItem.Activate += new System.EventHandler(this.centerAlignButtonItem_Activate);
			// 
			// rightAlignButtonItem
			// 
			this.rightAlignButtonItem.ImageIndex = 8;
			this.rightAlignButtonItem.ToolTipText = "Right justify selection";
			this.rightAlignButtonItem.Activate += new System.EventHandler(this.rightAlignButtonItem_Activate);
			// 
			// bulletListButtonItem
			// 
			this.bulletListButtonItem.BeginGroup = true;
			this.bulletListButtonItem.ImageIndex = 4;
			this.bulletListButtonItem.ToolTipText = "Bulleted list";
			this.bulletListButtonItem.Activate += new System.EventHandler(this.bulletListButtonItem_Activate);
			// 
			// numberedListButtonItem
			// 
			this.numberedListButtonItem.ImageIndex = 5;
			this.numberedListButtonItem.ToolTipText = "Numbered list";
			this.numberedListButtonItem.Activate += new System.EventHandler(this.numberedListButtonItem_Activate);
			// 
			// unindentButtonItem
			// 
			this.unindentButtonItem.ImageIndex = 3;
			this.unindentButtonItem.ToolTipText = "Outdent selection";
			this.unindentButtonItem.Activate += new System.EventHandler(this.unindentButtonItem_Activate);
			// 
			// indentButtonItem
			// 
			this.indentButtonItem.ImageIndex = 2;
			this.indentButtonItem.ToolTipText = "Indent selection";
			this.indentButtonItem.Activate += new System.EventHandler(this.indentButtonItem_Activate);
			// 
			// splitter1
			// 
			this.splitter1.BackColor = System.Drawing.SystemColors.InactiveCaptionText;
			this.splitter1.Dock = System.Windows.Forms.DockStyle.Top;
			this.splitter1.Location = new System.Drawing.Point(0, 24);
			this.splitter1.Name = "splitter1";
			this.splitter1.Size = new System.Drawing.Size(728, 6);
			this.splitter1.TabIndex = 2;
			this.splitter1.TabStop = false;
			this.splitter1.Visible = false;
			// 
			// fillBodyPanel
			// 
			this.fillBodyPanel.Controls.Add(this.editorTabs);
			this.fillBodyPanel.Dock = System.Windows.Forms.DockStyle.Fill;
			this.fillBodyPanel.Location = new System.Drawing.Point(0, 30);
			this.fillBodyPanel.Name = "fillBodyPanel";
			this.fillBodyPanel.Size = new System.Drawing.Size(728, 266);
			this.fillBodyPanel.TabIndex = 3;
			// 
			// editorTabs
			// 
			this.editorTabs.BackgroundColor = System.Drawing.SystemColors.InactiveCaptionText;
			this.editorTabs.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.editorTabs.Controls.Add(this.documentTab);
			this.editorTabs.Controls.Add(this.sourceTab);
			this.editorTabs.Dock = System.Windows.Forms.DockStyle.Fill;
			this.editorTabs.Location = new System.Drawing.Point(0, 0);
			this.editorTabs.Name = "editorTabs";
			this.editorTabs.NonSelectedTabsColor = System.Drawing.SystemColors.InactiveCaptionText;
			this.editorTabs.SelectedIndex = 0;
			this.editorTabs.SelectedTabColor = System.Drawing.SystemColors.InactiveCaptionText;
			this.editorTabs.Size = new System.Drawing.Size(728, 266);
			this.editorTabs.TabIndex = 1;
			this.editorTabs.SelectedIndexChanged += new System.EventHandler(this.editorTabs_SelectedIndexChanged);
			// 
			// documentTab
			// 
			this.documentTab.BackColor = System.Drawing.SystemColors.InactiveCaptionText;
			this.documentTab.Controls.Add(this.bodyTextBox);
			this.documentTab.Location = new System.Drawing.Point(4, 25);
			this.documentTab.Name = "documentTab";
			this.documentTab.Size = new System.Drawing.Size(720, 237);
			this.documentTab.TabIndex = 0;
			this.documentTab.Text = "Document";
			// 
			// bodyTextBox
			// 
			this.bodyTextBox.DefaultComposeSettings.BackColor = System.Drawing.Color.White;
			this.bodyTextBox.DefaultComposeSettings.DefaultFont = new System.Drawing.Font("Arial", 10F);
			this.bodyTextBox.DefaultComposeSettings.Enabled = false;
			this.bodyTextBox.DefaultComposeSettings.ForeColor = System.Drawing.Color.Black;
			this.bodyTextBox.Dock = System.Windows.Forms.DockStyle.Fill;
			this.bodyTextBox.DocumentEncoding = onlyconnect.EncodingType.WindowsCurrent;
			this.bodyTextBox.IsDesignMode = true;
			this.bodyTextBox.Location = new System.Drawing.Point(0, 0);
			this.bodyTextBox.Name = "bodyTextBox";
			this.bodyTextBox.OpenLinksInNewWindow = true;
			this.bodyTextBox.SelectionAlignment = System.Windows.Forms.HorizontalAlignment.Left;
			this.bodyTextBox.SelectionBackColor = System.Drawing.Color.Empty;
			this.bodyTextBox.SelectionBullets = false;
			this.bodyTextBox.SelectionFont = null;
			this.bodyTextBox.SelectionForeColor = System.Drawing.Color.Empty;
			this.bodyTextBox.SelectionNumbering = false;
			this.bodyTextBox.Size = new System.Drawing.Size(720, 237);
			this.bodyTextBox.TabIndex = 0;
			// 
			// sourceTab
			// 
			this.sourceTab.BackColor = System.Drawing.SystemColors.InactiveCaptionText;
			this.sourceTab.Controls.Add(this.sourceTextBox);
			this.sourceTab.Location = new System.Drawing.Point(4, 25);
			this.sourceTab.Name = "sourceTab";
			this.sourceTab.Size = new System.Drawing.Size(192, 71);
			this.sourceTab.TabIndex = 1;
			this.sourceTab.Text = "Source";
			// 
			// sourceTextBox
			// 
			this.sourceTextBox.AcceptsTab = true;
			this.sourceTextBox.BorderStyle = System.Windows.Forms.BorderStyle.None;
			this.sourceTextBox.Dock = System.Windows.Forms.DockStyle.Fill;
			this.sourceTextBox.Font = new System.Drawing.Font("Lucida Console", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.sourceTextBox.Location = new System.Drawing.Point(0, 0);
			this.sourceTextBox.Name = "sourceTextBox";
			this.sourceTextBox.Size = new System.Drawing.Size(192, 71);
			this.sourceTextBox.TabIndex = 0;
			this.sourceTextBox.Text = "";
			this.sourceTextBox.WordWrap = false;
			// 
			// colorDialog
			// 
			this.colorDialog.SolidColorOnly = true;
			// 
			// clearButtonItem
			// 
			this.clearButtonItem.Text = "&Clear";
			this.clearButtonItem.Activate += new System.EventHandler(this.clearButtonItem_Activate);
			// 
			// HostAuditReportEditor
			// 
			this.Controls.Add(this.fillBodyPanel);
			this.Controls.Add(this.splitter1);
			this.Controls.Add(this.topControlPanel);
			this.Name = "HostAuditReportEditor";
			this.Size = new System.Drawing.Size(728, 296);
			this.Load += new System.EventHandler(this.HostAuditReportEditor_Load);
			this.Leave += new System.EventHandler(this.HostAuditReportEditor_Leave);
			this.topControlPanel.ResumeLayout(false);
			this.fillBodyPanel.ResumeLayout(false);
			this.editorTabs.ResumeLayout(false);
			this.documentTab.ResumeLayout(false);
			this.sourceTab.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion

		#region Button Event Handlers

		/// <summary>
		/// The two tabs are synchronised only on switching, and exports read the Document editor,
		/// so edits made in the Source tab reach saved files only after switching back to Document.
		/// </summary>
		private void editorTabs_SelectedIndexChanged(object sender, System.EventArgs e) {
			if(editorTabs.SelectedTab == sourceTab) {
				sourceTextBox.Text = bodyTextBox.GetDocumentSource();
			} else if(editorTabs.SelectedTab == documentTab) {
				bodyTextBox.LoadDocument(sourceTextBox.Text);
			}
		}

		private void HostAuditReportEditor_Leave(object sender, System.EventArgs e) {
		}

		private void boldButtonItem_Activate(object sender, System.EventArgs e) {
			bodyTextBox.SetSelectionBold();
		}

		private void italicButtonItem_Activate(object sender, System.EventArgs e) {
			bodyTextBox.SetSelectionItalic();
		}

		private void underlineButtonItem_Activate(object sender, System.EventArgs e) {
			bodyTextBox.SetSelectionUnderline();
		}

		private void leftAlignButtonItem_Activate(object sender, System.EventArgs e) {
			bodyTextBox.SetSelectionAlignLeft();
		}

		private void centerAlignButtonItem_Activate(object sender, System.EventArgs e) {
			bodyTextBox.SetSelectionAlignCenter();
		}

		private void rightAlignButtonItem_Activate(object sender, System.EventArgs e) {
			bodyTextBox.SetSelectionAlignRight();
		}

		private void bulletListButtonItem_Activate(object sender, System.EventArgs e) {
			bodyTextBox.SetSelectionBulleted();
		}

		private void numberedListButtonItem_Activate(object sender, System.EventArgs e) {
			bodyTextBox.SetSelectionNumbered();
		}

		private void indentButtonItem_Activate(object sender, System.EventArgs e) {
			bodyTextBox.SetSelectionIndent();
		}

		private void unindentButtonItem_Activate(object sender, System.EventArgs e) {
			bodyTextBox.SetSelectionOutdent();
		}

		private void RefreshStyles(){
			string[] styles = bodyTextBox.GetBlockFormats();
			// A null result leaves the current list in place rather than emptying it.
			if(styles == null) return;
			styleComboBoxItem.Items.Clear();
			foreach(string s in styles) styleComboBoxItem.Items.Add(s);
		}

		private void styleComboBoxItem_SelectedValueChanged(object sender, System.EventArgs e) {
			// Empty or null text, such as no selection yet, is ignored so no blank format is
			// applied.
			string selectedStyle = styleComboBoxItem.ControlText;
			if(selectedStyle == null) return;
			if(selectedStyle == String.Empty) return;
			bodyTextBox.SetSelectionBlockFormat(selectedStyle);
		}

		private void backColorButtonItem_Activate(object sender, System.EventArgs e) {
			// One dialog serves both colour buttons, so it opens preset to the last colour chosen
			// with either.
			if(DialogResult.OK == colorDialog.ShowDialog(this)){
				bodyTextBox.SelectionBackColor = colorDialog.Color;
			}
		}

		private void foreColorButtonItem_Activate(object sender, System.EventArgs e) {
			if(DialogResult.OK == colorDialog.ShowDialog(this)){
				bodyTextBox.SelectionForeColor = colorDialog.Color;
			}
		}

		private void HostAuditReportEditor_Load(object sender, System.EventArgs e) {
			// The style list is filled on load and again before every drop-down, because the
			// available block formats come from the editor.
			RefreshStyles();
		}

		private void styleComboBoxItem_DropDown(object sender, System.EventArgs e) {
			RefreshStyles();
		}

		/// <summary>
		/// The model's data is saved first so the build sees current data. The built report is then
		/// loaded from ReportPath, and the final RefreshData(true) reloads it again, or clears the
		/// editor when no file exists. Failures are logged and sent out as status instead of being
		/// thrown.
		/// </summary>
		private void InsertReport(ReportStyle rs){
			HostAudit selectedAudit = selectedObject as HostAudit;
			// With no audit selected, nothing is saved or built and no status is reported.
			if(selectedAudit == null) return;
			OnStatus("Preparing to build " + rs.DisplayName);
			model.UpdateData(true);
			try {
				OnStatus("Buiding " + rs.DisplayName);
				model.BuildReport(rs, selectedAudit);
				ImportData(ReportPath, null);
				OnStatus("Finished building " + rs.DisplayName);
			} catch (Exception x){
				log.Error(rs, x);
				OnStatus(x);
			}

			RefreshData(true);
		}

		/// <summary>
		/// The drop-down button carries the default style in its Tag, so clicking the button itself
		/// builds the default report. Each style also gets its own menu item, tagged with that
		/// style.
		/// </summary>
		private void RefreshReportStyles(){
			if(model == null) return;
			newReportDropDownMenuItem.Items.Clear();
			log.Debug("Adding ReportStyles: " + model.Settings.ReportStyles.Count);

			if(model.Settings.ReportStyles.DefaultIndex < model.Settings.ReportStyles.Count &&
				model.Settings.ReportStyles.DefaultIndex > -1){
				newReportDropDownMenuItem.Tag = model.Settings.ReportStyles[model.Settings.ReportStyles.DefaultIndex];
				newReportDropDownMenuItem.Activate += new System.EventHandler(insertReportMenuItem_Activate);
			}
			foreach(ReportStyle rs in model.Settings.ReportStyles){
				MenuButtonItem mbi = new MenuButtonItem(rs.DisplayName);
				mbi.Tag = rs;
				mbi.Activate += new System.EventHandler(insertReportMenuItem_Activate);
				newReportDropDownMenuItem.Items.Add(mbi);
			}
		}

		private void insertReportMenuItem_Activate(object sender, System.EventArgs e) {
			// Both the drop-down button and the menu items route here; a sender without a
			// ReportStyle tag does nothing.
			ToolbarItemBase tib = sender as ToolbarItemBase;
			if(tib == null) return;
			ReportStyle rs = tib.Tag as ReportStyle;
			if(rs == null) return;
			// A second guard, so that an exception escaping InsertReport is logged and reported
			// instead of reaching the toolbar.
			try{
				InsertReport(rs);
			} catch (Exception x){
				log.Error(rs, x);
				OnStatus(x);
			}
		}

		[field: NonSerialized]
		public event EventHandler StatusChanged;

		/// <summary>
		/// The message may be a string or an exception object; it is passed on unchanged and only
		/// when there are subscribers.
		/// </summary>
		protected virtual void OnStatus(object message){
			if(StatusChanged != null){
				StatusChangedEventArgs sea = new StatusChangedEventArgs();
				sea.StatusMessage = message;
				StatusChanged(this, sea);
			}
		}

		private void newReportDropDownMenuItem_BeforePopup(object sender, TD.SandBar.MenuPopupEventArgs e) {
		
		}

		#endregion

		private void clearButtonItem_Activate(object sender, System.EventArgs e) {
			// Only the editor is cleared; the report file stays unchanged until UpdateData or
			// ExportData writes it.
			ClearBodyText();
		}

	}
}
