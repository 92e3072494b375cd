using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Resources;

using TD.Eyefinder;
using TD.SandBar;

using MibeNo.Foundation;
using MibeNo.UI;

using MibeNo.Framework;

namespace MibeNo
{
	/// <summary>
	/// Main form for the first response command console.
	/// </summary>
	public partial class CommandConsoleMain : System.Windows.Forms.Form,
		IRefreshableData, IContextSource, IRuntimeVariablesProvider, FirstResponseModel.ICredentialsUI
	{
		/// <summary>
		/// Designer-generated layout: almost every property comes from the resource file, so edit
		/// sizes, text and docking there, not here.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(CommandConsoleMain));
			this.auditViewersTabControl = new MibeNo.UI.FlatTabControl();
			this.reportTabPage = new System.Windows.Forms.TabPage();
			this.hostAuditReportEditor1 = new MibeNo.UI.HostAuditReportEditor();
			this.menuBar2 = new TD.SandBar.MenuBar();
			this.navBar = new TD.Eyefinder.NavigationBar();
			this.auditsNavigationPanel = new TD.Eyefinder.NavigationPane();
			this.panel2 = new System.Windows.Forms.Panel();
			this.hostAuditCommandTreeViewer = new MibeNo.UI.HostAuditCommandTreeViewer();
			this.toolImageList = new System.Windows.Forms.ImageList(this.components);
			this.auditsNavPanelTop = new System.Windows.Forms.Panel();
			this.auditsNavPanelTitle = new System.Windows.Forms.Label();
			this.hostsNavigationPane = new TD.Eyefinder.NavigationPane();
			this.hostsNavigatorPanel = new System.Windows.Forms.Panel();
			this.hostsTreeView1 = new MibeNo.UI.HostsTreeView();
			this.hostToolBar = new TD.SandBar.ToolBar();
			this.addHostButtonItem = new TD.SandBar.ButtonItem();
			this.addHostMenuButtonItem = new TD.SandBar.MenuButtonItem();
			this.deleteHostButtonItem = new TD.SandBar.ButtonItem();
			this.deleteHostMenuButtonItem = new TD.SandBar.MenuButtonItem();
			this.sandBarManager1 = new TD.SandBar.SandBarManager();
			this.leftSandBarDock = new TD.SandBar.ToolBarContainer();
			this.rightSandBarDock = new TD.SandBar.ToolBarContainer();
			this.bottomSandBarDock = new TD.SandBar.ToolBarContainer();
			this.topSandBarDock = new TD.SandBar.ToolBarContainer();
			this.menuBar = new TD.SandBar.MenuBar();
			this.hostsContextMenuBarItem = new TD.SandBar.ContextMenuBarItem();
			this.startAuditMenuButtonItem = new TD.SandBar.MenuButtonItem();
			this.startDefaultAuditMenuButtonItem = new TD.SandBar.MenuButtonItem();
			this.queueAuditMenuButtonItem = new TD.SandBar.MenuButtonItem();
			this.queueDefaultAuditMenuButtonItem = new TD.SandBar.MenuButtonItem();
			this.fileMenuBarItem = new TD.SandBar.MenuBarItem();
			this.saveMenuButtonItem = new TD.SandBar.MenuButtonItem();
			this.importMenuButtonItem = new TD.SandBar.MenuButtonItem();
			this.exportMenuButtonItem = new TD.SandBar.MenuButtonItem();
			this.deployMenuButtonItem = new TD.SandBar.MenuButtonItem();
			this.settingsMenuButtonItem = new TD.SandBar.MenuButtonItem();
			this.exitButtonItem = new TD.SandBar.MenuButtonItem();
			this.editMenuBarItem = new TD.SandBar.MenuBarItem();
			this.cutMenuButtonItem = new TD.SandBar.MenuButtonItem();
			this.copyMenuButtonItem = new TD.SandBar.MenuButtonItem();
			this.pasteMenuButtonItem = new TD.SandBar.MenuButtonItem();
			this.hostAuditsContextMenuBarItem = new TD.SandBar.ContextMenuBarItem();
			this.deleteAuditMenuButtonItem = new TD.SandBar.MenuButtonItem();
			this.viewMenuBarItem = new TD.SandBar.MenuBarItem();
			this.flagSummaryMenuButtonItem = new TD.SandBar.MenuButtonItem();
			this.helpMenuBarItem = new TD.SandBar.MenuBarItem();
			this.helpButtonItem = new TD.SandBar.MenuButtonItem();
			this.aboutButtonItem = new TD.SandBar.MenuButtonItem();
			this.responseExpertHelpMenuButtonItem = new TD.SandBar.MenuButtonItem();
			this.hostCollectionViewer1 = new MibeNo.UI.HostCollectionViewer();
			this.hostAuditCollectionEditor = new MibeNo.UI.HostAuditCollectionEditor();
			this.hostAuditToolBar = new TD.SandBar.ToolBar();
			this.importButtonItem = new TD.SandBar.ButtonItem();
			this.startDropDownMenuItem = new TD.SandBar.DropDownMenuItem();
			this.dataToolBar = new TD.SandBar.ToolBar();
			this.refreshButtonItem = new TD.SandBar.ButtonItem();
			this.saveButtonItem = new TD.SandBar.ButtonItem();
			this.exportButtonItem = new TD.SandBar.ButtonItem();
			this.auditDataToolbar = new TD.SandBar.ToolBar();
			this.findLabelItem = new TD.SandBar.LabelItem();
			this.clearFindButton = new TD.SandBar.ButtonItem();
			this.agentToolBar = new TD.SandBar.ToolBar();
			this.deployButtonItem = new TD.SandBar.ButtonItem();
			this.detailPanel = new System.Windows.Forms.Panel();
			this.viewersContainerPanel = new System.Windows.Forms.Panel();
			this.viewersPanel = new System.Windows.Forms.Panel();
			this.summaryDetailSplitter = new System.Windows.Forms.Splitter();
			this.hostAuditSummryPanel = new System.Windows.Forms.Panel();
			this.hostAuditsPanel = new System.Windows.Forms.Panel();
			this.hostAuditsHeaderControl = new TD.Eyefinder.HeaderControl();
			this.navigationDetailSplitter = new System.Windows.Forms.Splitter();
			this.hostRightPanel = new System.Windows.Forms.Panel();
			this.auditsRightPanel = new System.Windows.Forms.Panel();
			this.panel3 = new System.Windows.Forms.Panel();
			this.panel4 = new System.Windows.Forms.Panel();
			this.hostAuditCommandListView1 = new MibeNo.UI.HostAuditCommandListView();
			this.columnHeader1 = new System.Windows.Forms.ColumnHeader();
			this.columnHeader2 = new System.Windows.Forms.ColumnHeader();
			this.columnHeader3 = new System.Windows.Forms.ColumnHeader();
			this.columnHeader4 = new System.Windows.Forms.ColumnHeader();
			this.columnHeader5 = new System.Windows.Forms.ColumnHeader();
			this.columnHeader6 = new System.Windows.Forms.ColumnHeader();
			this.auditsToolBar = new TD.SandBar.ToolBar();
			this.startQueuedAuditsButtonItem = new TD.SandBar.ButtonItem();
			this.cancelQueuedAuditsButtonItem = new TD.SandBar.ButtonItem();
			this.auditsDetailHeader = new TD.Eyefinder.HeaderControl();
			this.toolTip = new System.Windows.Forms.ToolTip(this.components);
			this.hostsPanel = new System.Windows.Forms.Panel();
			this.allHostsRightPanel = new System.Windows.Forms.Panel();
			this.panel1 = new System.Windows.Forms.Panel();
			this.headerControl1 = new TD.Eyefinder.HeaderControl();
			this.statusToolBar = new TD.SandBar.ToolBar();
			this.activeAuditsButtonItem = new TD.SandBar.ButtonItem();
			this.statusLabelItem = new TD.SandBar.LabelItem();
			this.errorInfoButtonItem = new TD.SandBar.ButtonItem();
			this.auditsPanel = new System.Windows.Forms.Panel();
			this.saveFileDialog = new System.Windows.Forms.SaveFileDialog();
			this.openFileDialog = new System.Windows.Forms.OpenFileDialog();
			this.folderBrowserDialog = new System.Windows.Forms.FolderBrowserDialog();
			this.clearHostAuditsMenuButtonItem = new TD.SandBar.MenuButtonItem();
			this.auditViewersTabControl.SuspendLayout();
			this.reportTabPage.SuspendLayout();
			this.navBar.SuspendLayout();
			this.auditsNavigationPanel.SuspendLayout();
			this.panel2.SuspendLayout();
			this.auditsNavPanelTop.SuspendLayout();
			this.hostsNavigationPane.SuspendLayout();
			this.hostsNavigatorPanel.SuspendLayout();
			this.topSandBarDock.SuspendLayout();
			this.detailPanel.SuspendLayout();
			this.viewersContainerPanel.SuspendLayout();
			this.viewersPanel.SuspendLayout();
			this.hostAuditSummryPanel.SuspendLayout();
			this.hostAuditsPanel.SuspendLayout();
			this.hostRightPanel.SuspendLayout();
			this.auditsRightPanel.SuspendLayout();
			this.panel3.SuspendLayout();
			this.panel4.SuspendLayout();
			this.hostsPanel.SuspendLayout();
			this.allHostsRightPanel.SuspendLayout();
			this.panel1.SuspendLayout();
			this.auditsPanel.SuspendLayout();
			this.SuspendLayout();
			// 
			// auditViewersTabControl
			// 
			this.auditViewersTabControl.AccessibleDescription = resources.GetString("auditViewersTabControl.AccessibleDescription");
			this.auditViewersTabControl.AccessibleName = resources.GetString("auditViewersTabControl.AccessibleName");
			this.auditViewersTabControl.Alignment = ((System.Windows.Forms.TabAlignment)(resources.GetObject("auditViewersTabControl.Alignment")));
			this.auditViewersTabControl.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("auditViewersTabControl.Anchor")));
			this.auditViewersTabControl.Appearance = ((System.Windows.Forms.TabAppearance)(resources.GetObject("auditViewersTabControl.Appearance")));
			this.auditViewersTabControl.BackgroundColor = System.Drawing.SystemColors.InactiveCaptionText;
			this.auditViewersTabControl.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("auditViewersTabControl.BackgroundImage")));
			this.auditViewersTabControl.BorderStyle = System.Windows.Forms.BorderStyle.None;
			this.auditViewersTabControl.Controls.Add(this.reportTabPage);
			this.auditViewersTabControl.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("auditViewersTabControl.Dock")));
			this.auditViewersTabControl.Enabled = ((bool)(resources.GetObject("auditViewersTabControl.Enabled")));
			this.auditViewersTabControl.Font = ((System.Drawing.Font)(resources.GetObject("auditViewersTabControl.Font")));
			this.auditViewersTabControl.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("auditViewersTabControl.ImeMode")));
			this.auditViewersTabControl.ItemSize = ((System.Drawing.Size)(resources.GetObject("auditViewersTabControl.ItemSize")));
			this.auditViewersTabControl.Location = ((System.Drawing.Point)(resources.GetObject("auditViewersTabControl.Location")));
			this.auditViewersTabControl.Name = "auditViewersTabControl";
			this.auditViewersTabControl.NonSelectedTabsColor = System.Drawing.SystemColors.InactiveCaptionText;
			this.auditViewersTabControl.Padding = ((System.Drawing.Point)(resources.GetObject("auditViewersTabControl.Padding")));
			this.auditViewersTabControl.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("auditViewersTabControl.RightToLeft")));
			this.auditViewersTabControl.SelectedIndex = 0;
			this.auditViewersTabControl.SelectedTabColor = System.Drawing.Color.DarkOrange;
			this.auditViewersTabControl.ShowToolTips = ((bool)(resources.GetObject("auditViewersTabControl.ShowToolTips")));
			this.auditViewersTabControl.Size = ((System.Drawing.Size)(resources.GetObject("auditViewersTabControl.Size")));
			this.auditViewersTabControl.TabIndex = ((int)(resources.GetObject("auditViewersTabControl.TabIndex")));
			this.auditViewersTabControl.Text = resources.GetString("auditViewersTabControl.Text");
			this.toolTip.SetToolTip(this.auditViewersTabControl, resources.GetString("auditViewersTabControl.ToolTip"));
			this.auditViewersTabControl.Visible = ((bool)(resources.GetObject("auditViewersTabControl.Visible")));
			this.auditViewersTabControl.SelectedIndexChanged += new EventHandler(this.auditViewersTabControl_SelectedIndexChanged);
			// 
			// reportTabPage
			// 
			this.reportTabPage.AccessibleDescription = resources.GetString("reportTabPage.AccessibleDescription");
			this.reportTabPage.AccessibleName = resources.GetString("reportTabPage.AccessibleName");
			this.reportTabPage.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("reportTabPage.Anchor")));
			this.reportTabPage.AutoScroll = ((bool)(resources.GetObject("reportTabPage.AutoScroll")));
			this.reportTabPage.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("reportTabPage.AutoScrollMargin")));
			this.reportTabPage.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("reportTabPage.AutoScrollMinSize")));
			this.reportTabPage.BackColor = System.Drawing.SystemColors.InactiveCaptionText;
			this.reportTabPage.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("reportTabPage.BackgroundImage")));
			this.reportTabPage.Controls.Add(this.hostAuditReportEditor1);
			this.reportTabPage.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("reportTabPage.Dock")));
			this.reportTabPage.Enabled = ((bool)(resources.GetObject("reportTabPage.Enabled")));
			this.reportTabPage.Font = ((System.Drawing.Font)(resources.GetObject("reportTabPage.Font")));
			this.reportTabPage.ImageIndex = ((int)(resources.GetObject("reportTabPage.ImageIndex")));
			this.reportTabPage.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("reportTabPage.ImeMode")));
			this.reportTabPage.Location = ((System.Drawing.Point)(resources.GetObject("reportTabPage.Location")));
			this.reportTabPage.Name = "reportTabPage";
			this.reportTabPage.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("reportTabPage.RightToLeft")));
			this.reportTabPage.Size = ((System.Drawing.Size)(resources.GetObject("reportTabPage.Size")));
			this.reportTabPage.TabIndex = ((int)(resources.GetObject("reportTabPage.TabIndex")));
			this.reportTabPage.Text = resources.GetString("reportTabPage.Text");
			this.toolTip.SetToolTip(this.reportTabPage, resources.GetString("reportTabPage.ToolTip"));
			this.reportTabPage.ToolTipText = resources.GetString("reportTabPage.ToolTipText");
			this.reportTabPage.Visible = ((bool)(resources.GetObject("reportTabPage.Visible")));
			// 
			// hostAuditReportEditor1
			// 
			this.hostAuditReportEditor1.AccessibleDescription = resources.GetString("hostAuditReportEditor1.AccessibleDescription");
			this.hostAuditReportEditor1.AccessibleName = resources.GetString("hostAuditReportEditor1.AccessibleName");
			this.hostAuditReportEditor1.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("hostAuditReportEditor1.Anchor")));
			this.hostAuditReportEditor1.AutoScroll = ((bool)(resources.GetObject("hostAuditReportEditor1.AutoScroll")));
			this.hostAuditReportEditor1.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("hostAuditReportEditor1.AutoScrollMargin")));
			this.hostAuditReportEditor1.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("hostAuditReportEditor1.AutoScrollMinSize")));
			this.hostAuditReportEditor1.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("hostAuditReportEditor1.BackgroundImage")));
			this.hostAuditReportEditor1.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("hostAuditReportEditor1.Dock")));
			this.hostAuditReportEditor1.Enabled = ((bool)(resources.GetObject("hostAuditReportEditor1.Enabled")));
			this.hostAuditReportEditor1.Font = ((System.Drawing.Font)(resources.GetObject("hostAuditReportEditor1.Font")));
			this.hostAuditReportEditor1.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("hostAuditReportEditor1.ImeMode")));
			this.hostAuditReportEditor1.Location = ((System.Drawing.Point)(resources.GetObject("hostAuditReportEditor1.Location")));
			this.hostAuditReportEditor1.Model = null;
			this.hostAuditReportEditor1.Name = "hostAuditReportEditor1";
			this.hostAuditReportEditor1.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("hostAuditReportEditor1.RightToLeft")));
			this.hostAuditReportEditor1.SelectedObject = null;
			this.hostAuditReportEditor1.Size = ((System.Drawing.Size)(resources.GetObject("hostAuditReportEditor1.Size")));
			this.hostAuditReportEditor1.TabIndex = ((int)(resources.GetObject("hostAuditReportEditor1.TabIndex")));
			this.toolTip.SetToolTip(this.hostAuditReportEditor1, resources.GetString("hostAuditReportEditor1.ToolTip"));
			this.hostAuditReportEditor1.Visible = ((bool)(resources.GetObject("hostAuditReportEditor1.Visible")));
			// 
			// menuBar2
			// 
			this.menuBar2.AccessibleDescription = resources.GetString("menuBar2.AccessibleDescription");
			this.menuBar2.AccessibleName = resources.GetString("menuBar2.AccessibleName");
			this.menuBar2.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("menuBar2.Anchor")));
			this.menuBar2.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("menuBar2.BackgroundImage")));
			this.menuBar2.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("menuBar2.Dock")));
			this.menuBar2.Enabled = ((bool)(resources.GetObject("menuBar2.Enabled")));
			this.menuBar2.Font = ((System.Drawing.Font)(resources.GetObject("menuBar2.Font")));
			this.menuBar2.Guid = new System.Guid("7585f622-084e-45bb-9423-5b901a959d82");
			this.menuBar2.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("menuBar2.ImeMode")));
			this.menuBar2.Location = ((System.Drawing.Point)(resources.GetObject("menuBar2.Location")));
			this.menuBar2.Name = "menuBar2";
			this.menuBar2.OwnerForm = this;
			this.menuBar2.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("menuBar2.RightToLeft")));
			this.menuBar2.Size = ((System.Drawing.Size)(resources.GetObject("menuBar2.Size")));
			this.menuBar2.TabIndex = ((int)(resources.GetObject("menuBar2.TabIndex")));
			this.menuBar2.Text = resources.GetString("menuBar2.Text");
			this.toolTip.SetToolTip(this.menuBar2, resources.GetString("menuBar2.ToolTip"));
			this.menuBar2.Visible = ((bool)(resources.GetObject("menuBar2.Visible")));
			// 
			// navBar
			// 
			this.navBar.AccessibleDescription = resources.GetString("navBar.AccessibleDescription");
			this.navBar.AccessibleName = resources.GetString("navBar.AccessibleName");
			this.navBar.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("navBar.Anchor")));
			this.navBar.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("navBar.BackgroundImage")));
			this.navBar.Controls.Add(this.auditsNavigationPanel);
			this.navBar.Controls.Add(this.hostsNavigationPane);
			this.navBar.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("navBar.Dock")));
			this.navBar.DrawActionsButton = false;
			this.navBar.Enabled = ((bool)(resources.GetObject("navBar.Enabled")));
			this.navBar.Font = ((System.Drawing.Font)(resources.GetObject("navBar.Font")));
			this.navBar.HeaderFont = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Bold);
			this.navBar.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("navBar.ImeMode")));
			this.navBar.Location = ((System.Drawing.Point)(resources.GetObject("navBar.Location")));
			this.navBar.Name = "navBar";
			this.navBar.PaneFont = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
			this.navBar.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("navBar.RightToLeft")));
			this.navBar.SelectedPane = this.hostsNavigationPane;
			this.navBar.ShowPanes = 2;
			this.navBar.Size = ((System.Drawing.Size)(resources.GetObject("navBar.Size")));
			this.navBar.TabIndex = ((int)(resources.GetObject("navBar.TabIndex")));
			this.navBar.Text = resources.GetString("navBar.Text");
			this.toolTip.SetToolTip(this.navBar, resources.GetString("navBar.ToolTip"));
			this.navBar.Visible = ((bool)(resources.GetObject("navBar.Visible")));
			this.navBar.SelectedPaneChanged += new EventHandler(this.navBar_SelectedPaneChanged);
			// 
			// auditsNavigationPanel
			// 
			this.auditsNavigationPanel.AccessibleDescription = resources.GetString("auditsNavigationPanel.AccessibleDescription");
			this.auditsNavigationPanel.AccessibleName = resources.GetString("auditsNavigationPanel.AccessibleName");
			this.auditsNavigationPanel.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("auditsNavigationPanel.Anchor")));
			this.auditsNavigationPanel.AutoScroll = ((bool)(resources.GetObject("auditsNavigationPanel.AutoScroll")));
			this.auditsNavigationPanel.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("auditsNavigationPanel.AutoScrollMargin")));
			this.auditsNavigationPanel.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("auditsNavigationPanel.AutoScrollMinSize")));
			this.auditsNavigationPanel.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("auditsNavigationPanel.BackgroundImage")));
			this.auditsNavigationPanel.Controls.Add(this.panel2);
			this.auditsNavigationPanel.Controls.Add(this.auditsNavPanelTop);
			this.auditsNavigationPanel.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("auditsNavigationPanel.Dock")));
			this.auditsNavigationPanel.Enabled = ((bool)(resources.GetObject("auditsNavigationPanel.Enabled")));
			this.auditsNavigationPanel.Font = ((System.Drawing.Font)(resources.GetObject("auditsNavigationPanel.Font")));
			this.auditsNavigationPanel.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("auditsNavigationPanel.ImeMode")));
			this.auditsNavigationPanel.Location = ((System.Drawing.Point)(resources.GetObject("auditsNavigationPanel.Location")));
			this.auditsNavigationPanel.Name = "auditsNavigationPanel";
			this.auditsNavigationPanel.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("auditsNavigationPanel.RightToLeft")));
			this.auditsNavigationPanel.Size = ((System.Drawing.Size)(resources.GetObject("auditsNavigationPanel.Size")));
			this.auditsNavigationPanel.SmallImage = ((System.Drawing.Image)(resources.GetObject("auditsNavigationPanel.SmallImage")));
			this.auditsNavigationPanel.TabIndex = ((int)(resources.GetObject("auditsNavigationPanel.TabIndex")));
			this.auditsNavigationPanel.Tag = "downloads";
			this.auditsNavigationPanel.Text = resources.GetString("auditsNavigationPanel.Text");
			this.toolTip.SetToolTip(this.auditsNavigationPanel, resources.GetString("auditsNavigationPanel.ToolTip"));
			this.auditsNavigationPanel.Visible = ((bool)(resources.GetObject("auditsNavigationPanel.Visible")));
			// 
			// panel2
			// 
			this.panel2.AccessibleDescription = resources.GetString("panel2.AccessibleDescription");
			this.panel2.AccessibleName = resources.GetString("panel2.AccessibleName");
			this.panel2.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("panel2.Anchor")));
			this.panel2.AutoScroll = ((bool)(resources.GetObject("panel2.AutoScroll")));
			this.panel2.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("panel2.AutoScrollMargin")));
			this.panel2.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("panel2.AutoScrollMinSize")));
			this.panel2.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("panel2.BackgroundImage")));
			this.panel2.Controls.Add(this.hostAuditCommandTreeViewer);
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
			// hostAuditCommandTreeViewer
			// 
			this.hostAuditCommandTreeViewer.AccessibleDescription = resources.GetString("hostAuditCommandTreeViewer.AccessibleDescription");
			this.hostAuditCommandTreeViewer.AccessibleName = resources.GetString("hostAuditCommandTreeViewer.AccessibleName");
			this.hostAuditCommandTreeViewer.ActiveImageIndex = 13;
			this.hostAuditCommandTreeViewer.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("hostAuditCommandTreeViewer.Anchor")));
			this.hostAuditCommandTreeViewer.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("hostAuditCommandTreeViewer.BackgroundImage")));
			this.hostAuditCommandTreeViewer.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("hostAuditCommandTreeViewer.Dock")));
			this.hostAuditCommandTreeViewer.Enabled = ((bool)(resources.GetObject("hostAuditCommandTreeViewer.Enabled")));
			this.hostAuditCommandTreeViewer.FailedImageIndex = 10;
			this.hostAuditCommandTreeViewer.Font = ((System.Drawing.Font)(resources.GetObject("hostAuditCommandTreeViewer.Font")));
			this.hostAuditCommandTreeViewer.HostImageIndex = 10;
			this.hostAuditCommandTreeViewer.ImageIndex = ((int)(resources.GetObject("hostAuditCommandTreeViewer.ImageIndex")));
			this.hostAuditCommandTreeViewer.ImageList = this.toolImageList;
			this.hostAuditCommandTreeViewer.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("hostAuditCommandTreeViewer.ImeMode")));
			this.hostAuditCommandTreeViewer.Indent = ((int)(resources.GetObject("hostAuditCommandTreeViewer.Indent")));
			this.hostAuditCommandTreeViewer.ItemHeight = ((int)(resources.GetObject("hostAuditCommandTreeViewer.ItemHeight")));
			this.hostAuditCommandTreeViewer.Location = ((System.Drawing.Point)(resources.GetObject("hostAuditCommandTreeViewer.Location")));
			this.hostAuditCommandTreeViewer.Model = null;
			this.hostAuditCommandTreeViewer.Name = "hostAuditCommandTreeViewer";
			this.hostAuditCommandTreeViewer.NewItemImageIndex = 15;
			this.hostAuditCommandTreeViewer.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("hostAuditCommandTreeViewer.RightToLeft")));
			this.hostAuditCommandTreeViewer.SelectedImageIndex = ((int)(resources.GetObject("hostAuditCommandTreeViewer.SelectedImageIndex")));
			this.hostAuditCommandTreeViewer.Size = ((System.Drawing.Size)(resources.GetObject("hostAuditCommandTreeViewer.Size")));
			this.hostAuditCommandTreeViewer.StoppedImageIndex = 2;
			this.hostAuditCommandTreeViewer.TabIndex = ((int)(resources.GetObject("hostAuditCommandTreeViewer.TabIndex")));
			this.hostAuditCommandTreeViewer.Text = resources.GetString("hostAuditCommandTreeViewer.Text");
			this.toolTip.SetToolTip(this.hostAuditCommandTreeViewer, resources.GetString("hostAuditCommandTreeViewer.ToolTip"));
			this.hostAuditCommandTreeViewer.Visible = ((bool)(resources.GetObject("hostAuditCommandTreeViewer.Visible")));
			this.hostAuditCommandTreeViewer.AfterSelect += new TreeViewEventHandler(this.hostAuditCommandTreeViewer_AfterSelect);
			// 
			// toolImageList
			// 
			this.toolImageList.ColorDepth = System.Windows.Forms.ColorDepth.Depth24Bit;
			this.toolImageList.ImageSize = ((System.Drawing.Size)(resources.GetObject("toolImageList.ImageSize")));
			this.toolImageList.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("toolImageList.ImageStream")));
			this.toolImageList.TransparentColor = System.Drawing.Color.Magenta;
			// 
			// auditsNavPanelTop
			// 
			this.auditsNavPanelTop.AccessibleDescription = resources.GetString("auditsNavPanelTop.AccessibleDescription");
			this.auditsNavPanelTop.AccessibleName = resources.GetString("auditsNavPanelTop.AccessibleName");
			this.auditsNavPanelTop.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("auditsNavPanelTop.Anchor")));
			this.auditsNavPanelTop.AutoScroll = ((bool)(resources.GetObject("auditsNavPanelTop.AutoScroll")));
			this.auditsNavPanelTop.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("auditsNavPanelTop.AutoScrollMargin")));
			this.auditsNavPanelTop.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("auditsNavPanelTop.AutoScrollMinSize")));
			this.auditsNavPanelTop.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("auditsNavPanelTop.BackgroundImage")));
			this.auditsNavPanelTop.Controls.Add(this.auditsNavPanelTitle);
			this.auditsNavPanelTop.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("auditsNavPanelTop.Dock")));
			this.auditsNavPanelTop.DockPadding.All = 6;
			this.auditsNavPanelTop.Enabled = ((bool)(resources.GetObject("auditsNavPanelTop.Enabled")));
			this.auditsNavPanelTop.Font = ((System.Drawing.Font)(resources.GetObject("auditsNavPanelTop.Font")));
			this.auditsNavPanelTop.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("auditsNavPanelTop.ImeMode")));
			this.auditsNavPanelTop.Location = ((System.Drawing.Point)(resources.GetObject("auditsNavPanelTop.Location")));
			this.auditsNavPanelTop.Name = "auditsNavPanelTop";
			this.auditsNavPanelTop.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("auditsNavPanelTop.RightToLeft")));
			this.auditsNavPanelTop.Size = ((System.Drawing.Size)(resources.GetObject("auditsNavPanelTop.Size")));
			this.auditsNavPanelTop.TabIndex = ((int)(resources.GetObject("auditsNavPanelTop.TabIndex")));
			this.auditsNavPanelTop.Text = resources.GetString("auditsNavPanelTop.Text");
			this.toolTip.SetToolTip(this.auditsNavPanelTop, resources.GetString("auditsNavPanelTop.ToolTip"));
			this.auditsNavPanelTop.Visible = ((bool)(resources.GetObject("auditsNavPanelTop.Visible")));
			// 
			// auditsNavPanelTitle
			// 
			this.auditsNavPanelTitle.AccessibleDescription = resources.GetString("auditsNavPanelTitle.AccessibleDescription");
			this.auditsNavPanelTitle.AccessibleName = resources.GetString("auditsNavPanelTitle.AccessibleName");
			this.auditsNavPanelTitle.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("auditsNavPanelTitle.Anchor")));
			this.auditsNavPanelTitle.AutoSize = ((bool)(resources.GetObject("auditsNavPanelTitle.AutoSize")));
			this.auditsNavPanelTitle.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("auditsNavPanelTitle.Dock")));
			this.auditsNavPanelTitle.Enabled = ((bool)(resources.GetObject("auditsNavPanelTitle.Enabled")));
			this.auditsNavPanelTitle.Font = ((System.Drawing.Font)(resources.GetObject("auditsNavPanelTitle.Font")));
			this.auditsNavPanelTitle.Image = ((System.Drawing.Image)(resources.GetObject("auditsNavPanelTitle.Image")));
			this.auditsNavPanelTitle.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("auditsNavPanelTitle.ImageAlign")));
			this.auditsNavPanelTitle.ImageIndex = ((int)(resources.GetObject("auditsNavPanelTitle.ImageIndex")));
			this.auditsNavPanelTitle.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("auditsNavPanelTitle.ImeMode")));
			this.auditsNavPanelTitle.Location = ((System.Drawing.Point)(resources.GetObject("auditsNavPanelTitle.Location")));
			this.auditsNavPanelTitle.Name = "auditsNavPanelTitle";
			this.auditsNavPanelTitle.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("auditsNavPanelTitle.RightToLeft")));
			this.auditsNavPanelTitle.Size = ((System.Drawing.Size)(resources.GetObject("auditsNavPanelTitle.Size")));
			this.auditsNavPanelTitle.TabIndex = ((int)(resources.GetObject("auditsNavPanelTitle.TabIndex")));
			this.auditsNavPanelTitle.Text = resources.GetString("auditsNavPanelTitle.Text");
			this.auditsNavPanelTitle.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("auditsNavPanelTitle.TextAlign")));
			this.toolTip.SetToolTip(this.auditsNavPanelTitle, resources.GetString("auditsNavPanelTitle.ToolTip"));
			this.auditsNavPanelTitle.Visible = ((bool)(resources.GetObject("auditsNavPanelTitle.Visible")));
			// 
			// hostsNavigationPane
			// 
			this.hostsNavigationPane.AccessibleDescription = resources.GetString("hostsNavigationPane.AccessibleDescription");
			this.hostsNavigationPane.AccessibleName = resources.GetString("hostsNavigationPane.AccessibleName");
			this.hostsNavigationPane.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("hostsNavigationPane.Anchor")));
			this.hostsNavigationPane.AutoScroll = ((bool)(resources.GetObject("hostsNavigationPane.AutoScroll")));
			this.hostsNavigationPane.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("hostsNavigationPane.AutoScrollMargin")));
			this.hostsNavigationPane.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("hostsNavigationPane.AutoScrollMinSize")));
			this.hostsNavigationPane.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("hostsNavigationPane.BackgroundImage")));
			this.hostsNavigationPane.Controls.Add(this.hostsNavigatorPanel);
			this.hostsNavigationPane.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("hostsNavigationPane.Dock")));
			this.hostsNavigationPane.Enabled = ((bool)(resources.GetObject("hostsNavigationPane.Enabled")));
			this.hostsNavigationPane.Font = ((System.Drawing.Font)(resources.GetObject("hostsNavigationPane.Font")));
			this.hostsNavigationPane.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("hostsNavigationPane.ImeMode")));
			this.hostsNavigationPane.Location = ((System.Drawing.Point)(resources.GetObject("hostsNavigationPane.Location")));
			this.hostsNavigationPane.Name = "hostsNavigationPane";
			this.hostsNavigationPane.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("hostsNavigationPane.RightToLeft")));
			this.hostsNavigationPane.Size = ((System.Drawing.Size)(resources.GetObject("hostsNavigationPane.Size")));
			this.hostsNavigationPane.SmallImage = ((System.Drawing.Image)(resources.GetObject("hostsNavigationPane.SmallImage")));
			this.hostsNavigationPane.TabIndex = ((int)(resources.GetObject("hostsNavigationPane.TabIndex")));
			this.hostsNavigationPane.Tag = "hosts";
			this.hostsNavigationPane.Text = resources.GetString("hostsNavigationPane.Text");
			this.toolTip.SetToolTip(this.hostsNavigationPane, resources.GetString("hostsNavigationPane.ToolTip"));
			this.hostsNavigationPane.Visible = ((bool)(resources.GetObject("hostsNavigationPane.Visible")));
			// 
			// hostsNavigatorPanel
			// 
			this.hostsNavigatorPanel.AccessibleDescription = resources.GetString("hostsNavigatorPanel.AccessibleDescription");
			this.hostsNavigatorPanel.AccessibleName = resources.GetString("hostsNavigatorPanel.AccessibleName");
			this.hostsNavigatorPanel.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("hostsNavigatorPanel.Anchor")));
			this.hostsNavigatorPanel.AutoScroll = ((bool)(resources.GetObject("hostsNavigatorPanel.AutoScroll")));
			this.hostsNavigatorPanel.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("hostsNavigatorPanel.AutoScrollMargin")));
			this.hostsNavigatorPanel.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("hostsNavigatorPanel.AutoScrollMinSize")));
			this.hostsNavigatorPanel.BackColor = System.Drawing.SystemColors.InactiveCaptionText;
			this.hostsNavigatorPanel.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("hostsNavigatorPanel.BackgroundImage")));
			this.hostsNavigatorPanel.Controls.Add(this.hostsTreeView1);
			this.hostsNavigatorPanel.Controls.Add(this.hostToolBar);
			this.hostsNavigatorPanel.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("hostsNavigatorPanel.Dock")));
			this.hostsNavigatorPanel.Enabled = ((bool)(resources.GetObject("hostsNavigatorPanel.Enabled")));
			this.hostsNavigatorPanel.Font = ((System.Drawing.Font)(resources.GetObject("hostsNavigatorPanel.Font")));
			this.hostsNavigatorPanel.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("hostsNavigatorPanel.ImeMode")));
			this.hostsNavigatorPanel.Location = ((System.Drawing.Point)(resources.GetObject("hostsNavigatorPanel.Location")));
			this.hostsNavigatorPanel.Name = "hostsNavigatorPanel";
			this.hostsNavigatorPanel.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("hostsNavigatorPanel.RightToLeft")));
			this.hostsNavigatorPanel.Size = ((System.Drawing.Size)(resources.GetObject("hostsNavigatorPanel.Size")));
			this.hostsNavigatorPanel.TabIndex = ((int)(resources.GetObject("hostsNavigatorPanel.TabIndex")));
			this.hostsNavigatorPanel.Text = resources.GetString("hostsNavigatorPanel.Text");
			this.toolTip.SetToolTip(this.hostsNavigatorPanel, resources.GetString("hostsNavigatorPanel.ToolTip"));
			this.hostsNavigatorPanel.Visible = ((bool)(resources.GetObject("hostsNavigatorPanel.Visible")));
			// 
			// hostsTreeView1
			// 
			this.hostsTreeView1.AccessibleDescription = resources.GetString("hostsTreeView1.AccessibleDescription");
			this.hostsTreeView1.AccessibleName = resources.GetString("hostsTreeView1.AccessibleName");
			this.hostsTreeView1.AddHostMessage = "<enter host address>";
			this.hostsTreeView1.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("hostsTreeView1.Anchor")));
			this.hostsTreeView1.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("hostsTreeView1.BackgroundImage")));
			this.hostsTreeView1.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("hostsTreeView1.Dock")));
			this.hostsTreeView1.Enabled = ((bool)(resources.GetObject("hostsTreeView1.Enabled")));
			this.hostsTreeView1.Font = ((System.Drawing.Font)(resources.GetObject("hostsTreeView1.Font")));
			this.hostsTreeView1.HideSelection = false;
			this.hostsTreeView1.ImageIndex = ((int)(resources.GetObject("hostsTreeView1.ImageIndex")));
			this.hostsTreeView1.ImageList = this.toolImageList;
			this.hostsTreeView1.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("hostsTreeView1.ImeMode")));
			this.hostsTreeView1.Indent = ((int)(resources.GetObject("hostsTreeView1.Indent")));
			this.hostsTreeView1.ItemHeight = ((int)(resources.GetObject("hostsTreeView1.ItemHeight")));
			this.hostsTreeView1.Location = ((System.Drawing.Point)(resources.GetObject("hostsTreeView1.Location")));
			this.hostsTreeView1.Name = "hostsTreeView1";
			this.hostsTreeView1.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("hostsTreeView1.RightToLeft")));
			this.hostsTreeView1.RootGroupName = "Hosts";
			this.menuBar.SetSandBarMenu(this.hostsTreeView1, this.hostsContextMenuBarItem);
			this.hostsTreeView1.SelectedImageIndex = ((int)(resources.GetObject("hostsTreeView1.SelectedImageIndex")));
			this.hostsTreeView1.SelectedObject = null;
			this.hostsTreeView1.Size = ((System.Drawing.Size)(resources.GetObject("hostsTreeView1.Size")));
			this.hostsTreeView1.TabIndex = ((int)(resources.GetObject("hostsTreeView1.TabIndex")));
			this.hostsTreeView1.Text = resources.GetString("hostsTreeView1.Text");
			this.toolTip.SetToolTip(this.hostsTreeView1, resources.GetString("hostsTreeView1.ToolTip"));
			this.hostsTreeView1.Visible = ((bool)(resources.GetObject("hostsTreeView1.Visible")));
			this.hostsTreeView1.AfterHostSelected += new EventHandler(this.hostsTreeView1_AfterHostSelected);
			this.hostsTreeView1.AfterGroupSelected += new EventHandler(this.hostsTreeView1_AfterGroupSelected);
			this.hostsTreeView1.GroupSelected += new EventHandler(this.hostsTreeView1_GroupSelected);
			this.hostsTreeView1.HostSelected += new EventHandler(this.hostsTreeView1_HostSelected);
			this.hostsTreeView1.HostAdded += new EventHandler(this.hostsTreeView1_HostAdded);
			this.hostsTreeView1.DeleteHostRequested += new EventHandler(this.hostsTreeView1_DeleteHostRequested);
			// 
			// hostToolBar
			// 
			this.hostToolBar.AccessibleDescription = resources.GetString("hostToolBar.AccessibleDescription");
			this.hostToolBar.AccessibleName = resources.GetString("hostToolBar.AccessibleName");
			this.hostToolBar.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("hostToolBar.Anchor")));
			this.hostToolBar.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("hostToolBar.BackgroundImage")));
			this.hostToolBar.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("hostToolBar.Dock")));
			this.hostToolBar.DockLine = 2;
			this.hostToolBar.Enabled = ((bool)(resources.GetObject("hostToolBar.Enabled")));
			this.hostToolBar.Font = ((System.Drawing.Font)(resources.GetObject("hostToolBar.Font")));
			this.hostToolBar.Guid = new System.Guid("ac4b6392-b906-4d38-9527-4845ad2e7783");
			this.hostToolBar.ImageList = this.toolImageList;
			this.hostToolBar.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("hostToolBar.ImeMode")));
			this.hostToolBar.Items.AddRange(new TD.SandBar.ToolbarItemBase[] {
																				 this.addHostButtonItem,
																				 this.deleteHostButtonItem});
			this.hostToolBar.Location = ((System.Drawing.Point)(resources.GetObject("hostToolBar.Location")));
			this.hostToolBar.Name = "hostToolBar";
			this.hostToolBar.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("hostToolBar.RightToLeft")));
			this.hostToolBar.Size = ((System.Drawing.Size)(resources.GetObject("hostToolBar.Size")));
			this.hostToolBar.TabIndex = ((int)(resources.GetObject("hostToolBar.TabIndex")));
			this.hostToolBar.Tearable = false;
			this.hostToolBar.Text = resources.GetString("hostToolBar.Text");
			this.toolTip.SetToolTip(this.hostToolBar, resources.GetString("hostToolBar.ToolTip"));
			this.hostToolBar.Visible = ((bool)(resources.GetObject("hostToolBar.Visible")));
			// 
			// addHostButtonItem
			// 
			this.addHostButtonItem.BuddyMenu = this.addHostMenuButtonItem;
			this.addHostButtonItem.ImageIndex = 10;
			this.addHostButtonItem.Text = resources.GetString("addHostButtonItem.Text");
			this.addHostButtonItem.ToolTipText = resources.GetString("addHostButtonItem.ToolTipText");
			// 
			// addHostMenuButtonItem
			// 
			this.addHostMenuButtonItem.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("addHostMenuButtonItem.Shortcut")));
			this.addHostMenuButtonItem.Shortcut2 = ((System.Windows.Forms.Shortcut)(resources.GetObject("addHostMenuButtonItem.Shortcut2")));
			this.addHostMenuButtonItem.Text = resources.GetString("addHostMenuButtonItem.Text");
			this.addHostMenuButtonItem.ToolTipText = resources.GetString("addHostMenuButtonItem.ToolTipText");
			this.addHostMenuButtonItem.Activate += new EventHandler(this.addHostMenuButtonItem_Activate);
			// 
			// deleteHostButtonItem
			// 
			this.deleteHostButtonItem.BuddyMenu = this.deleteHostMenuButtonItem;
			this.deleteHostButtonItem.ImageIndex = 14;
			this.deleteHostButtonItem.Text = resources.GetString("deleteHostButtonItem.Text");
			this.deleteHostButtonItem.ToolTipText = resources.GetString("deleteHostButtonItem.ToolTipText");
			// 
			// deleteHostMenuButtonItem
			// 
			this.deleteHostMenuButtonItem.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("deleteHostMenuButtonItem.Shortcut")));
			this.deleteHostMenuButtonItem.Shortcut2 = ((System.Windows.Forms.Shortcut)(resources.GetObject("deleteHostMenuButtonItem.Shortcut2")));
			this.deleteHostMenuButtonItem.Text = resources.GetString("deleteHostMenuButtonItem.Text");
			this.deleteHostMenuButtonItem.ToolTipText = resources.GetString("deleteHostMenuButtonItem.ToolTipText");
			this.deleteHostMenuButtonItem.Activate += new EventHandler(this.deleteHostMenuButtonItem_Activate);
			// 
			// sandBarManager1
			// 
			this.sandBarManager1.OwnerForm = this;
			// 
			// leftSandBarDock
			// 
			this.leftSandBarDock.AccessibleDescription = resources.GetString("leftSandBarDock.AccessibleDescription");
			this.leftSandBarDock.AccessibleName = resources.GetString("leftSandBarDock.AccessibleName");
			this.leftSandBarDock.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("leftSandBarDock.Anchor")));
			this.leftSandBarDock.AutoScroll = ((bool)(resources.GetObject("leftSandBarDock.AutoScroll")));
			this.leftSandBarDock.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("leftSandBarDock.AutoScrollMargin")));
			this.leftSandBarDock.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("leftSandBarDock.AutoScrollMinSize")));
			this.leftSandBarDock.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("leftSandBarDock.BackgroundImage")));
			this.leftSandBarDock.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("leftSandBarDock.Dock")));
			this.leftSandBarDock.Enabled = ((bool)(resources.GetObject("leftSandBarDock.Enabled")));
			this.leftSandBarDock.Font = ((System.Drawing.Font)(resources.GetObject("leftSandBarDock.Font")));
			this.leftSandBarDock.Guid = new System.Guid("d114ca6c-c9f8-4750-9f54-e9865791423e");
			this.leftSandBarDock.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("leftSandBarDock.ImeMode")));
			this.leftSandBarDock.Location = ((System.Drawing.Point)(resources.GetObject("leftSandBarDock.Location")));
			this.leftSandBarDock.Manager = this.sandBarManager1;
			this.leftSandBarDock.Name = "leftSandBarDock";
			this.leftSandBarDock.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("leftSandBarDock.RightToLeft")));
			this.leftSandBarDock.Size = ((System.Drawing.Size)(resources.GetObject("leftSandBarDock.Size")));
			this.leftSandBarDock.TabIndex = ((int)(resources.GetObject("leftSandBarDock.TabIndex")));
			this.leftSandBarDock.Text = resources.GetString("leftSandBarDock.Text");
			this.toolTip.SetToolTip(this.leftSandBarDock, resources.GetString("leftSandBarDock.ToolTip"));
			this.leftSandBarDock.Visible = ((bool)(resources.GetObject("leftSandBarDock.Visible")));
			// 
			// rightSandBarDock
			// 
			this.rightSandBarDock.AccessibleDescription = resources.GetString("rightSandBarDock.AccessibleDescription");
			this.rightSandBarDock.AccessibleName = resources.GetString("rightSandBarDock.AccessibleName");
			this.rightSandBarDock.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("rightSandBarDock.Anchor")));
			this.rightSandBarDock.AutoScroll = ((bool)(resources.GetObject("rightSandBarDock.AutoScroll")));
			this.rightSandBarDock.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("rightSandBarDock.AutoScrollMargin")));
			this.rightSandBarDock.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("rightSandBarDock.AutoScrollMinSize")));
			this.rightSandBarDock.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("rightSandBarDock.BackgroundImage")));
			this.rightSandBarDock.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("rightSandBarDock.Dock")));
			this.rightSandBarDock.Enabled = ((bool)(resources.GetObject("rightSandBarDock.Enabled")));
			this.rightSandBarDock.Font = ((System.Drawing.Font)(resources.GetObject("rightSandBarDock.Font")));
			this.rightSandBarDock.Guid = new System.Guid("3192877f-c157-4f25-834d-04026d95c3fe");
			this.rightSandBarDock.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("rightSandBarDock.ImeMode")));
			this.rightSandBarDock.Location = ((System.Drawing.Point)(resources.GetObject("rightSandBarDock.Location")));
			this.rightSandBarDock.Manager = this.sandBarManager1;
			this.rightSandBarDock.Name = "rightSandBarDock";
			this.rightSandBarDock.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("rightSandBarDock.RightToLeft")));
			this.rightSandBarDock.Size = ((System.Drawing.Size)(resources.GetObject("rightSandBarDock.Size")));
			this.rightSandBarDock.TabIndex = ((int)(resources.GetObject("rightSandBarDock.TabIndex")));
			this.rightSandBarDock.Text = resources.GetString("rightSandBarDock.Text");
			this.toolTip.SetToolTip(this.rightSandBarDock, resources.GetString("rightSandBarDock.ToolTip"));
			this.rightSandBarDock.Visible = ((bool)(resources.GetObject("rightSandBarDock.Visible")));
			// 
			// bottomSandBarDock
			// 
			this.bottomSandBarDock.AccessibleDescription = resources.GetString("bottomSandBarDock.AccessibleDescription");
			this.bottomSandBarDock.AccessibleName = resources.GetString("bottomSandBarDock.AccessibleName");
			this.bottomSandBarDock.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("bottomSandBarDock.Anchor")));
			this.bottomSandBarDock.AutoScroll = ((bool)(resources.GetObject("bottomSandBarDock.AutoScroll")));
			this.bottomSandBarDock.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("bottomSandBarDock.AutoScrollMargin")));
			this.bottomSandBarDock.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("bottomSandBarDock.AutoScrollMinSize")));
			this.bottomSandBarDock.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("bottomSandBarDock.BackgroundImage")));
			this.bottomSandBarDock.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("bottomSandBarDock.Dock")));
			this.bottomSandBarDock.Enabled = ((bool)(resources.GetObject("bottomSandBarDock.Enabled")));
			this.bottomSandBarDock.Font = ((System.Drawing.Font)(resources.GetObject("bottomSandBarDock.Font")));
			this.bottomSandBarDock.Guid = new System.Guid("8f1ccfaa-67ff-404c-93fd-5fac07438a45");
			this.bottomSandBarDock.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("bottomSandBarDock.ImeMode")));
			this.bottomSandBarDock.Location = ((System.Drawing.Point)(resources.GetObject("bottomSandBarDock.Location")));
			this.bottomSandBarDock.Manager = this.sandBarManager1;
			this.bottomSandBarDock.Name = "bottomSandBarDock";
			this.bottomSandBarDock.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("bottomSandBarDock.RightToLeft")));
			this.bottomSandBarDock.Size = ((System.Drawing.Size)(resources.GetObject("bottomSandBarDock.Size")));
			this.bottomSandBarDock.TabIndex = ((int)(resources.GetObject("bottomSandBarDock.TabIndex")));
			this.bottomSandBarDock.Text = resources.GetString("bottomSandBarDock.Text");
			this.toolTip.SetToolTip(this.bottomSandBarDock, resources.GetString("bottomSandBarDock.ToolTip"));
			this.bottomSandBarDock.Visible = ((bool)(resources.GetObject("bottomSandBarDock.Visible")));
			// 
			// topSandBarDock
			// 
			this.topSandBarDock.AccessibleDescription = resources.GetString("topSandBarDock.AccessibleDescription");
			this.topSandBarDock.AccessibleName = resources.GetString("topSandBarDock.AccessibleName");
			this.topSandBarDock.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("topSandBarDock.Anchor")));
			this.topSandBarDock.AutoScroll = ((bool)(resources.GetObject("topSandBarDock.AutoScroll")));
			this.topSandBarDock.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("topSandBarDock.AutoScrollMargin")));
			this.topSandBarDock.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("topSandBarDock.AutoScrollMinSize")));
			this.topSandBarDock.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("topSandBarDock.BackgroundImage")));
			this.topSandBarDock.Controls.Add(this.menuBar);
			this.topSandBarDock.Controls.Add(this.hostAuditToolBar);
			this.topSandBarDock.Controls.Add(this.dataToolBar);
			this.topSandBarDock.Controls.Add(this.auditDataToolbar);
			this.topSandBarDock.Controls.Add(this.agentToolBar);
			this.topSandBarDock.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("topSandBarDock.Dock")));
			this.topSandBarDock.Enabled = ((bool)(resources.GetObject("topSandBarDock.Enabled")));
			this.topSandBarDock.Font = ((System.Drawing.Font)(resources.GetObject("topSandBarDock.Font")));
			this.topSandBarDock.Guid = new System.Guid("76733edd-002e-470e-82e5-32246c4a27ca");
			this.topSandBarDock.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("topSandBarDock.ImeMode")));
			this.topSandBarDock.Location = ((System.Drawing.Point)(resources.GetObject("topSandBarDock.Location")));
			this.topSandBarDock.Manager = this.sandBarManager1;
			this.topSandBarDock.Name = "topSandBarDock";
			this.topSandBarDock.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("topSandBarDock.RightToLeft")));
			this.topSandBarDock.Size = ((System.Drawing.Size)(resources.GetObject("topSandBarDock.Size")));
			this.topSandBarDock.TabIndex = ((int)(resources.GetObject("topSandBarDock.TabIndex")));
			this.topSandBarDock.Text = resources.GetString("topSandBarDock.Text");
			this.toolTip.SetToolTip(this.topSandBarDock, resources.GetString("topSandBarDock.ToolTip"));
			this.topSandBarDock.Visible = ((bool)(resources.GetObject("topSandBarDock.Visible")));
			// 
			// menuBar
			// 
			this.menuBar.AccessibleDescription = resources.GetString("menuBar.AccessibleDescription");
			this.menuBar.AccessibleName = resources.GetString("menuBar.AccessibleName");
			this.menuBar.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("menuBar.Anchor")));
			this.menuBar.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("menuBar.BackgroundImage")));
			this.menuBar.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("menuBar.Dock")));
			this.menuBar.Enabled = ((bool)(resources.GetObject("menuBar.Enabled")));
			this.menuBar.Font = ((System.Drawing.Font)(resources.GetObject("menuBar.Font")));
			this.menuBar.Guid = new System.Guid("2610376a-46b7-4af1-8d7b-e848665ff103");
			this.menuBar.ImageList = this.toolImageList;
			this.menuBar.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("menuBar.ImeMode")));
			this.menuBar.Items.AddRange(new TD.SandBar.ToolbarItemBase[] {
																			 this.fileMenuBarItem,
																			 this.editMenuBarItem,
																			 this.hostsContextMenuBarItem,
																			 this.hostAuditsContextMenuBarItem,
																			 this.viewMenuBarItem,
																			 this.helpMenuBarItem});
			this.menuBar.Location = ((System.Drawing.Point)(resources.GetObject("menuBar.Location")));
			this.menuBar.Name = "menuBar";
			this.menuBar.OwnerForm = this;
			this.menuBar.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("menuBar.RightToLeft")));
			this.menuBar.Size = ((System.Drawing.Size)(resources.GetObject("menuBar.Size")));
			this.menuBar.TabIndex = ((int)(resources.GetObject("menuBar.TabIndex")));
			this.menuBar.Text = resources.GetString("menuBar.Text");
			this.toolTip.SetToolTip(this.menuBar, resources.GetString("menuBar.ToolTip"));
			this.menuBar.Visible = ((bool)(resources.GetObject("menuBar.Visible")));
			// 
			// hostsContextMenuBarItem
			// 
			this.hostsContextMenuBarItem.Items.AddRange(new TD.SandBar.ToolbarItemBase[] {
																							 this.addHostMenuButtonItem,
																							 this.deleteHostMenuButtonItem,
																							 this.startAuditMenuButtonItem,
																							 this.queueAuditMenuButtonItem});
			this.hostsContextMenuBarItem.Text = resources.GetString("hostsContextMenuBarItem.Text");
			this.hostsContextMenuBarItem.ToolTipText = resources.GetString("hostsContextMenuBarItem.ToolTipText");
			this.hostsContextMenuBarItem.Visible = true;
			// 
			// startAuditMenuButtonItem
			// 
			this.startAuditMenuButtonItem.BeginGroup = true;
			this.startAuditMenuButtonItem.Items.AddRange(new TD.SandBar.ToolbarItemBase[] {
																							  this.startDefaultAuditMenuButtonItem});
			this.startAuditMenuButtonItem.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("startAuditMenuButtonItem.Shortcut")));
			this.startAuditMenuButtonItem.Shortcut2 = ((System.Windows.Forms.Shortcut)(resources.GetObject("startAuditMenuButtonItem.Shortcut2")));
			this.startAuditMenuButtonItem.Tag = "start";
			this.startAuditMenuButtonItem.Text = resources.GetString("startAuditMenuButtonItem.Text");
			this.startAuditMenuButtonItem.ToolTipText = resources.GetString("startAuditMenuButtonItem.ToolTipText");
			// 
			// startDefaultAuditMenuButtonItem
			// 
			this.startDefaultAuditMenuButtonItem.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("startDefaultAuditMenuButtonItem.Shortcut")));
			this.startDefaultAuditMenuButtonItem.Shortcut2 = ((System.Windows.Forms.Shortcut)(resources.GetObject("startDefaultAuditMenuButtonItem.Shortcut2")));
			this.startDefaultAuditMenuButtonItem.Text = resources.GetString("startDefaultAuditMenuButtonItem.Text");
			this.startDefaultAuditMenuButtonItem.ToolTipText = resources.GetString("startDefaultAuditMenuButtonItem.ToolTipText");
			this.startDefaultAuditMenuButtonItem.Activate += new EventHandler(this.startDefaultAuditMenuButtonItem_Activate);
			// 
			// queueAuditMenuButtonItem
			// 
			this.queueAuditMenuButtonItem.Items.AddRange(new TD.SandBar.ToolbarItemBase[] {
																							  this.queueDefaultAuditMenuButtonItem});
			this.queueAuditMenuButtonItem.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("queueAuditMenuButtonItem.Shortcut")));
			this.queueAuditMenuButtonItem.Shortcut2 = ((System.Windows.Forms.Shortcut)(resources.GetObject("queueAuditMenuButtonItem.Shortcut2")));
			this.queueAuditMenuButtonItem.Tag = "queue";
			this.queueAuditMenuButtonItem.Text = resources.GetString("queueAuditMenuButtonItem.Text");
			this.queueAuditMenuButtonItem.ToolTipText = resources.GetString("queueAuditMenuButtonItem.ToolTipText");
			// 
			// queueDefaultAuditMenuButtonItem
			// 
			this.queueDefaultAuditMenuButtonItem.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("queueDefaultAuditMenuButtonItem.Shortcut")));
			this.queueDefaultAuditMenuButtonItem.Shortcut2 = ((System.Windows.Forms.Shortcut)(resources.GetObject("queueDefaultAuditMenuButtonItem.Shortcut2")));
			this.queueDefaultAuditMenuButtonItem.Text = resources.GetString("queueDefaultAuditMenuButtonItem.Text");
			this.queueDefaultAuditMenuButtonItem.ToolTipText = resources.GetString("queueDefaultAuditMenuButtonItem.ToolTipText");
			this.queueDefaultAuditMenuButtonItem.Activate += new EventHandler(this.queueDefaultAuditMenuButtonItem_Activate);
			// 
			// fileMenuBarItem
			// 
			this.fileMenuBarItem.Items.AddRange(new TD.SandBar.ToolbarItemBase[] {
																					 this.saveMenuButtonItem,
																					 this.importMenuButtonItem,
																					 this.exportMenuButtonItem,
																					 this.deployMenuButtonItem,
																					 this.settingsMenuButtonItem,
																					 this.exitButtonItem});
			this.fileMenuBarItem.Text = resources.GetString("fileMenuBarItem.Text");
			this.fileMenuBarItem.ToolTipText = resources.GetString("fileMenuBarItem.ToolTipText");
			// 
			// saveMenuButtonItem
			// 
			this.saveMenuButtonItem.ImageIndex = 1;
			this.saveMenuButtonItem.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("saveMenuButtonItem.Shortcut")));
			this.saveMenuButtonItem.Shortcut2 = ((System.Windows.Forms.Shortcut)(resources.GetObject("saveMenuButtonItem.Shortcut2")));
			this.saveMenuButtonItem.Text = resources.GetString("saveMenuButtonItem.Text");
			this.saveMenuButtonItem.ToolTipText = resources.GetString("saveMenuButtonItem.ToolTipText");
			this.saveMenuButtonItem.Activate += new EventHandler(this.saveMenuButtonItem_Activate);
			// 
			// importMenuButtonItem
			// 
			this.importMenuButtonItem.BeginGroup = true;
			this.importMenuButtonItem.ImageIndex = 3;
			this.importMenuButtonItem.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("importMenuButtonItem.Shortcut")));
			this.importMenuButtonItem.Shortcut2 = ((System.Windows.Forms.Shortcut)(resources.GetObject("importMenuButtonItem.Shortcut2")));
			this.importMenuButtonItem.Text = resources.GetString("importMenuButtonItem.Text");
			this.importMenuButtonItem.ToolTipText = resources.GetString("importMenuButtonItem.ToolTipText");
			this.importMenuButtonItem.Activate += new EventHandler(this.openMenuButtonItem_Activate);
			// 
			// exportMenuButtonItem
			// 
			this.exportMenuButtonItem.ImageIndex = 2;
			this.exportMenuButtonItem.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("exportMenuButtonItem.Shortcut")));
			this.exportMenuButtonItem.Shortcut2 = ((System.Windows.Forms.Shortcut)(resources.GetObject("exportMenuButtonItem.Shortcut2")));
			this.exportMenuButtonItem.Text = resources.GetString("exportMenuButtonItem.Text");
			this.exportMenuButtonItem.ToolTipText = resources.GetString("exportMenuButtonItem.ToolTipText");
			this.exportMenuButtonItem.Activate += new EventHandler(this.exportMenuButtonItem_Activate);
			// 
			// deployMenuButtonItem
			// 
			this.deployMenuButtonItem.BeginGroup = true;
			this.deployMenuButtonItem.ImageIndex = 7;
			this.deployMenuButtonItem.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("deployMenuButtonItem.Shortcut")));
			this.deployMenuButtonItem.Shortcut2 = ((System.Windows.Forms.Shortcut)(resources.GetObject("deployMenuButtonItem.Shortcut2")));
			this.deployMenuButtonItem.Text = resources.GetString("deployMenuButtonItem.Text");
			this.deployMenuButtonItem.ToolTipText = resources.GetString("deployMenuButtonItem.ToolTipText");
			this.deployMenuButtonItem.Activate += new EventHandler(this.deployButtonItem_Activate);
			// 
			// settingsMenuButtonItem
			// 
			this.settingsMenuButtonItem.BeginGroup = true;
			this.settingsMenuButtonItem.ImageIndex = 8;
			this.settingsMenuButtonItem.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("settingsMenuButtonItem.Shortcut")));
			this.settingsMenuButtonItem.Shortcut2 = ((System.Windows.Forms.Shortcut)(resources.GetObject("settingsMenuButtonItem.Shortcut2")));
			this.settingsMenuButtonItem.Text = resources.GetString("settingsMenuButtonItem.Text");
			this.settingsMenuButtonItem.ToolTipText = resources.GetString("settingsMenuButtonItem.ToolTipText");
			this.settingsMenuButtonItem.Activate += new EventHandler(this.settingsMenuButtonItem_Activate);
			// 
			// exitButtonItem
			// 
			this.exitButtonItem.BeginGroup = true;
			this.exitButtonItem.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("exitButtonItem.Shortcut")));
			this.exitButtonItem.Shortcut2 = ((System.Windows.Forms.Shortcut)(resources.GetObject("exitButtonItem.Shortcut2")));
			this.exitButtonItem.Text = resources.GetString("exitButtonItem.Text");
			this.exitButtonItem.ToolTipText = resources.GetString("exitButtonItem.ToolTipText");
			this.exitButtonItem.Activate += new EventHandler(this.exitButtonItem_Activate);
			// 
			// editMenuBarItem
			// 
			this.editMenuBarItem.Items.AddRange(new TD.SandBar.ToolbarItemBase[] {
																					 this.cutMenuButtonItem,
																					 this.copyMenuButtonItem,
																					 this.pasteMenuButtonItem});
			this.editMenuBarItem.Text = resources.GetString("editMenuBarItem.Text");
			this.editMenuBarItem.ToolTipText = resources.GetString("editMenuBarItem.ToolTipText");
			this.editMenuBarItem.Visible = false;
			// 
			// cutMenuButtonItem
			// 
			this.cutMenuButtonItem.ImageIndex = 4;
			this.cutMenuButtonItem.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("cutMenuButtonItem.Shortcut")));
			this.cutMenuButtonItem.Shortcut2 = ((System.Windows.Forms.Shortcut)(resources.GetObject("cutMenuButtonItem.Shortcut2")));
			this.cutMenuButtonItem.Text = resources.GetString("cutMenuButtonItem.Text");
			this.cutMenuButtonItem.ToolTipText = resources.GetString("cutMenuButtonItem.ToolTipText");
			this.cutMenuButtonItem.Activate += new EventHandler(this.cutMenuButtonItem_Activate);
			// 
			// copyMenuButtonItem
			// 
			this.copyMenuButtonItem.ImageIndex = 5;
			this.copyMenuButtonItem.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("copyMenuButtonItem.Shortcut")));
			this.copyMenuButtonItem.Shortcut2 = ((System.Windows.Forms.Shortcut)(resources.GetObject("copyMenuButtonItem.Shortcut2")));
			this.copyMenuButtonItem.Text = resources.GetString("copyMenuButtonItem.Text");
			this.copyMenuButtonItem.ToolTipText = resources.GetString("copyMenuButtonItem.ToolTipText");
			this.copyMenuButtonItem.Activate += new EventHandler(this.copyMenuButtonItem_Activate);
			// 
			// pasteMenuButtonItem
			// 
			this.pasteMenuButtonItem.ImageIndex = 6;
			this.pasteMenuButtonItem.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("pasteMenuButtonItem.Shortcut")));
			this.pasteMenuButtonItem.Shortcut2 = ((System.Windows.Forms.Shortcut)(resources.GetObject("pasteMenuButtonItem.Shortcut2")));
			this.pasteMenuButtonItem.Text = resources.GetString("pasteMenuButtonItem.Text");
			this.pasteMenuButtonItem.ToolTipText = resources.GetString("pasteMenuButtonItem.ToolTipText");
			this.pasteMenuButtonItem.Activate += new EventHandler(this.pasteMenuButtonItem_Activate);
			// 
			// hostAuditsContextMenuBarItem
			// 
			this.hostAuditsContextMenuBarItem.Items.AddRange(new TD.SandBar.ToolbarItemBase[] {
																								  this.deleteAuditMenuButtonItem,
																								  this.clearHostAuditsMenuButtonItem});
			this.hostAuditsContextMenuBarItem.Text = resources.GetString("hostAuditsContextMenuBarItem.Text");
			this.hostAuditsContextMenuBarItem.ToolTipText = resources.GetString("hostAuditsContextMenuBarItem.ToolTipText");
			// 
			// deleteAuditMenuButtonItem
			// 
			this.deleteAuditMenuButtonItem.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("deleteAuditMenuButtonItem.Shortcut")));
			this.deleteAuditMenuButtonItem.Shortcut2 = ((System.Windows.Forms.Shortcut)(resources.GetObject("deleteAuditMenuButtonItem.Shortcut2")));
			this.deleteAuditMenuButtonItem.Text = resources.GetString("deleteAuditMenuButtonItem.Text");
			this.deleteAuditMenuButtonItem.ToolTipText = resources.GetString("deleteAuditMenuButtonItem.ToolTipText");
			this.deleteAuditMenuButtonItem.Activate += new EventHandler(this.deleteAuditMenuButtonItem_Activate);
			// 
			// viewMenuBarItem
			// 
			this.viewMenuBarItem.Items.AddRange(new TD.SandBar.ToolbarItemBase[] {
																					 this.flagSummaryMenuButtonItem});
			this.viewMenuBarItem.Text = resources.GetString("viewMenuBarItem.Text");
			this.viewMenuBarItem.ToolTipText = resources.GetString("viewMenuBarItem.ToolTipText");
			this.viewMenuBarItem.Visible = false;
			// 
			// flagSummaryMenuButtonItem
			// 
			this.flagSummaryMenuButtonItem.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("flagSummaryMenuButtonItem.Shortcut")));
			this.flagSummaryMenuButtonItem.Shortcut2 = ((System.Windows.Forms.Shortcut)(resources.GetObject("flagSummaryMenuButtonItem.Shortcut2")));
			this.flagSummaryMenuButtonItem.Text = resources.GetString("flagSummaryMenuButtonItem.Text");
			this.flagSummaryMenuButtonItem.ToolTipText = resources.GetString("flagSummaryMenuButtonItem.ToolTipText");
			this.flagSummaryMenuButtonItem.Activate += new EventHandler(this.flagSummaryMenuButtonItem_Activate);
			// 
			// helpMenuBarItem
			// 
			this.helpMenuBarItem.Items.AddRange(new TD.SandBar.ToolbarItemBase[] {
																					 this.helpButtonItem,
																					 this.aboutButtonItem,
																					 this.responseExpertHelpMenuButtonItem});
			this.helpMenuBarItem.Text = resources.GetString("helpMenuBarItem.Text");
			this.helpMenuBarItem.ToolTipText = resources.GetString("helpMenuBarItem.ToolTipText");
			// 
			// helpButtonItem
			// 
			this.helpButtonItem.ImageIndex = 9;
			this.helpButtonItem.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("helpButtonItem.Shortcut")));
			this.helpButtonItem.Shortcut2 = ((System.Windows.Forms.Shortcut)(resources.GetObject("helpButtonItem.Shortcut2")));
			this.helpButtonItem.Text = resources.GetString("helpButtonItem.Text");
			this.helpButtonItem.ToolTipText = resources.GetString("helpButtonItem.ToolTipText");
			this.helpButtonItem.Activate += new EventHandler(this.helpButtonItem_Activate);
			// 
			// aboutButtonItem
			// 
			this.aboutButtonItem.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("aboutButtonItem.Shortcut")));
			this.aboutButtonItem.Shortcut2 = ((System.Windows.Forms.Shortcut)(resources.GetObject("aboutButtonItem.Shortcut2")));
			this.aboutButtonItem.Text = resources.GetString("aboutButtonItem.Text");
			this.aboutButtonItem.ToolTipText = resources.GetString("aboutButtonItem.ToolTipText");
			this.aboutButtonItem.Activate += new EventHandler(this.aboutButtonItem_Activate);
			// 
			// responseExpertHelpMenuButtonItem
			// 
			this.responseExpertHelpMenuButtonItem.BeginGroup = true;
			this.responseExpertHelpMenuButtonItem.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("responseExpertHelpMenuButtonItem.Shortcut")));
			this.responseExpertHelpMenuButtonItem.Shortcut2 = ((System.Windows.Forms.Shortcut)(resources.GetObject("responseExpertHelpMenuButtonItem.Shortcut2")));
			this.responseExpertHelpMenuButtonItem.Text = resources.GetString("responseExpertHelpMenuButtonItem.Text");
			this.responseExpertHelpMenuButtonItem.ToolTipText = resources.GetString("responseExpertHelpMenuButtonItem.ToolTipText");
			this.responseExpertHelpMenuButtonItem.Visible = false;
			this.responseExpertHelpMenuButtonItem.Activate += new EventHandler(this.responseExpertHelpMenuButtonItem_Activate);
			// 
			// hostCollectionViewer1
			// 
			this.hostCollectionViewer1.AccessibleDescription = resources.GetString("hostCollectionViewer1.AccessibleDescription");
			this.hostCollectionViewer1.AccessibleName = resources.GetString("hostCollectionViewer1.AccessibleName");
			this.hostCollectionViewer1.Alignment = ((System.Windows.Forms.ListViewAlignment)(resources.GetObject("hostCollectionViewer1.Alignment")));
			this.hostCollectionViewer1.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("hostCollectionViewer1.Anchor")));
			this.hostCollectionViewer1.AllowColumnReorder = true;
			this.hostCollectionViewer1.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("hostCollectionViewer1.BackgroundImage")));
			this.hostCollectionViewer1.DefaultImageIndex = 10;
			this.hostCollectionViewer1.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("hostCollectionViewer1.Dock")));
			this.hostCollectionViewer1.Enabled = ((bool)(resources.GetObject("hostCollectionViewer1.Enabled")));
			this.hostCollectionViewer1.Font = ((System.Drawing.Font)(resources.GetObject("hostCollectionViewer1.Font")));
			this.hostCollectionViewer1.HideSelection = false;
			this.hostCollectionViewer1.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("hostCollectionViewer1.ImeMode")));
			this.hostCollectionViewer1.LabelWrap = ((bool)(resources.GetObject("hostCollectionViewer1.LabelWrap")));
			this.hostCollectionViewer1.LargeImageList = this.toolImageList;
			this.hostCollectionViewer1.Location = ((System.Drawing.Point)(resources.GetObject("hostCollectionViewer1.Location")));
			this.hostCollectionViewer1.Name = "hostCollectionViewer1";
			this.hostCollectionViewer1.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("hostCollectionViewer1.RightToLeft")));
			this.menuBar.SetSandBarMenu(this.hostCollectionViewer1, this.hostsContextMenuBarItem);
			this.hostCollectionViewer1.SelectedObject = null;
			this.hostCollectionViewer1.Size = ((System.Drawing.Size)(resources.GetObject("hostCollectionViewer1.Size")));
			this.hostCollectionViewer1.SmallImageList = this.toolImageList;
			this.hostCollectionViewer1.TabIndex = ((int)(resources.GetObject("hostCollectionViewer1.TabIndex")));
			this.hostCollectionViewer1.Text = resources.GetString("hostCollectionViewer1.Text");
			this.toolTip.SetToolTip(this.hostCollectionViewer1, resources.GetString("hostCollectionViewer1.ToolTip"));
			this.hostCollectionViewer1.View = System.Windows.Forms.View.List;
			this.hostCollectionViewer1.Visible = ((bool)(resources.GetObject("hostCollectionViewer1.Visible")));
			this.hostCollectionViewer1.SelectedIndexChanged += new EventHandler(this.hostCollectionViewer1_SelectedIndexChanged);
			// 
			// hostAuditCollectionEditor
			// 
			this.hostAuditCollectionEditor.AccessibleDescription = resources.GetString("hostAuditCollectionEditor.AccessibleDescription");
			this.hostAuditCollectionEditor.AccessibleName = resources.GetString("hostAuditCollectionEditor.AccessibleName");
			this.hostAuditCollectionEditor.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("hostAuditCollectionEditor.Anchor")));
			this.hostAuditCollectionEditor.AutoScroll = ((bool)(resources.GetObject("hostAuditCollectionEditor.AutoScroll")));
			this.hostAuditCollectionEditor.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("hostAuditCollectionEditor.AutoScrollMargin")));
			this.hostAuditCollectionEditor.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("hostAuditCollectionEditor.AutoScrollMinSize")));
			this.hostAuditCollectionEditor.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("hostAuditCollectionEditor.BackgroundImage")));
			this.hostAuditCollectionEditor.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("hostAuditCollectionEditor.Dock")));
			this.hostAuditCollectionEditor.Enabled = ((bool)(resources.GetObject("hostAuditCollectionEditor.Enabled")));
			this.hostAuditCollectionEditor.Font = ((System.Drawing.Font)(resources.GetObject("hostAuditCollectionEditor.Font")));
			this.hostAuditCollectionEditor.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("hostAuditCollectionEditor.ImeMode")));
			this.hostAuditCollectionEditor.Location = ((System.Drawing.Point)(resources.GetObject("hostAuditCollectionEditor.Location")));
			this.hostAuditCollectionEditor.MaxOffsetSeconds = 5;
			this.hostAuditCollectionEditor.Name = "hostAuditCollectionEditor";
			this.hostAuditCollectionEditor.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("hostAuditCollectionEditor.RightToLeft")));
			this.menuBar.SetSandBarMenu(this.hostAuditCollectionEditor, this.hostAuditsContextMenuBarItem);
			this.hostAuditCollectionEditor.SelectedHostAudit = null;
			this.hostAuditCollectionEditor.SelectedObject = null;
			this.hostAuditCollectionEditor.Size = ((System.Drawing.Size)(resources.GetObject("hostAuditCollectionEditor.Size")));
			this.hostAuditCollectionEditor.TabIndex = ((int)(resources.GetObject("hostAuditCollectionEditor.TabIndex")));
			this.toolTip.SetToolTip(this.hostAuditCollectionEditor, resources.GetString("hostAuditCollectionEditor.ToolTip"));
			this.hostAuditCollectionEditor.Visible = ((bool)(resources.GetObject("hostAuditCollectionEditor.Visible")));
			this.hostAuditCollectionEditor.SelectedHostAuditChanged += new System.ComponentModel.PropertyChangedEventHandler(this.hostAuditCollectionEditor_SelectedHostAuditChanged);
			// 
			// hostAuditToolBar
			// 
			this.hostAuditToolBar.AccessibleDescription = resources.GetString("hostAuditToolBar.AccessibleDescription");
			this.hostAuditToolBar.AccessibleName = resources.GetString("hostAuditToolBar.AccessibleName");
			this.hostAuditToolBar.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("hostAuditToolBar.Anchor")));
			this.hostAuditToolBar.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("hostAuditToolBar.BackgroundImage")));
			this.hostAuditToolBar.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("hostAuditToolBar.Dock")));
			this.hostAuditToolBar.DockLine = 1;
			this.hostAuditToolBar.DockOffset = 2;
			this.hostAuditToolBar.Enabled = ((bool)(resources.GetObject("hostAuditToolBar.Enabled")));
			this.hostAuditToolBar.Font = ((System.Drawing.Font)(resources.GetObject("hostAuditToolBar.Font")));
			this.hostAuditToolBar.Guid = new System.Guid("2005a074-3c90-471e-878e-1ef343d6565a");
			this.hostAuditToolBar.ImageList = this.toolImageList;
			this.hostAuditToolBar.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("hostAuditToolBar.ImeMode")));
			this.hostAuditToolBar.Items.AddRange(new TD.SandBar.ToolbarItemBase[] {
																				 this.importButtonItem,
																				 this.startDropDownMenuItem});
			this.hostAuditToolBar.Location = ((System.Drawing.Point)(resources.GetObject("hostAuditToolBar.Location")));
			this.hostAuditToolBar.Name = "hostAuditToolBar";
			this.hostAuditToolBar.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("hostAuditToolBar.RightToLeft")));
			this.hostAuditToolBar.Size = ((System.Drawing.Size)(resources.GetObject("hostAuditToolBar.Size")));
			this.hostAuditToolBar.TabIndex = ((int)(resources.GetObject("hostAuditToolBar.TabIndex")));
			this.hostAuditToolBar.Text = resources.GetString("hostAuditToolBar.Text");
			this.toolTip.SetToolTip(this.hostAuditToolBar, resources.GetString("hostAuditToolBar.ToolTip"));
			this.hostAuditToolBar.Visible = ((bool)(resources.GetObject("hostAuditToolBar.Visible")));
			// 
			// importButtonItem
			// 
			this.importButtonItem.BuddyMenu = this.importMenuButtonItem;
			this.importButtonItem.ImageIndex = 3;
			this.importButtonItem.Text = resources.GetString("importButtonItem.Text");
			this.importButtonItem.ToolTipText = resources.GetString("importButtonItem.ToolTipText");
			// 
			// startDropDownMenuItem
			// 
			this.startDropDownMenuItem.ImageIndex = 15;
			this.startDropDownMenuItem.MenuImageList = this.toolImageList;
			this.startDropDownMenuItem.Tag = "start";
			this.startDropDownMenuItem.Text = resources.GetString("startDropDownMenuItem.Text");
			this.startDropDownMenuItem.ToolTipText = resources.GetString("startDropDownMenuItem.ToolTipText");
			this.startDropDownMenuItem.Activate += new EventHandler(this.startDropDownMenuItem_Activate);
			// 
			// dataToolBar
			// 
			this.dataToolBar.AccessibleDescription = resources.GetString("dataToolBar.AccessibleDescription");
			this.dataToolBar.AccessibleName = resources.GetString("dataToolBar.AccessibleName");
			this.dataToolBar.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("dataToolBar.Anchor")));
			this.dataToolBar.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("dataToolBar.BackgroundImage")));
			this.dataToolBar.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("dataToolBar.Dock")));
			this.dataToolBar.DockLine = 1;
			this.dataToolBar.DockOffset = 3;
			this.dataToolBar.Enabled = ((bool)(resources.GetObject("dataToolBar.Enabled")));
			this.dataToolBar.Font = ((System.Drawing.Font)(resources.GetObject("dataToolBar.Font")));
			this.dataToolBar.Guid = new System.Guid("3320568a-0c0a-44f0-a280-ecf6295bc60d");
			this.dataToolBar.ImageList = this.toolImageList;
			this.dataToolBar.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("dataToolBar.ImeMode")));
			this.dataToolBar.Items.AddRange(new TD.SandBar.ToolbarItemBase[] {
																					 this.refreshButtonItem,
																					 this.saveButtonItem,
																					 this.exportButtonItem});
			this.dataToolBar.Location = ((System.Drawing.Point)(resources.GetObject("dataToolBar.Location")));
			this.dataToolBar.Name = "dataToolBar";
			this.dataToolBar.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("dataToolBar.RightToLeft")));
			this.dataToolBar.Size = ((System.Drawing.Size)(resources.GetObject("dataToolBar.Size")));
			this.dataToolBar.TabIndex = ((int)(resources.GetObject("dataToolBar.TabIndex")));
			this.dataToolBar.Text = resources.GetString("dataToolBar.Text");
			this.toolTip.SetToolTip(this.dataToolBar, resources.GetString("dataToolBar.ToolTip"));
			this.dataToolBar.Visible = ((bool)(resources.GetObject("dataToolBar.Visible")));
			// 
			// refreshButtonItem
			// 
			this.refreshButtonItem.ImageIndex = 0;
			this.refreshButtonItem.Text = resources.GetString("refreshButtonItem.Text");
			this.refreshButtonItem.ToolTipText = resources.GetString("refreshButtonItem.ToolTipText");
			this.refreshButtonItem.Activate += new EventHandler(this.refreshButtonItem_Activate);
			// 
			// saveButtonItem
			// 
			this.saveButtonItem.BuddyMenu = this.saveMenuButtonItem;
			this.saveButtonItem.ImageIndex = 1;
			this.saveButtonItem.Text = resources.GetString("saveButtonItem.Text");
			this.saveButtonItem.ToolTipText = resources.GetString("saveButtonItem.ToolTipText");
			// 
			// exportButtonItem
			// 
			this.exportButtonItem.BuddyMenu = this.exportMenuButtonItem;
			this.exportButtonItem.ImageIndex = 2;
			this.exportButtonItem.Text = resources.GetString("exportButtonItem.Text");
			this.exportButtonItem.ToolTipText = resources.GetString("exportButtonItem.ToolTipText");
			// 
			// auditDataToolbar
			// 
			this.auditDataToolbar.AccessibleDescription = resources.GetString("auditDataToolbar.AccessibleDescription");
			this.auditDataToolbar.AccessibleName = resources.GetString("auditDataToolbar.AccessibleName");
			this.auditDataToolbar.AllowVerticalDock = false;
			this.auditDataToolbar.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("auditDataToolbar.Anchor")));
			this.auditDataToolbar.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("auditDataToolbar.BackgroundImage")));
			this.auditDataToolbar.Closable = false;
			this.auditDataToolbar.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("auditDataToolbar.Dock")));
			this.auditDataToolbar.DockLine = 1;
			this.auditDataToolbar.DockOffset = 2048;
			this.auditDataToolbar.DrawActionsButton = false;
			this.auditDataToolbar.Enabled = ((bool)(resources.GetObject("auditDataToolbar.Enabled")));
			this.auditDataToolbar.Font = ((System.Drawing.Font)(resources.GetObject("auditDataToolbar.Font")));
			this.auditDataToolbar.Guid = new System.Guid("5d5d7eca-accd-406e-96ce-283aa02b2571");
			this.auditDataToolbar.ImageList = this.toolImageList;
			this.auditDataToolbar.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("auditDataToolbar.ImeMode")));
			this.auditDataToolbar.Items.AddRange(new TD.SandBar.ToolbarItemBase[] {
																					  this.findLabelItem,
																					  this.clearFindButton});
			this.auditDataToolbar.Location = ((System.Drawing.Point)(resources.GetObject("auditDataToolbar.Location")));
			this.auditDataToolbar.Name = "auditDataToolbar";
			this.auditDataToolbar.Overflow = TD.SandBar.ToolBarOverflow.None;
			this.auditDataToolbar.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("auditDataToolbar.RightToLeft")));
			this.auditDataToolbar.Size = ((System.Drawing.Size)(resources.GetObject("auditDataToolbar.Size")));
			this.auditDataToolbar.TabIndex = ((int)(resources.GetObject("auditDataToolbar.TabIndex")));
			this.auditDataToolbar.Text = resources.GetString("auditDataToolbar.Text");
			this.toolTip.SetToolTip(this.auditDataToolbar, resources.GetString("auditDataToolbar.ToolTip"));
			this.auditDataToolbar.Visible = ((bool)(resources.GetObject("auditDataToolbar.Visible")));
			// 
			// findLabelItem
			// 
			this.findLabelItem.Text = resources.GetString("findLabelItem.Text");
			this.findLabelItem.ToolTipText = resources.GetString("findLabelItem.ToolTipText");
			// 
			// clearFindButton
			// 
			this.clearFindButton.Text = resources.GetString("clearFindButton.Text");
			this.clearFindButton.ToolTipText = resources.GetString("clearFindButton.ToolTipText");
			this.clearFindButton.Activate += new EventHandler(this.clearFindButton_Activate);
			// 
			// agentToolBar
			// 
			this.agentToolBar.AccessibleDescription = resources.GetString("agentToolBar.AccessibleDescription");
			this.agentToolBar.AccessibleName = resources.GetString("agentToolBar.AccessibleName");
			this.agentToolBar.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("agentToolBar.Anchor")));
			this.agentToolBar.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("agentToolBar.BackgroundImage")));
			this.agentToolBar.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("agentToolBar.Dock")));
			this.agentToolBar.DockLine = 1;
			this.agentToolBar.Enabled = ((bool)(resources.GetObject("agentToolBar.Enabled")));
			this.agentToolBar.Font = ((System.Drawing.Font)(resources.GetObject("agentToolBar.Font")));
			this.agentToolBar.Guid = new System.Guid("bc3c6c6e-b135-42b2-803d-46e3bbb1da24");
			this.agentToolBar.ImageList = this.toolImageList;
			this.agentToolBar.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("agentToolBar.ImeMode")));
			this.agentToolBar.Items.AddRange(new TD.SandBar.ToolbarItemBase[] {
																				  this.deployButtonItem});
			this.agentToolBar.Location = ((System.Drawing.Point)(resources.GetObject("agentToolBar.Location")));
			this.agentToolBar.Name = "agentToolBar";
			this.agentToolBar.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("agentToolBar.RightToLeft")));
			this.agentToolBar.Size = ((System.Drawing.Size)(resources.GetObject("agentToolBar.Size")));
			this.agentToolBar.TabIndex = ((int)(resources.GetObject("agentToolBar.TabIndex")));
			this.agentToolBar.Text = resources.GetString("agentToolBar.Text");
			this.toolTip.SetToolTip(this.agentToolBar, resources.GetString("agentToolBar.ToolTip"));
			this.agentToolBar.Visible = ((bool)(resources.GetObject("agentToolBar.Visible")));
			// 
			// deployButtonItem
			// 
			this.deployButtonItem.BuddyMenu = this.deployMenuButtonItem;
			this.deployButtonItem.ImageIndex = 7;
			this.deployButtonItem.Text = resources.GetString("deployButtonItem.Text");
			this.deployButtonItem.ToolTipText = resources.GetString("deployButtonItem.ToolTipText");
			// 
			// detailPanel
			// 
			this.detailPanel.AccessibleDescription = resources.GetString("detailPanel.AccessibleDescription");
			this.detailPanel.AccessibleName = resources.GetString("detailPanel.AccessibleName");
			this.detailPanel.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("detailPanel.Anchor")));
			this.detailPanel.AutoScroll = ((bool)(resources.GetObject("detailPanel.AutoScroll")));
			this.detailPanel.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("detailPanel.AutoScrollMargin")));
			this.detailPanel.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("detailPanel.AutoScrollMinSize")));
			this.detailPanel.BackColor = System.Drawing.SystemColors.AppWorkspace;
			this.detailPanel.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("detailPanel.BackgroundImage")));
			this.detailPanel.Controls.Add(this.viewersContainerPanel);
			this.detailPanel.Controls.Add(this.summaryDetailSplitter);
			this.detailPanel.Controls.Add(this.hostAuditSummryPanel);
			this.detailPanel.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("detailPanel.Dock")));
			this.detailPanel.Enabled = ((bool)(resources.GetObject("detailPanel.Enabled")));
			this.detailPanel.Font = ((System.Drawing.Font)(resources.GetObject("detailPanel.Font")));
			this.detailPanel.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("detailPanel.ImeMode")));
			this.detailPanel.Location = ((System.Drawing.Point)(resources.GetObject("detailPanel.Location")));
			this.detailPanel.Name = "detailPanel";
			this.detailPanel.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("detailPanel.RightToLeft")));
			this.detailPanel.Size = ((System.Drawing.Size)(resources.GetObject("detailPanel.Size")));
			this.detailPanel.TabIndex = ((int)(resources.GetObject("detailPanel.TabIndex")));
			this.detailPanel.Text = resources.GetString("detailPanel.Text");
			this.toolTip.SetToolTip(this.detailPanel, resources.GetString("detailPanel.ToolTip"));
			this.detailPanel.Visible = ((bool)(resources.GetObject("detailPanel.Visible")));
			// 
			// viewersContainerPanel
			// 
			this.viewersContainerPanel.AccessibleDescription = resources.GetString("viewersContainerPanel.AccessibleDescription");
			this.viewersContainerPanel.AccessibleName = resources.GetString("viewersContainerPanel.AccessibleName");
			this.viewersContainerPanel.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("viewersContainerPanel.Anchor")));
			this.viewersContainerPanel.AutoScroll = ((bool)(resources.GetObject("viewersContainerPanel.AutoScroll")));
			this.viewersContainerPanel.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("viewersContainerPanel.AutoScrollMargin")));
			this.viewersContainerPanel.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("viewersContainerPanel.AutoScrollMinSize")));
			this.viewersContainerPanel.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("viewersContainerPanel.BackgroundImage")));
			this.viewersContainerPanel.Controls.Add(this.viewersPanel);
			this.viewersContainerPanel.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("viewersContainerPanel.Dock")));
			this.viewersContainerPanel.Enabled = ((bool)(resources.GetObject("viewersContainerPanel.Enabled")));
			this.viewersContainerPanel.Font = ((System.Drawing.Font)(resources.GetObject("viewersContainerPanel.Font")));
			this.viewersContainerPanel.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("viewersContainerPanel.ImeMode")));
			this.viewersContainerPanel.Location = ((System.Drawing.Point)(resources.GetObject("viewersContainerPanel.Location")));
			this.viewersContainerPanel.Name = "viewersContainerPanel";
			this.viewersContainerPanel.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("viewersContainerPanel.RightToLeft")));
			this.viewersContainerPanel.Size = ((System.Drawing.Size)(resources.GetObject("viewersContainerPanel.Size")));
			this.viewersContainerPanel.TabIndex = ((int)(resources.GetObject("viewersContainerPanel.TabIndex")));
			this.viewersContainerPanel.Text = resources.GetString("viewersContainerPanel.Text");
			this.toolTip.SetToolTip(this.viewersContainerPanel, resources.GetString("viewersContainerPanel.ToolTip"));
			this.viewersContainerPanel.Visible = ((bool)(resources.GetObject("viewersContainerPanel.Visible")));
			// 
			// viewersPanel
			// 
			this.viewersPanel.AccessibleDescription = resources.GetString("viewersPanel.AccessibleDescription");
			this.viewersPanel.AccessibleName = resources.GetString("viewersPanel.AccessibleName");
			this.viewersPanel.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("viewersPanel.Anchor")));
			this.viewersPanel.AutoScroll = ((bool)(resources.GetObject("viewersPanel.AutoScroll")));
			this.viewersPanel.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("viewersPanel.AutoScrollMargin")));
			this.viewersPanel.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("viewersPanel.AutoScrollMinSize")));
			this.viewersPanel.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("viewersPanel.BackgroundImage")));
			this.viewersPanel.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.viewersPanel.Controls.Add(this.auditViewersTabControl);
			this.viewersPanel.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("viewersPanel.Dock")));
			this.viewersPanel.Enabled = ((bool)(resources.GetObject("viewersPanel.Enabled")));
			this.viewersPanel.Font = ((System.Drawing.Font)(resources.GetObject("viewersPanel.Font")));
			this.viewersPanel.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("viewersPanel.ImeMode")));
			this.viewersPanel.Location = ((System.Drawing.Point)(resources.GetObject("viewersPanel.Location")));
			this.viewersPanel.Name = "viewersPanel";
			this.viewersPanel.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("viewersPanel.RightToLeft")));
			this.viewersPanel.Size = ((System.Drawing.Size)(resources.GetObject("viewersPanel.Size")));
			this.viewersPanel.TabIndex = ((int)(resources.GetObject("viewersPanel.TabIndex")));
			this.viewersPanel.Text = resources.GetString("viewersPanel.Text");
			this.toolTip.SetToolTip(this.viewersPanel, resources.GetString("viewersPanel.ToolTip"));
			this.viewersPanel.Visible = ((bool)(resources.GetObject("viewersPanel.Visible")));
			// 
			// summaryDetailSplitter
			// 
			this.summaryDetailSplitter.AccessibleDescription = resources.GetString("summaryDetailSplitter.AccessibleDescription");
			this.summaryDetailSplitter.AccessibleName = resources.GetString("summaryDetailSplitter.AccessibleName");
			this.summaryDetailSplitter.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("summaryDetailSplitter.Anchor")));
			this.summaryDetailSplitter.BackColor = System.Drawing.SystemColors.InactiveCaptionText;
			this.summaryDetailSplitter.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("summaryDetailSplitter.BackgroundImage")));
			this.summaryDetailSplitter.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("summaryDetailSplitter.Dock")));
			this.summaryDetailSplitter.Enabled = ((bool)(resources.GetObject("summaryDetailSplitter.Enabled")));
			this.summaryDetailSplitter.Font = ((System.Drawing.Font)(resources.GetObject("summaryDetailSplitter.Font")));
			this.summaryDetailSplitter.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("summaryDetailSplitter.ImeMode")));
			this.summaryDetailSplitter.Location = ((System.Drawing.Point)(resources.GetObject("summaryDetailSplitter.Location")));
			this.summaryDetailSplitter.MinExtra = ((int)(resources.GetObject("summaryDetailSplitter.MinExtra")));
			this.summaryDetailSplitter.MinSize = ((int)(resources.GetObject("summaryDetailSplitter.MinSize")));
			this.summaryDetailSplitter.Name = "summaryDetailSplitter";
			this.summaryDetailSplitter.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("summaryDetailSplitter.RightToLeft")));
			this.summaryDetailSplitter.Size = ((System.Drawing.Size)(resources.GetObject("summaryDetailSplitter.Size")));
			this.summaryDetailSplitter.TabIndex = ((int)(resources.GetObject("summaryDetailSplitter.TabIndex")));
			this.summaryDetailSplitter.TabStop = false;
			this.toolTip.SetToolTip(this.summaryDetailSplitter, resources.GetString("summaryDetailSplitter.ToolTip"));
			this.summaryDetailSplitter.Visible = ((bool)(resources.GetObject("summaryDetailSplitter.Visible")));
			// 
			// hostAuditSummryPanel
			// 
			this.hostAuditSummryPanel.AccessibleDescription = resources.GetString("hostAuditSummryPanel.AccessibleDescription");
			this.hostAuditSummryPanel.AccessibleName = resources.GetString("hostAuditSummryPanel.AccessibleName");
			this.hostAuditSummryPanel.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("hostAuditSummryPanel.Anchor")));
			this.hostAuditSummryPanel.AutoScroll = ((bool)(resources.GetObject("hostAuditSummryPanel.AutoScroll")));
			this.hostAuditSummryPanel.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("hostAuditSummryPanel.AutoScrollMargin")));
			this.hostAuditSummryPanel.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("hostAuditSummryPanel.AutoScrollMinSize")));
			this.hostAuditSummryPanel.BackColor = System.Drawing.SystemColors.InactiveCaptionText;
			this.hostAuditSummryPanel.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("hostAuditSummryPanel.BackgroundImage")));
			this.hostAuditSummryPanel.Controls.Add(this.hostAuditsPanel);
			this.hostAuditSummryPanel.Controls.Add(this.hostAuditsHeaderControl);
			this.hostAuditSummryPanel.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("hostAuditSummryPanel.Dock")));
			this.hostAuditSummryPanel.Enabled = ((bool)(resources.GetObject("hostAuditSummryPanel.Enabled")));
			this.hostAuditSummryPanel.Font = ((System.Drawing.Font)(resources.GetObject("hostAuditSummryPanel.Font")));
			this.hostAuditSummryPanel.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("hostAuditSummryPanel.ImeMode")));
			this.hostAuditSummryPanel.Location = ((System.Drawing.Point)(resources.GetObject("hostAuditSummryPanel.Location")));
			this.hostAuditSummryPanel.Name = "hostAuditSummryPanel";
			this.hostAuditSummryPanel.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("hostAuditSummryPanel.RightToLeft")));
			this.hostAuditSummryPanel.Size = ((System.Drawing.Size)(resources.GetObject("hostAuditSummryPanel.Size")));
			this.hostAuditSummryPanel.TabIndex = ((int)(resources.GetObject("hostAuditSummryPanel.TabIndex")));
			this.hostAuditSummryPanel.Text = resources.GetString("hostAuditSummryPanel.Text");
			this.toolTip.SetToolTip(this.hostAuditSummryPanel, resources.GetString("hostAuditSummryPanel.ToolTip"));
			this.hostAuditSummryPanel.Visible = ((bool)(resources.GetObject("hostAuditSummryPanel.Visible")));
			// 
			// hostAuditsPanel
			// 
			this.hostAuditsPanel.AccessibleDescription = resources.GetString("hostAuditsPanel.AccessibleDescription");
			this.hostAuditsPanel.AccessibleName = resources.GetString("hostAuditsPanel.AccessibleName");
			this.hostAuditsPanel.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("hostAuditsPanel.Anchor")));
			this.hostAuditsPanel.AutoScroll = ((bool)(resources.GetObject("hostAuditsPanel.AutoScroll")));
			this.hostAuditsPanel.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("hostAuditsPanel.AutoScrollMargin")));
			this.hostAuditsPanel.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("hostAuditsPanel.AutoScrollMinSize")));
			this.hostAuditsPanel.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("hostAuditsPanel.BackgroundImage")));
			this.hostAuditsPanel.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.hostAuditsPanel.Controls.Add(this.hostAuditCollectionEditor);
			this.hostAuditsPanel.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("hostAuditsPanel.Dock")));
			this.hostAuditsPanel.Enabled = ((bool)(resources.GetObject("hostAuditsPanel.Enabled")));
			this.hostAuditsPanel.Font = ((System.Drawing.Font)(resources.GetObject("hostAuditsPanel.Font")));
			this.hostAuditsPanel.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("hostAuditsPanel.ImeMode")));
			this.hostAuditsPanel.Location = ((System.Drawing.Point)(resources.GetObject("hostAuditsPanel.Location")));
			this.hostAuditsPanel.Name = "hostAuditsPanel";
			this.hostAuditsPanel.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("hostAuditsPanel.RightToLeft")));
			this.hostAuditsPanel.Size = ((System.Drawing.Size)(resources.GetObject("hostAuditsPanel.Size")));
			this.hostAuditsPanel.TabIndex = ((int)(resources.GetObject("hostAuditsPanel.TabIndex")));
			this.hostAuditsPanel.Text = resources.GetString("hostAuditsPanel.Text");
			this.toolTip.SetToolTip(this.hostAuditsPanel, resources.GetString("hostAuditsPanel.ToolTip"));
			this.hostAuditsPanel.Visible = ((bool)(resources.GetObject("hostAuditsPanel.Visible")));
			// 
			// hostAuditsHeaderControl
			// 
			this.hostAuditsHeaderControl.AccessibleDescription = resources.GetString("hostAuditsHeaderControl.AccessibleDescription");
			this.hostAuditsHeaderControl.AccessibleName = resources.GetString("hostAuditsHeaderControl.AccessibleName");
			this.hostAuditsHeaderControl.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("hostAuditsHeaderControl.Anchor")));
			this.hostAuditsHeaderControl.AutoScroll = ((bool)(resources.GetObject("hostAuditsHeaderControl.AutoScroll")));
			this.hostAuditsHeaderControl.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("hostAuditsHeaderControl.AutoScrollMargin")));
			this.hostAuditsHeaderControl.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("hostAuditsHeaderControl.AutoScrollMinSize")));
			this.hostAuditsHeaderControl.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("hostAuditsHeaderControl.BackgroundImage")));
			this.hostAuditsHeaderControl.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("hostAuditsHeaderControl.Dock")));
			this.hostAuditsHeaderControl.Enabled = ((bool)(resources.GetObject("hostAuditsHeaderControl.Enabled")));
			this.hostAuditsHeaderControl.Font = ((System.Drawing.Font)(resources.GetObject("hostAuditsHeaderControl.Font")));
			this.hostAuditsHeaderControl.HeaderFont = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Bold);
			this.hostAuditsHeaderControl.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("hostAuditsHeaderControl.ImeMode")));
			this.hostAuditsHeaderControl.Location = ((System.Drawing.Point)(resources.GetObject("hostAuditsHeaderControl.Location")));
			this.hostAuditsHeaderControl.Name = "hostAuditsHeaderControl";
			this.hostAuditsHeaderControl.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("hostAuditsHeaderControl.RightToLeft")));
			this.hostAuditsHeaderControl.Size = ((System.Drawing.Size)(resources.GetObject("hostAuditsHeaderControl.Size")));
			this.hostAuditsHeaderControl.TabIndex = ((int)(resources.GetObject("hostAuditsHeaderControl.TabIndex")));
			this.hostAuditsHeaderControl.Text = resources.GetString("hostAuditsHeaderControl.Text");
			this.toolTip.SetToolTip(this.hostAuditsHeaderControl, resources.GetString("hostAuditsHeaderControl.ToolTip"));
			this.hostAuditsHeaderControl.Visible = ((bool)(resources.GetObject("hostAuditsHeaderControl.Visible")));
			// 
			// navigationDetailSplitter
			// 
			this.navigationDetailSplitter.AccessibleDescription = resources.GetString("navigationDetailSplitter.AccessibleDescription");
			this.navigationDetailSplitter.AccessibleName = resources.GetString("navigationDetailSplitter.AccessibleName");
			this.navigationDetailSplitter.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("navigationDetailSplitter.Anchor")));
			this.navigationDetailSplitter.BackColor = System.Drawing.SystemColors.InactiveCaptionText;
			this.navigationDetailSplitter.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("navigationDetailSplitter.BackgroundImage")));
			this.navigationDetailSplitter.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("navigationDetailSplitter.Dock")));
			this.navigationDetailSplitter.Enabled = ((bool)(resources.GetObject("navigationDetailSplitter.Enabled")));
			this.navigationDetailSplitter.Font = ((System.Drawing.Font)(resources.GetObject("navigationDetailSplitter.Font")));
			this.navigationDetailSplitter.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("navigationDetailSplitter.ImeMode")));
			this.navigationDetailSplitter.Location = ((System.Drawing.Point)(resources.GetObject("navigationDetailSplitter.Location")));
			this.navigationDetailSplitter.MinExtra = ((int)(resources.GetObject("navigationDetailSplitter.MinExtra")));
			this.navigationDetailSplitter.MinSize = ((int)(resources.GetObject("navigationDetailSplitter.MinSize")));
			this.navigationDetailSplitter.Name = "navigationDetailSplitter";
			this.navigationDetailSplitter.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("navigationDetailSplitter.RightToLeft")));
			this.navigationDetailSplitter.Size = ((System.Drawing.Size)(resources.GetObject("navigationDetailSplitter.Size")));
			this.navigationDetailSplitter.TabIndex = ((int)(resources.GetObject("navigationDetailSplitter.TabIndex")));
			this.navigationDetailSplitter.TabStop = false;
			this.toolTip.SetToolTip(this.navigationDetailSplitter, resources.GetString("navigationDetailSplitter.ToolTip"));
			this.navigationDetailSplitter.Visible = ((bool)(resources.GetObject("navigationDetailSplitter.Visible")));
			// 
			// hostRightPanel
			// 
			this.hostRightPanel.AccessibleDescription = resources.GetString("hostRightPanel.AccessibleDescription");
			this.hostRightPanel.AccessibleName = resources.GetString("hostRightPanel.AccessibleName");
			this.hostRightPanel.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("hostRightPanel.Anchor")));
			this.hostRightPanel.AutoScroll = ((bool)(resources.GetObject("hostRightPanel.AutoScroll")));
			this.hostRightPanel.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("hostRightPanel.AutoScrollMargin")));
			this.hostRightPanel.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("hostRightPanel.AutoScrollMinSize")));
			this.hostRightPanel.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("hostRightPanel.BackgroundImage")));
			this.hostRightPanel.Controls.Add(this.detailPanel);
			this.hostRightPanel.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("hostRightPanel.Dock")));
			this.hostRightPanel.Enabled = ((bool)(resources.GetObject("hostRightPanel.Enabled")));
			this.hostRightPanel.Font = ((System.Drawing.Font)(resources.GetObject("hostRightPanel.Font")));
			this.hostRightPanel.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("hostRightPanel.ImeMode")));
			this.hostRightPanel.Location = ((System.Drawing.Point)(resources.GetObject("hostRightPanel.Location")));
			this.hostRightPanel.Name = "hostRightPanel";
			this.hostRightPanel.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("hostRightPanel.RightToLeft")));
			this.hostRightPanel.Size = ((System.Drawing.Size)(resources.GetObject("hostRightPanel.Size")));
			this.hostRightPanel.TabIndex = ((int)(resources.GetObject("hostRightPanel.TabIndex")));
			this.hostRightPanel.Tag = "hosts";
			this.hostRightPanel.Text = resources.GetString("hostRightPanel.Text");
			this.toolTip.SetToolTip(this.hostRightPanel, resources.GetString("hostRightPanel.ToolTip"));
			this.hostRightPanel.Visible = ((bool)(resources.GetObject("hostRightPanel.Visible")));
			// 
			// auditsRightPanel
			// 
			this.auditsRightPanel.AccessibleDescription = resources.GetString("auditsRightPanel.AccessibleDescription");
			this.auditsRightPanel.AccessibleName = resources.GetString("auditsRightPanel.AccessibleName");
			this.auditsRightPanel.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("auditsRightPanel.Anchor")));
			this.auditsRightPanel.AutoScroll = ((bool)(resources.GetObject("auditsRightPanel.AutoScroll")));
			this.auditsRightPanel.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("auditsRightPanel.AutoScrollMargin")));
			this.auditsRightPanel.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("auditsRightPanel.AutoScrollMinSize")));
			this.auditsRightPanel.BackColor = System.Drawing.SystemColors.InactiveCaptionText;
			this.auditsRightPanel.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("auditsRightPanel.BackgroundImage")));
			this.auditsRightPanel.Controls.Add(this.panel3);
			this.auditsRightPanel.Controls.Add(this.auditsToolBar);
			this.auditsRightPanel.Controls.Add(this.auditsDetailHeader);
			this.auditsRightPanel.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("auditsRightPanel.Dock")));
			this.auditsRightPanel.Enabled = ((bool)(resources.GetObject("auditsRightPanel.Enabled")));
			this.auditsRightPanel.Font = ((System.Drawing.Font)(resources.GetObject("auditsRightPanel.Font")));
			this.auditsRightPanel.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("auditsRightPanel.ImeMode")));
			this.auditsRightPanel.Location = ((System.Drawing.Point)(resources.GetObject("auditsRightPanel.Location")));
			this.auditsRightPanel.Name = "auditsRightPanel";
			this.auditsRightPanel.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("auditsRightPanel.RightToLeft")));
			this.auditsRightPanel.Size = ((System.Drawing.Size)(resources.GetObject("auditsRightPanel.Size")));
			this.auditsRightPanel.TabIndex = ((int)(resources.GetObject("auditsRightPanel.TabIndex")));
			this.auditsRightPanel.Tag = "downloads";
			this.auditsRightPanel.Text = resources.GetString("auditsRightPanel.Text");
			this.toolTip.SetToolTip(this.auditsRightPanel, resources.GetString("auditsRightPanel.ToolTip"));
			this.auditsRightPanel.Visible = ((bool)(resources.GetObject("auditsRightPanel.Visible")));
			// 
			// panel3
			// 
			this.panel3.AccessibleDescription = resources.GetString("panel3.AccessibleDescription");
			this.panel3.AccessibleName = resources.GetString("panel3.AccessibleName");
			this.panel3.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("panel3.Anchor")));
			this.panel3.AutoScroll = ((bool)(resources.GetObject("panel3.AutoScroll")));
			this.panel3.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("panel3.AutoScrollMargin")));
			this.panel3.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("panel3.AutoScrollMinSize")));
			this.panel3.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("panel3.BackgroundImage")));
			this.panel3.Controls.Add(this.panel4);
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
			// panel4
			// 
			this.panel4.AccessibleDescription = resources.GetString("panel4.AccessibleDescription");
			this.panel4.AccessibleName = resources.GetString("panel4.AccessibleName");
			this.panel4.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("panel4.Anchor")));
			this.panel4.AutoScroll = ((bool)(resources.GetObject("panel4.AutoScroll")));
			this.panel4.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("panel4.AutoScrollMargin")));
			this.panel4.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("panel4.AutoScrollMinSize")));
			this.panel4.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("panel4.BackgroundImage")));
			this.panel4.Controls.Add(this.hostAuditCommandListView1);
			this.panel4.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("panel4.Dock")));
			this.panel4.Enabled = ((bool)(resources.GetObject("panel4.Enabled")));
			this.panel4.Font = ((System.Drawing.Font)(resources.GetObject("panel4.Font")));
			this.panel4.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("panel4.ImeMode")));
			this.panel4.Location = ((System.Drawing.Point)(resources.GetObject("panel4.Location")));
			this.panel4.Name = "panel4";
			this.panel4.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("panel4.RightToLeft")));
			this.panel4.Size = ((System.Drawing.Size)(resources.GetObject("panel4.Size")));
			this.panel4.TabIndex = ((int)(resources.GetObject("panel4.TabIndex")));
			this.panel4.Text = resources.GetString("panel4.Text");
			this.toolTip.SetToolTip(this.panel4, resources.GetString("panel4.ToolTip"));
			this.panel4.Visible = ((bool)(resources.GetObject("panel4.Visible")));
			// 
			// hostAuditCommandListView1
			// 
			this.hostAuditCommandListView1.AccessibleDescription = resources.GetString("hostAuditCommandListView1.AccessibleDescription");
			this.hostAuditCommandListView1.AccessibleName = resources.GetString("hostAuditCommandListView1.AccessibleName");
			this.hostAuditCommandListView1.Alignment = ((System.Windows.Forms.ListViewAlignment)(resources.GetObject("hostAuditCommandListView1.Alignment")));
			this.hostAuditCommandListView1.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("hostAuditCommandListView1.Anchor")));
			this.hostAuditCommandListView1.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("hostAuditCommandListView1.BackgroundImage")));
			this.hostAuditCommandListView1.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
																										 this.columnHeader1,
																										 this.columnHeader2,
																										 this.columnHeader3,
																										 this.columnHeader4,
																										 this.columnHeader5,
																										 this.columnHeader6});
			this.hostAuditCommandListView1.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("hostAuditCommandListView1.Dock")));
			this.hostAuditCommandListView1.Enabled = ((bool)(resources.GetObject("hostAuditCommandListView1.Enabled")));
			this.hostAuditCommandListView1.FailedImageIndex = 12;
			this.hostAuditCommandListView1.FinishedImageIndex = 8;
			this.hostAuditCommandListView1.Font = ((System.Drawing.Font)(resources.GetObject("hostAuditCommandListView1.Font")));
			this.hostAuditCommandListView1.HostAuditCommands = null;
			this.hostAuditCommandListView1.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("hostAuditCommandListView1.ImeMode")));
			this.hostAuditCommandListView1.LabelWrap = ((bool)(resources.GetObject("hostAuditCommandListView1.LabelWrap")));
			this.hostAuditCommandListView1.LargeImageList = this.toolImageList;
			this.hostAuditCommandListView1.Location = ((System.Drawing.Point)(resources.GetObject("hostAuditCommandListView1.Location")));
			this.hostAuditCommandListView1.Name = "hostAuditCommandListView1";
			this.hostAuditCommandListView1.QueuedImageIndex = 7;
			this.hostAuditCommandListView1.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("hostAuditCommandListView1.RightToLeft")));
			this.hostAuditCommandListView1.RunningImageIndex = 13;
			this.hostAuditCommandListView1.SelectedObject = null;
			this.hostAuditCommandListView1.Size = ((System.Drawing.Size)(resources.GetObject("hostAuditCommandListView1.Size")));
			this.hostAuditCommandListView1.SmallImageList = this.toolImageList;
			this.hostAuditCommandListView1.StateImageList = this.toolImageList;
			this.hostAuditCommandListView1.TabIndex = ((int)(resources.GetObject("hostAuditCommandListView1.TabIndex")));
			this.hostAuditCommandListView1.Text = resources.GetString("hostAuditCommandListView1.Text");
			this.toolTip.SetToolTip(this.hostAuditCommandListView1, resources.GetString("hostAuditCommandListView1.ToolTip"));
			this.hostAuditCommandListView1.View = System.Windows.Forms.View.Details;
			this.hostAuditCommandListView1.Visible = ((bool)(resources.GetObject("hostAuditCommandListView1.Visible")));
			this.hostAuditCommandListView1.SelectedIndexChanged += new EventHandler(this.hostAuditCommandListView1_SelectedIndexChanged);
			// 
			// columnHeader1
			// 
			this.columnHeader1.Text = resources.GetString("columnHeader1.Text");
			this.columnHeader1.TextAlign = ((System.Windows.Forms.HorizontalAlignment)(resources.GetObject("columnHeader1.TextAlign")));
			this.columnHeader1.Width = ((int)(resources.GetObject("columnHeader1.Width")));
			// 
			// columnHeader2
			// 
			this.columnHeader2.Text = resources.GetString("columnHeader2.Text");
			this.columnHeader2.TextAlign = ((System.Windows.Forms.HorizontalAlignment)(resources.GetObject("columnHeader2.TextAlign")));
			this.columnHeader2.Width = ((int)(resources.GetObject("columnHeader2.Width")));
			// 
			// columnHeader3
			// 
			this.columnHeader3.Text = resources.GetString("columnHeader3.Text");
			this.columnHeader3.TextAlign = ((System.Windows.Forms.HorizontalAlignment)(resources.GetObject("columnHeader3.TextAlign")));
			this.columnHeader3.Width = ((int)(resources.GetObject("columnHeader3.Width")));
			// 
			// columnHeader4
			// 
			this.columnHeader4.Text = resources.GetString("columnHeader4.Text");
			this.columnHeader4.TextAlign = ((System.Windows.Forms.HorizontalAlignment)(resources.GetObject("columnHeader4.TextAlign")));
			this.columnHeader4.Width = ((int)(resources.GetObject("columnHeader4.Width")));
			// 
			// columnHeader5
			// 
			this.columnHeader5.Text = resources.GetString("columnHeader5.Text");
			this.columnHeader5.TextAlign = ((System.Windows.Forms.HorizontalAlignment)(resources.GetObject("columnHeader5.TextAlign")));
			this.columnHeader5.Width = ((int)(resources.GetObject("columnHeader5.Width")));
			// 
			// columnHeader6
			// 
			this.columnHeader6.Text = resources.GetString("columnHeader6.Text");
			this.columnHeader6.TextAlign = ((System.Windows.Forms.HorizontalAlignment)(resources.GetObject("columnHeader6.TextAlign")));
			this.columnHeader6.Width = ((int)(resources.GetObject("columnHeader6.Width")));
			// 
			// auditsToolBar
			// 
			this.auditsToolBar.AccessibleDescription = resources.GetString("auditsToolBar.AccessibleDescription");
			this.auditsToolBar.AccessibleName = resources.GetString("auditsToolBar.AccessibleName");
			this.auditsToolBar.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("auditsToolBar.Anchor")));
			this.auditsToolBar.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("auditsToolBar.BackgroundImage")));
			this.auditsToolBar.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("auditsToolBar.Dock")));
			this.auditsToolBar.Enabled = ((bool)(resources.GetObject("auditsToolBar.Enabled")));
			this.auditsToolBar.Font = ((System.Drawing.Font)(resources.GetObject("auditsToolBar.Font")));
			this.auditsToolBar.Guid = new System.Guid("7de5f510-92a4-42ac-adb6-b00d7a457183");
			this.auditsToolBar.ImageList = this.toolImageList;
			this.auditsToolBar.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("auditsToolBar.ImeMode")));
			this.auditsToolBar.Items.AddRange(new TD.SandBar.ToolbarItemBase[] {
																				   this.startQueuedAuditsButtonItem,
																				   this.cancelQueuedAuditsButtonItem});
			this.auditsToolBar.Location = ((System.Drawing.Point)(resources.GetObject("auditsToolBar.Location")));
			this.auditsToolBar.Name = "auditsToolBar";
			this.auditsToolBar.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("auditsToolBar.RightToLeft")));
			this.auditsToolBar.Size = ((System.Drawing.Size)(resources.GetObject("auditsToolBar.Size")));
			this.auditsToolBar.TabIndex = ((int)(resources.GetObject("auditsToolBar.TabIndex")));
			this.auditsToolBar.Text = resources.GetString("auditsToolBar.Text");
			this.toolTip.SetToolTip(this.auditsToolBar, resources.GetString("auditsToolBar.ToolTip"));
			this.auditsToolBar.Visible = ((bool)(resources.GetObject("auditsToolBar.Visible")));
			// 
			// startQueuedAuditsButtonItem
			// 
			this.startQueuedAuditsButtonItem.ImageIndex = 13;
			this.startQueuedAuditsButtonItem.Text = resources.GetString("startQueuedAuditsButtonItem.Text");
			this.startQueuedAuditsButtonItem.ToolTipText = resources.GetString("startQueuedAuditsButtonItem.ToolTipText");
			this.startQueuedAuditsButtonItem.Activate += new EventHandler(this.startQueuedAuditsButtonItem_Activate);
			// 
			// cancelQueuedAuditsButtonItem
			// 
			this.cancelQueuedAuditsButtonItem.ImageIndex = 14;
			this.cancelQueuedAuditsButtonItem.Text = resources.GetString("cancelQueuedAuditsButtonItem.Text");
			this.cancelQueuedAuditsButtonItem.ToolTipText = resources.GetString("cancelQueuedAuditsButtonItem.ToolTipText");
			this.cancelQueuedAuditsButtonItem.Activate += new EventHandler(this.cancelQueuedAuditsButtonItem_Activate);
			// 
			// auditsDetailHeader
			// 
			this.auditsDetailHeader.AccessibleDescription = resources.GetString("auditsDetailHeader.AccessibleDescription");
			this.auditsDetailHeader.AccessibleName = resources.GetString("auditsDetailHeader.AccessibleName");
			this.auditsDetailHeader.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("auditsDetailHeader.Anchor")));
			this.auditsDetailHeader.AutoScroll = ((bool)(resources.GetObject("auditsDetailHeader.AutoScroll")));
			this.auditsDetailHeader.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("auditsDetailHeader.AutoScrollMargin")));
			this.auditsDetailHeader.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("auditsDetailHeader.AutoScrollMinSize")));
			this.auditsDetailHeader.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("auditsDetailHeader.BackgroundImage")));
			this.auditsDetailHeader.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("auditsDetailHeader.Dock")));
			this.auditsDetailHeader.Enabled = ((bool)(resources.GetObject("auditsDetailHeader.Enabled")));
			this.auditsDetailHeader.Font = ((System.Drawing.Font)(resources.GetObject("auditsDetailHeader.Font")));
			this.auditsDetailHeader.HeaderFont = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Bold);
			this.auditsDetailHeader.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("auditsDetailHeader.ImeMode")));
			this.auditsDetailHeader.Location = ((System.Drawing.Point)(resources.GetObject("auditsDetailHeader.Location")));
			this.auditsDetailHeader.Name = "auditsDetailHeader";
			this.auditsDetailHeader.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("auditsDetailHeader.RightToLeft")));
			this.auditsDetailHeader.Size = ((System.Drawing.Size)(resources.GetObject("auditsDetailHeader.Size")));
			this.auditsDetailHeader.TabIndex = ((int)(resources.GetObject("auditsDetailHeader.TabIndex")));
			this.auditsDetailHeader.Text = resources.GetString("auditsDetailHeader.Text");
			this.toolTip.SetToolTip(this.auditsDetailHeader, resources.GetString("auditsDetailHeader.ToolTip"));
			this.auditsDetailHeader.Visible = ((bool)(resources.GetObject("auditsDetailHeader.Visible")));
			// 
			// hostsPanel
			// 
			this.hostsPanel.AccessibleDescription = resources.GetString("hostsPanel.AccessibleDescription");
			this.hostsPanel.AccessibleName = resources.GetString("hostsPanel.AccessibleName");
			this.hostsPanel.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("hostsPanel.Anchor")));
			this.hostsPanel.AutoScroll = ((bool)(resources.GetObject("hostsPanel.AutoScroll")));
			this.hostsPanel.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("hostsPanel.AutoScrollMargin")));
			this.hostsPanel.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("hostsPanel.AutoScrollMinSize")));
			this.hostsPanel.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("hostsPanel.BackgroundImage")));
			this.hostsPanel.Controls.Add(this.allHostsRightPanel);
			this.hostsPanel.Controls.Add(this.hostRightPanel);
			this.hostsPanel.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("hostsPanel.Dock")));
			this.hostsPanel.Enabled = ((bool)(resources.GetObject("hostsPanel.Enabled")));
			this.hostsPanel.Font = ((System.Drawing.Font)(resources.GetObject("hostsPanel.Font")));
			this.hostsPanel.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("hostsPanel.ImeMode")));
			this.hostsPanel.Location = ((System.Drawing.Point)(resources.GetObject("hostsPanel.Location")));
			this.hostsPanel.Name = "hostsPanel";
			this.hostsPanel.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("hostsPanel.RightToLeft")));
			this.hostsPanel.Size = ((System.Drawing.Size)(resources.GetObject("hostsPanel.Size")));
			this.hostsPanel.TabIndex = ((int)(resources.GetObject("hostsPanel.TabIndex")));
			this.hostsPanel.Text = resources.GetString("hostsPanel.Text");
			this.toolTip.SetToolTip(this.hostsPanel, resources.GetString("hostsPanel.ToolTip"));
			this.hostsPanel.Visible = ((bool)(resources.GetObject("hostsPanel.Visible")));
			// 
			// allHostsRightPanel
			// 
			this.allHostsRightPanel.AccessibleDescription = resources.GetString("allHostsRightPanel.AccessibleDescription");
			this.allHostsRightPanel.AccessibleName = resources.GetString("allHostsRightPanel.AccessibleName");
			this.allHostsRightPanel.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("allHostsRightPanel.Anchor")));
			this.allHostsRightPanel.AutoScroll = ((bool)(resources.GetObject("allHostsRightPanel.AutoScroll")));
			this.allHostsRightPanel.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("allHostsRightPanel.AutoScrollMargin")));
			this.allHostsRightPanel.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("allHostsRightPanel.AutoScrollMinSize")));
			this.allHostsRightPanel.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("allHostsRightPanel.BackgroundImage")));
			this.allHostsRightPanel.Controls.Add(this.panel1);
			this.allHostsRightPanel.Controls.Add(this.headerControl1);
			this.allHostsRightPanel.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("allHostsRightPanel.Dock")));
			this.allHostsRightPanel.Enabled = ((bool)(resources.GetObject("allHostsRightPanel.Enabled")));
			this.allHostsRightPanel.Font = ((System.Drawing.Font)(resources.GetObject("allHostsRightPanel.Font")));
			this.allHostsRightPanel.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("allHostsRightPanel.ImeMode")));
			this.allHostsRightPanel.Location = ((System.Drawing.Point)(resources.GetObject("allHostsRightPanel.Location")));
			this.allHostsRightPanel.Name = "allHostsRightPanel";
			this.allHostsRightPanel.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("allHostsRightPanel.RightToLeft")));
			this.allHostsRightPanel.Size = ((System.Drawing.Size)(resources.GetObject("allHostsRightPanel.Size")));
			this.allHostsRightPanel.TabIndex = ((int)(resources.GetObject("allHostsRightPanel.TabIndex")));
			this.allHostsRightPanel.Tag = "";
			this.allHostsRightPanel.Text = resources.GetString("allHostsRightPanel.Text");
			this.toolTip.SetToolTip(this.allHostsRightPanel, resources.GetString("allHostsRightPanel.ToolTip"));
			this.allHostsRightPanel.Visible = ((bool)(resources.GetObject("allHostsRightPanel.Visible")));
			// 
			// panel1
			// 
			this.panel1.AccessibleDescription = resources.GetString("panel1.AccessibleDescription");
			this.panel1.AccessibleName = resources.GetString("panel1.AccessibleName");
			this.panel1.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("panel1.Anchor")));
			this.panel1.AutoScroll = ((bool)(resources.GetObject("panel1.AutoScroll")));
			this.panel1.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("panel1.AutoScrollMargin")));
			this.panel1.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("panel1.AutoScrollMinSize")));
			this.panel1.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("panel1.BackgroundImage")));
			this.panel1.Controls.Add(this.hostCollectionViewer1);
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
			// headerControl1
			// 
			this.headerControl1.AccessibleDescription = resources.GetString("headerControl1.AccessibleDescription");
			this.headerControl1.AccessibleName = resources.GetString("headerControl1.AccessibleName");
			this.headerControl1.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("headerControl1.Anchor")));
			this.headerControl1.AutoScroll = ((bool)(resources.GetObject("headerControl1.AutoScroll")));
			this.headerControl1.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("headerControl1.AutoScrollMargin")));
			this.headerControl1.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("headerControl1.AutoScrollMinSize")));
			this.headerControl1.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("headerControl1.BackgroundImage")));
			this.headerControl1.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("headerControl1.Dock")));
			this.headerControl1.Enabled = ((bool)(resources.GetObject("headerControl1.Enabled")));
			this.headerControl1.Font = ((System.Drawing.Font)(resources.GetObject("headerControl1.Font")));
			this.headerControl1.HeaderFont = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Bold);
			this.headerControl1.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("headerControl1.ImeMode")));
			this.headerControl1.Location = ((System.Drawing.Point)(resources.GetObject("headerControl1.Location")));
			this.headerControl1.Name = "headerControl1";
			this.headerControl1.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("headerControl1.RightToLeft")));
			this.headerControl1.Size = ((System.Drawing.Size)(resources.GetObject("headerControl1.Size")));
			this.headerControl1.TabIndex = ((int)(resources.GetObject("headerControl1.TabIndex")));
			this.headerControl1.Text = resources.GetString("headerControl1.Text");
			this.toolTip.SetToolTip(this.headerControl1, resources.GetString("headerControl1.ToolTip"));
			this.headerControl1.Visible = ((bool)(resources.GetObject("headerControl1.Visible")));
			// 
			// statusToolBar
			// 
			this.statusToolBar.AccessibleDescription = resources.GetString("statusToolBar.AccessibleDescription");
			this.statusToolBar.AccessibleName = resources.GetString("statusToolBar.AccessibleName");
			this.statusToolBar.AddRemoveButtonsVisible = false;
			this.statusToolBar.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("statusToolBar.Anchor")));
			this.statusToolBar.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("statusToolBar.BackgroundImage")));
			this.statusToolBar.Closable = false;
			this.statusToolBar.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("statusToolBar.Dock")));
			this.statusToolBar.DockLine = 2;
			this.statusToolBar.DrawActionsButton = false;
			this.statusToolBar.Enabled = ((bool)(resources.GetObject("statusToolBar.Enabled")));
			this.statusToolBar.Font = ((System.Drawing.Font)(resources.GetObject("statusToolBar.Font")));
			this.statusToolBar.Guid = new System.Guid("42e3bb58-8cdb-415a-9ef2-9b756959adb7");
			this.statusToolBar.ImageList = this.toolImageList;
			this.statusToolBar.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("statusToolBar.ImeMode")));
			this.statusToolBar.Items.AddRange(new TD.SandBar.ToolbarItemBase[] {
																				   this.activeAuditsButtonItem,
																				   this.statusLabelItem,
																				   this.errorInfoButtonItem});
			this.statusToolBar.Location = ((System.Drawing.Point)(resources.GetObject("statusToolBar.Location")));
			this.statusToolBar.Movable = false;
			this.statusToolBar.Name = "statusToolBar";
			this.statusToolBar.Resizable = false;
			this.statusToolBar.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("statusToolBar.RightToLeft")));
			this.statusToolBar.Size = ((System.Drawing.Size)(resources.GetObject("statusToolBar.Size")));
			this.statusToolBar.TabIndex = ((int)(resources.GetObject("statusToolBar.TabIndex")));
			this.statusToolBar.Tearable = false;
			this.statusToolBar.Text = resources.GetString("statusToolBar.Text");
			this.toolTip.SetToolTip(this.statusToolBar, resources.GetString("statusToolBar.ToolTip"));
			this.statusToolBar.Visible = ((bool)(resources.GetObject("statusToolBar.Visible")));
			// 
			// activeAuditsButtonItem
			// 
			this.activeAuditsButtonItem.Enabled = false;
			this.activeAuditsButtonItem.ImageIndex = 13;
			this.activeAuditsButtonItem.Text = resources.GetString("activeAuditsButtonItem.Text");
			this.activeAuditsButtonItem.ToolTipText = resources.GetString("activeAuditsButtonItem.ToolTipText");
			this.activeAuditsButtonItem.Activate += new EventHandler(this.activeAuditsButtonItem_Activate);
			// 
			// statusLabelItem
			// 
			this.statusLabelItem.BeginGroup = true;
			this.statusLabelItem.Text = resources.GetString("statusLabelItem.Text");
			this.statusLabelItem.ToolTipText = resources.GetString("statusLabelItem.ToolTipText");
			// 
			// errorInfoButtonItem
			// 
			this.errorInfoButtonItem.ImageIndex = 12;
			this.errorInfoButtonItem.Text = resources.GetString("errorInfoButtonItem.Text");
			this.errorInfoButtonItem.ToolTipText = resources.GetString("errorInfoButtonItem.ToolTipText");
			this.errorInfoButtonItem.Visible = false;
			this.errorInfoButtonItem.Activate += new EventHandler(this.errorInfoButtonItem_Activate);
			// 
			// auditsPanel
			// 
			this.auditsPanel.AccessibleDescription = resources.GetString("auditsPanel.AccessibleDescription");
			this.auditsPanel.AccessibleName = resources.GetString("auditsPanel.AccessibleName");
			this.auditsPanel.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("auditsPanel.Anchor")));
			this.auditsPanel.AutoScroll = ((bool)(resources.GetObject("auditsPanel.AutoScroll")));
			this.auditsPanel.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("auditsPanel.AutoScrollMargin")));
			this.auditsPanel.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("auditsPanel.AutoScrollMinSize")));
			this.auditsPanel.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("auditsPanel.BackgroundImage")));
			this.auditsPanel.Controls.Add(this.auditsRightPanel);
			this.auditsPanel.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("auditsPanel.Dock")));
			this.auditsPanel.Enabled = ((bool)(resources.GetObject("auditsPanel.Enabled")));
			this.auditsPanel.Font = ((System.Drawing.Font)(resources.GetObject("auditsPanel.Font")));
			this.auditsPanel.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("auditsPanel.ImeMode")));
			this.auditsPanel.Location = ((System.Drawing.Point)(resources.GetObject("auditsPanel.Location")));
			this.auditsPanel.Name = "auditsPanel";
			this.auditsPanel.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("auditsPanel.RightToLeft")));
			this.auditsPanel.Size = ((System.Drawing.Size)(resources.GetObject("auditsPanel.Size")));
			this.auditsPanel.TabIndex = ((int)(resources.GetObject("auditsPanel.TabIndex")));
			this.auditsPanel.Text = resources.GetString("auditsPanel.Text");
			this.toolTip.SetToolTip(this.auditsPanel, resources.GetString("auditsPanel.ToolTip"));
			this.auditsPanel.Visible = ((bool)(resources.GetObject("auditsPanel.Visible")));
			// 
			// saveFileDialog
			// 
			this.saveFileDialog.Filter = resources.GetString("saveFileDialog.Filter");
			this.saveFileDialog.Title = resources.GetString("saveFileDialog.Title");
			// 
			// openFileDialog
			// 
			this.openFileDialog.Filter = resources.GetString("openFileDialog.Filter");
			this.openFileDialog.Title = resources.GetString("openFileDialog.Title");
			// 
			// folderBrowserDialog
			// 
			this.folderBrowserDialog.Description = resources.GetString("folderBrowserDialog.Description");
			this.folderBrowserDialog.SelectedPath = resources.GetString("folderBrowserDialog.SelectedPath");
			// 
			// clearHostAuditsMenuButtonItem
			// 
			this.clearHostAuditsMenuButtonItem.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("clearHostAuditsMenuButtonItem.Shortcut")));
			this.clearHostAuditsMenuButtonItem.Shortcut2 = ((System.Windows.Forms.Shortcut)(resources.GetObject("clearHostAuditsMenuButtonItem.Shortcut2")));
			this.clearHostAuditsMenuButtonItem.Text = resources.GetString("clearHostAuditsMenuButtonItem.Text");
			this.clearHostAuditsMenuButtonItem.ToolTipText = resources.GetString("clearHostAuditsMenuButtonItem.ToolTipText");
			this.clearHostAuditsMenuButtonItem.Visible = false;
			this.clearHostAuditsMenuButtonItem.Activate += new EventHandler(this.clearHostAuditsMenuButtonItem_Activate);
			// 
			// CommandConsoleMain
			// 
			this.AccessibleDescription = resources.GetString("$this.AccessibleDescription");
			this.AccessibleName = resources.GetString("$this.AccessibleName");
			this.AutoScaleBaseSize = ((System.Drawing.Size)(resources.GetObject("$this.AutoScaleBaseSize")));
			this.AutoScroll = ((bool)(resources.GetObject("$this.AutoScroll")));
			this.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMargin")));
			this.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMinSize")));
			this.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("$this.BackgroundImage")));
			this.ClientSize = ((System.Drawing.Size)(resources.GetObject("$this.ClientSize")));
			this.Controls.Add(this.auditsPanel);
			this.Controls.Add(this.hostsPanel);
			this.Controls.Add(this.navigationDetailSplitter);
			this.Controls.Add(this.navBar);
			this.Controls.Add(this.leftSandBarDock);
			this.Controls.Add(this.rightSandBarDock);
			this.Controls.Add(this.bottomSandBarDock);
			this.Controls.Add(this.topSandBarDock);
			this.Controls.Add(this.statusToolBar);
			this.Enabled = ((bool)(resources.GetObject("$this.Enabled")));
			this.Font = ((System.Drawing.Font)(resources.GetObject("$this.Font")));
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("$this.ImeMode")));
			this.KeyPreview = true;
			this.Location = ((System.Drawing.Point)(resources.GetObject("$this.Location")));
			this.MaximumSize = ((System.Drawing.Size)(resources.GetObject("$this.MaximumSize")));
			this.MinimumSize = ((System.Drawing.Size)(resources.GetObject("$this.MinimumSize")));
			this.Name = "CommandConsoleMain";
			this.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("$this.RightToLeft")));
			this.StartPosition = ((System.Windows.Forms.FormStartPosition)(resources.GetObject("$this.StartPosition")));
			this.Text = resources.GetString("$this.Text");
			this.toolTip.SetToolTip(this, resources.GetString("$this.ToolTip"));
			this.Closing += new System.ComponentModel.CancelEventHandler(this.CommandConsoleMain_Closing);
			this.Load += new EventHandler(this.CommandConsoleMain_Load);
			this.auditViewersTabControl.ResumeLayout(false);
			this.reportTabPage.ResumeLayout(false);
			this.navBar.ResumeLayout(false);
			this.auditsNavigationPanel.ResumeLayout(false);
			this.panel2.ResumeLayout(false);
			this.auditsNavPanelTop.ResumeLayout(false);
			this.hostsNavigationPane.ResumeLayout(false);
			this.hostsNavigatorPanel.ResumeLayout(false);
			this.topSandBarDock.ResumeLayout(false);
			this.detailPanel.ResumeLayout(false);
			this.viewersContainerPanel.ResumeLayout(false);
			this.viewersPanel.ResumeLayout(false);
			this.hostAuditSummryPanel.ResumeLayout(false);
			this.hostAuditsPanel.ResumeLayout(false);
			this.hostRightPanel.ResumeLayout(false);
			this.auditsRightPanel.ResumeLayout(false);
			this.panel3.ResumeLayout(false);
			this.panel4.ResumeLayout(false);
			this.hostsPanel.ResumeLayout(false);
			this.allHostsRightPanel.ResumeLayout(false);
			this.panel1.ResumeLayout(false);
			this.auditsPanel.ResumeLayout(false);
			this.ResumeLayout(false);
		}
	}
}
