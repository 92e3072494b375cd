/*
 * A main window that takes a FirstResponseModel, registers itself with the model as its
 * credentials UI, builds its controls, and then refreshes its view. The field initializers run
 * before the constructor body, so the settings-based flags and the expert form exist before any
 * control setup starts. The form owns the model it receives: disposing the form clears its data
 * bindings and disposes that model as well. Most of the fields below are toolbar, menu, panel and
 * viewer controls of the window.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Security.Principal;
using TD.SandBar;
using MibeNo.UI;
using MibeNo.Foundation;

namespace MibeNo
{
    /// <summary>
    /// Summary description for CommandConsole.
    /// </summary>
    public partial class CommandConsoleMain : System.Windows.Forms.Form, 
        IRefreshableData,
        IContextSource,
        IRuntimeVariablesProvider,
        FirstResponseModel.ICredentialsUI
    {
        private MibeNo.UI.FlatTabControl auditViewersTabControl;
        private TD.SandBar.MenuBar menuBar2;
        private TD.SandBar.SandBarManager sandBarManager1;
        private TD.SandBar.ToolBarContainer leftSandBarDock;
        private TD.SandBar.ToolBarContainer rightSandBarDock;
        private TD.SandBar.ToolBarContainer bottomSandBarDock;
        private TD.SandBar.ToolBarContainer topSandBarDock;
        private TD.Eyefinder.NavigationBar navBar;
        private System.Windows.Forms.Panel detailPanel;
        private System.Windows.Forms.Panel hostsNavigatorPanel;
        private System.Windows.Forms.Panel hostAuditSummryPanel;
        private System.Windows.Forms.Splitter summaryDetailSplitter;
        private System.Windows.Forms.Splitter navigationDetailSplitter;
        private System.Windows.Forms.Panel viewersContainerPanel;
        private System.Windows.Forms.Panel viewersPanel;
        private TD.Eyefinder.NavigationPane hostsNavigationPane;
        private TD.SandBar.ToolBar auditDataToolbar;
        private TD.SandBar.MenuButtonItem exitButtonItem;
        private TD.SandBar.MenuButtonItem helpButtonItem;
        private TD.Eyefinder.HeaderControl hostAuditsHeaderControl;
        private System.Windows.Forms.Panel hostAuditsPanel;
        private System.Windows.Forms.ToolTip toolTip;
        private MibeNo.UI.HostAuditCollectionEditor hostAuditCollectionEditor;
        private TD.SandBar.MenuButtonItem responseExpertHelpMenuButtonItem;
        private MibeNo.UI.HostAuditReportEditor hostAuditReportEditor1;
        private System.Windows.Forms.TabPage reportTabPage;
        private System.Windows.Forms.SaveFileDialog saveFileDialog;
        private TD.SandBar.MenuButtonItem cutMenuButtonItem;
        private TD.SandBar.MenuButtonItem copyMenuButtonItem;
        private TD.SandBar.MenuButtonItem pasteMenuButtonItem;
        private TD.SandBar.ToolBar dataToolBar;
        private TD.SandBar.ButtonItem refreshButtonItem;
        private TD.SandBar.LabelItem findLabelItem;
        private TD.SandBar.MenuBarItem fileMenuBarItem;
        private TD.SandBar.MenuBarItem editMenuBarItem;
        private TD.SandBar.MenuBarItem viewMenuBarItem;
        private TD.SandBar.MenuBarItem helpMenuBarItem;
        private System.Windows.Forms.OpenFileDialog openFileDialog;
        private System.Windows.Forms.FolderBrowserDialog folderBrowserDialog;
        private TD.SandBar.MenuButtonItem aboutButtonItem;
        private System.Windows.Forms.ImageList toolImageList;
        private TD.SandBar.MenuBar menuBar;
        private TD.SandBar.ButtonItem clearFindButton;
        private TD.SandBar.MenuButtonItem flagSummaryMenuButtonItem;
            private TD.SandBar.ToolBar statusToolBar;
            private TD.SandBar.LabelItem statusLabelItem;
            private TD.SandBar.ButtonItem errorInfoButtonItem;
            private TD.SandBar.MenuButtonItem deployMenuButtonItem;
        private TD.SandBar.ButtonItem deleteHostButtonItem;
        private TD.SandBar.ButtonItem addHostButtonItem;
        private TD.SandBar.ToolBar hostAuditToolBar;
        private TD.SandBar.ButtonItem importButtonItem;
        private TD.SandBar.MenuButtonItem saveMenuButtonItem;
        private TD.SandBar.ButtonItem saveButtonItem;
        private TD.SandBar.MenuButtonItem importMenuButtonItem;
        private TD.SandBar.MenuButtonItem exportMenuButtonItem;
        private TD.SandBar.ButtonItem exportButtonItem;
        private TD.SandBar.ToolBar hostToolBar;
        private MibeNo.UI.HostAuditCommandTreeViewer hostAuditCommandTreeViewer;
        private TD.SandBar.DropDownMenuItem startDropDownMenuItem;
        private System.Windows.Forms.Panel allHostsRightPanel;
        private TD.Eyefinder.HeaderControl headerControl1;
        private System.Windows.Forms.Panel panel1;
        private MibeNo.UI.HostCollectionViewer hostCollectionViewer1;
            private TD.Eyefinder.NavigationPane auditsNavigationPanel;
        private MibeNo.UI.HostsTreeView hostsTreeView1;
            private System.Windows.Forms.Panel auditsRightPanel;
            private System.Windows.Forms.Panel hostRightPanel;
        private System.Windows.Forms.Panel hostsPanel;
            private System.Windows.Forms.Panel auditsPanel;
            private TD.SandBar.ContextMenuBarItem hostsContextMenuBarItem;
        private TD.SandBar.ContextMenuBarItem hostAuditsContextMenuBarItem;
        private TD.SandBar.MenuButtonItem addHostMenuButtonItem;
        private TD.SandBar.MenuButtonItem deleteHostMenuButtonItem;
        private TD.SandBar.MenuButtonItem startAuditMenuButtonItem;
        private TD.SandBar.MenuButtonItem queueAuditMenuButtonItem;
        private TD.SandBar.MenuButtonItem deleteAuditMenuButtonItem;
        private TD.SandBar.MenuButtonItem startDefaultAuditMenuButtonItem;
        private TD.SandBar.MenuButtonItem queueDefaultAuditMenuButtonItem;
            private TD.SandBar.ToolBar agentToolBar;
            private TD.SandBar.ButtonItem deployButtonItem;
            private System.Windows.Forms.Panel panel2;
            private System.Windows.Forms.Panel auditsNavPanelTop;
            private System.Windows.Forms.Label auditsNavPanelTitle;
            private TD.SandBar.MenuButtonItem settingsMenuButtonItem;
        private TD.SandBar.ButtonItem activeAuditsButtonItem;
        private TD.Eyefinder.HeaderControl auditsDetailHeader;
        private System.Windows.Forms.Panel panel3;
        private System.Windows.Forms.Panel panel4;
        private MibeNo.UI.HostAuditCommandListView hostAuditCommandListView1;
        private System.Windows.Forms.ColumnHeader columnHeader1;
        private System.Windows.Forms.ColumnHeader columnHeader2;
        private System.Windows.Forms.ColumnHeader columnHeader3;
        private System.Windows.Forms.ColumnHeader columnHeader4;
        private System.Windows.Forms.ColumnHeader columnHeader5;
        private System.Windows.Forms.ColumnHeader columnHeader6;
        private TD.SandBar.ToolBar auditsToolBar;
        private TD.SandBar.ButtonItem startQueuedAuditsButtonItem;
        private TD.SandBar.ButtonItem cancelQueuedAuditsButtonItem;
        private TD.SandBar.MenuButtonItem clearHostAuditsMenuButtonItem;
        /// <summary>
        /// Container for the form's components; Dispose checks it for null, because it is only
        /// present once something has assigned it.
        /// </summary>
        private System.ComponentModel.IContainer components;

        // Constructor
        public CommandConsoleMain(FirstResponseModel model) 
		    {
            // The model must not be null: the next line dereferences it, so a null argument throws
            // NullReferenceException before any control is built.
            this.model = model;
            // The form passes itself as the model's credentials UI, which works because the class
            // implements FirstResponseModel.ICredentialsUI. This is done before
            // InitializeComponent, so the link exists while the controls are still unbuilt.
            this.model.CredentialsUI = this;

            // Standard designer setup comes first, so the custom setup on the next line runs
            // against an already initialized form.
            InitializeComponent();

            InitializeCustomComponents();

            // The view is refreshed only after both setup steps, so it runs against fully
            // initialized controls.
            this.RefreshView();
        }
        protected override void Dispose( bool disposing )
        {
            // The disposing flag is true only on an explicit Dispose call, not from the finalizer.
            // Managed objects such as components and the model are released only in that case.
            if( disposing )
            {
                if (components != null) 
                {
                    components.Dispose();
                }
                // The form's own bindings are cleared before the model is disposed.
                this.DataBindings.Clear();
                // The form takes ownership of the model passed to its constructor, so callers must
                // not assume the model stays usable after the form is disposed. The null check
                // only covers a model field that was never assigned.
                if (this.model != null)
                {
                    this.model.Dispose();
                }
            }
            // The base class is disposed last, after this form's own resources, in both the
            // explicit and the finalizer path.
            base.Dispose( disposing );
        }

        private FirstResponseModel model;
        /// <summary>
        /// The value is read from Settings once per form instance, during field initialization. It
        /// falls back to false when the setting is absent, and is converted with Convert.ToBoolean.
        /// </summary>
        bool InvertSelectedTab = 
        	Convert.ToBoolean(
        	Settings.GetSetting(
        	"CommandConsoleMain.InvertSelectedTab", false));

        /// <summary>
        /// The value is read once per instance with a default of 500000 and converted with
        /// Convert.ToInt32. A later change to the setting does not affect a form that is already
        /// open.
        /// </summary>
        int progressDivisor =
        	Convert.ToInt32(
        	Settings.GetSetting(
        	"FirstResponse.ProgressDivisor", 500000));

        /// <summary>
        /// It starts as null, meaning no host is current when the form is first shown.
        /// </summary>
        private Host currentHost = null;

        /// <summary>
        /// It starts as null; no search box exists until something assigns one after construction.
        /// </summary>
        SearchComboBox searchComboBox = null;

		/// <summary>
		/// A new ExpertForm is created with every console instance, before the constructor body
		/// runs, whether or not it is ever shown.
		/// </summary>
		MibeNo.UI.ExpertForm expertForm =
			new MibeNo.UI.ExpertForm();

		/// <summary>
		/// It is declared as object, so code that uses it has to test or cast it to a concrete
		/// viewer type. It starts as null.
		/// </summary>
		private object activeDataViewer = null;

		/// <summary>
		/// The value is fixed at 12 in code and, unlike the two settings above, is not read from
		/// Settings.
		/// </summary>
		int missingImageIndex = 12;
		private System.EventHandler a;
    }
}
