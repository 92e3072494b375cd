/*
 * Event handlers for the main console form route menu, toolbar, hosts-tree and audit-list actions
 * to the shared model and to the form's refresh routines, and report results through Status.
 * Import and export work on the active data viewer when it implements the matching interface.
 * Import falls back to the model's host audit store, and both import and export use only the first
 * DataFileInfo the target lists. Host-audit command events may arrive off the UI thread, so each
 * handler re-invokes itself on the UI thread before it updates the model's command collection, the
 * audit's stored state and the audit views. RefreshData pushes a refresh down to the active
 * viewer, the model, the hosts list and the focused control or selected tab, then raises
 * DataRefreshed.
 */
using System;
using System.Windows.Forms;
using System.ComponentModel;
using System.Reflection;
using TD.SandBar;
using TD.Eyefinder;
using MibeNo.Foundation;
using MibeNo.UI;
using MibeNo.Framework;
using log4net;

namespace MibeNo
{
    public partial class CommandConsoleMain : System.Windows.Forms.Form,
        MibeNo.Foundation.IRefreshableData,
        MibeNo.Foundation.IContextSource,
        MibeNo.Foundation.IRuntimeVariablesProvider,
        FirstResponseModel.ICredentialsUI
    {
        /// <summary>
        /// One logger shared by all instances, named after the declaring type found through
        /// reflection.
        /// </summary>
        private static readonly log4net.ILog log = log4net.LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);
		/// <summary>
		/// Raised last in RefreshData, after the viewer, model, hosts and focused control have
		/// refreshed, so subscribers see reloaded data.
		/// </summary>
		public event EventHandler DataRefreshed;
		private delegate void StatusHandler(object value);

        /// <summary>
        /// Switches to the all-hosts layout: the audits panel and the single-host right panel are
        /// hidden, and the hosts panel, the all-hosts right panel and the hosts context menu item
        /// are shown. Used after a group is selected in the hosts tree.
        /// </summary>
        private void ShowAllHostsView()
        {
            this.auditsPanel.Visible = false;
            this.hostsPanel.Visible = true;
            this.allHostsRightPanel.Visible = true;
            this.hostRightPanel.Visible = false;
            this.hostsContextMenuBarItem.Visible = true;
        }

        private void ShowHelp()
        {
            try
            {
                // The configured HelpUrl goes through the model's Variables.Resolve before use. A
                // failure while resolving or opening the viewer lands in the catch below and is
                // shown through Status instead of propagating.
                string path = this.model.Variables.Resolve(this.model.Settings.HelpUrl);
                this.Status("Loading help");
                Help.ShowHelp(this, path);
                this.Status("See the help viewer for more information.");
            }
            catch (Exception ex)
            {
                this.Status(ex);
            }
        }

        /// <summary>
        /// Builds an import command through the model, wires its events, then starts it. Progress
        /// messages go to Status, and Finished reloads hosts and host audits through
        /// import_Finished. The method is virtual so a derived form can change how a chosen path is
        /// imported.
        /// </summary>
        protected virtual void ImportFromPath(string path, MibeNo.Foundation.DataFileInfo dfi, MibeNo.Foundation.IImportableData id)
        {
            this.Status("Importing " + path);
            MibeNo.Foundation.Command importCommand = this.model.GetImportDataCommand(path, dfi, id);
            // Handlers are attached before Start, so events the command raises while Start is
            // still running reach this form.
            importCommand.Progress += new EventHandler(import_Progress);
            importCommand.Finished += new EventHandler(import_Finished);
            importCommand.Start(false);

            this.Status("Imported " + path); 
        }

        /// <summary>
        /// Sets up the open-file dialog from the DataFileInfo: title, filter and initial filter
        /// index. Multiselect is off because only FileName is read. Cancelling the dialog imports
        /// nothing.
        /// </summary>
        private void ShowImportSingleFile(MibeNo.Foundation.IImportableData id, MibeNo.Foundation.DataFileInfo dfi)
        {
            this.openFileDialog.Title = dfi.DisplayName;
            this.openFileDialog.Filter = dfi.ExtensionFilter;
            this.openFileDialog.FilterIndex = dfi.ExtensionFilterIndex;
            this.openFileDialog.Multiselect = false;
            if (DialogResult.OK == this.openFileDialog.ShowDialog(this))
            {
                string path = this.openFileDialog.FileName;
                this.ImportFromPath(path, dfi, id);
            }
        }

        /// <summary>
        /// Lets the user pick an existing folder, with the new-folder button hidden, and imports
        /// it. Cancelling imports nothing.
        /// </summary>
        private void ShowImportFolder(MibeNo.Foundation.IImportableData id, MibeNo.Foundation.DataFileInfo dfi)
        {
            folderBrowserDialog.Description = id.ImportableDataDisplayName;
            folderBrowserDialog.ShowNewFolderButton = false;
            if (DialogResult.OK == this.folderBrowserDialog.ShowDialog(this))
            {
                string path = this.folderBrowserDialog.SelectedPath;
                this.ImportFromPath(path, dfi, id);
            }
        }

        /// <summary>
        /// Picks the import target: the active data viewer if it is IImportableData, otherwise the
        /// model's host audit store. It returns silently when neither qualifies or when the target
        /// lists no importable file types (null or empty array).
        /// </summary>
        private void ShowImport()
        {
            try
            {
                MibeNo.Foundation.IImportableData id = this.ActiveDataViewer as MibeNo.Foundation.IImportableData;
                if (id == null)
                {
                    id = this.model.HostAuditStore as MibeNo.Foundation.IImportableData;
                }
				if (id == null)
				{
					return;
				}

				if (id.ImportableDataFiles == null)
				{
					return;
				}
				if (id.ImportableDataFiles.Length < 1)
				{
					return;
				}

                // Only the first listed file type is used; any further entries are ignored here.
                MibeNo.Foundation.DataFileInfo dfi = id.ImportableDataFiles[0];

                // The first entry's SelectMode picks the dialog: the folder browser for
                // SingleFolder, the file dialog for SingleFile. Any other mode only posts a status
                // message.
                switch (dfi.SelectMode)
                {
                    case DataFileInfo.FileSelectMode.SingleFolder:
                        this.ShowImportFolder(id, dfi);
                        break;
                    case DataFileInfo.FileSelectMode.SingleFile:
                        this.ShowImportSingleFile(id, dfi);
                        break;
                    default:
                        this.Status("Import is not supported for the current item.");
                        break;
                }
            }
            catch (Exception ex)
            {
                // Errors from the dialogs or the import are shown through Status rather than
                // escaping the menu handler.
                this.Status(ex);
            }
		}

		/// <summary>
		/// Exports the active viewer's data to a file the user picks, then offers to open it.
		/// Nothing happens when the active viewer is not IExportableData.
		/// </summary>
		private void ShowExport()
		{
			// A fresh RuntimeVariables, filled by this form's UpdateRuntimeVariables, is used only
			// to resolve the suggested file name below.
			MibeNo.Foundation.RuntimeVariables variables = new MibeNo.Foundation.RuntimeVariables();
			this.UpdateRuntimeVariables(variables);
			
			try
			{
                MibeNo.Foundation.IExportableData ied = this.ActiveDataViewer as MibeNo.Foundation.IExportableData;
				if (ied != null)
				{
					this.saveFileDialog.Title = "Export " + ied.ExportableDataDisplayName;

                    // dfi stays null when the viewer lists no export formats. The dialog then
                    // keeps the filter and file name left from its last use, and ExportData
                    // receives null.
                    DataFileInfo dfi = null;
                    if (ied.ExportableDataFiles != null && ied.ExportableDataFiles.Length > 0)
                    {
                        dfi = ied.ExportableDataFiles[0];
                        this.saveFileDialog.Filter = dfi.ExtensionFilter;
                        this.saveFileDialog.FilterIndex = dfi.ExtensionFilterIndex;
                        this.saveFileDialog.ValidateNames = true;
                        this.saveFileDialog.FileName = variables.Resolve(dfi.SuggestedFileName);
                    }

					if (DialogResult.OK == this.saveFileDialog.ShowDialog(this))
					{
						string exportToPath = this.saveFileDialog.FileName;
						this.Status("Exporting to " + exportToPath);
                        if (dfi != null)
                        {
                            // The filter index the user ended on is written back into the
                            // DataFileInfo passed to ExportData. The same object's index seeds
                            // FilterIndex the next time the dialog is set up from it.
                            dfi.ExtensionFilterIndex = this.saveFileDialog.FilterIndex;
                        }
                        ied.ExportData(exportToPath, true, dfi);
						this.Status("Finished Exporting to " + exportToPath);

						// The paired "\r" characters put a blank line above and below the path in
						// the message box.
						DialogResult dr = MessageBox.Show(this, string.Format(
							"Would you like to open the exported file\r\r{0}\r\rin its default application now?",
							exportToPath), "Open Exported File",
							MessageBoxButtons.YesNo, MessageBoxIcon.Question);

						if ( DialogResult.Yes == dr )
						{
							this.Status("Opening " + exportToPath);
							// Process.Start on a file path opens it with the application
							// associated with its extension.
							System.Diagnostics.Process.Start(exportToPath);
							this.Status("See external viewer for " + exportToPath);
						}
					}
				}
			}
			catch (Exception ex)
			{
				this.Status(ex);
			}
		}

        /// <summary>
        /// Only when the event carries no Group does CurrentHost take the event's host; a real
        /// group selection leaves CurrentHost as it was. Event args of any other type are ignored.
        /// </summary>
        private void hostsTreeView1_GroupSelected(object sender, System.EventArgs e)
		{
            MibeNo.UI.HostsTreeView.HostEventArgs ea = e as MibeNo.UI.HostsTreeView.HostEventArgs;
            if (ea == null)
            {
                return;
            }
            if (ea.Group == null)
            {
                this.CurrentHost = ea.Host;
            }
		}

        /// <summary>
        /// Adds the new host name to the model, saves settings and reloads the hosts list. An
        /// ApplicationException from any of these steps sets Cancel on the event args, which the
        /// tree view can read once the handler returns, and is reported through Status. Other
        /// exception types are not caught here.
        /// </summary>
        private void hostsTreeView1_HostAdded(object sender, System.EventArgs e)
        {
            MibeNo.UI.HostsTreeView.HostEventArgs ea = e as MibeNo.UI.HostsTreeView.HostEventArgs;
            if (ea == null)
            {
                return;
            }
            try
            {
                this.model.AddHost(ea.Host.HostName);
                this.model.SaveSettings();
                this.RefreshHosts(true);
            }
            catch (ApplicationException aex)
            {
                ea.Cancel = true;
                this.Status(aex);
            }
        }

        /// <summary>
        /// Updates CurrentHost from the selected tree node; the view switch happens separately in
        /// AfterHostSelected.
        /// </summary>
        private void hostsTreeView1_HostSelected(object sender, System.EventArgs e)
		{
            MibeNo.UI.HostsTreeView.HostEventArgs ea = e as MibeNo.UI.HostsTreeView.HostEventArgs;
            if (ea == null)
            {
                return;
            }
            this.CurrentHost = ea.Host;
        }

        private void hostsTreeView1_AfterHostSelected(object sender, System.EventArgs e)
		{
			this.ShowHostAuditsView();
		}

        private void hostsTreeView1_AfterGroupSelected(object sender, System.EventArgs e)
		{
            this.ShowAllHostsView();
		}

        /// <summary>
        /// The host from the event becomes CurrentHost before ShowDeleteHost runs, because that
        /// method takes no host argument.
        /// </summary>
        private void hostsTreeView1_DeleteHostRequested(object sender, System.EventArgs e)
        {
            MibeNo.UI.HostsTreeView.HostEventArgs ea = e as MibeNo.UI.HostsTreeView.HostEventArgs;
            if (ea == null)
            {
                return;
            }
            this.CurrentHost = ea.Host;
            this.ShowDeleteHost();
        }

        /// <summary>
        /// Forwards messages from the status provider to this form's status display; args of other
        /// types are ignored.
        /// </summary>
        private void statusProvider_StatusChanged(object sender, System.EventArgs e)
        {
            MibeNo.UI.StatusChangedEventArgs ea = e as MibeNo.UI.StatusChangedEventArgs;
            if (ea == null)
            {
                return;
            }
            this.Status(ea.StatusMessage);
        }

        /// <summary>
        /// The active viewer goes to UpdateSelection first (as null when it is not IUpdatableData),
        /// then the report and the current tab page refresh. Virtual so a derived form can extend
        /// what follows a new audit selection.
        /// </summary>
        protected virtual void OnHostAuditSelected()
        {
            this.UpdateSelection(this.ActiveDataViewer as MibeNo.Foundation.IUpdatableData, true);
            this.RefreshReport();
            this.RefreshCurrentTabPage();
        }

        private void hostAuditCollectionEditor_SelectedHostAuditChanged(object sender, PropertyChangedEventArgs e)
		{
            OnHostAuditSelected();
		}

        /// <summary>
        /// On a tab change the viewer from ActiveDataViewer goes through UpdateSelection first.
        /// Then the viewer, the tab page and the report refresh, in that order.
        /// </summary>
        private void auditViewersTabControl_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            this.UpdateSelection(this.ActiveDataViewer, true);
            this.RefreshActiveDataViewer();
            this.RefreshCurrentTabPage();
            this.RefreshReport();
        }

        private void deploy_Failed(object sender, System.EventArgs e)
        {
            this.Status(e);
        }

        private void hostAuditCommand_Progress(object sender, System.EventArgs e)
		{
            // Progress arrives on the audit's worker thread; like Started, Finished and Failed, the
            // handler re-enters itself on the UI thread before it touches the lists.
            if (this.InvokeRequired)
            {
                // Invoke is synchronous, so the worker thread waits here until the UI-thread call
                // of this handler has finished.
                this.Invoke(new KeepParamsEventHandler(this.hostAuditCommand_Progress),
                    new object[2] { sender, e });
                return;
            }
            // sender is passed as a HostAuditCommand, or as null when it is some other type.
            this.model.UpdateAuditCommandsCollection(sender as MibeNo.Foundation.HostAuditCommand);
            this.RefreshAudits(false);
        }

        private void deploy_Progress(object sender, System.EventArgs e)
		{
			this.Status(e);
		}

        private void import_Progress(object sender, System.EventArgs e)
        {
            this.Status(e);
        }

        /// <summary>
        /// Failed, like Finished, restores the default cursor, so the wait cursor set by Started is
        /// cleared whichever way loading ends.
        /// </summary>
        private void loadAuditData_Failed(object sender, System.EventArgs e)
        {
            this.Cursor = Cursors.Default;
            this.Status(e);
        }

        private void loadAuditData_Started(object sender, System.EventArgs e)
        {
            this.Cursor = Cursors.WaitCursor;
            this.Status(e);
        }

        private void loadAuditData_Finished(object sender, System.EventArgs e)
        {
            this.Cursor = Cursors.Default;
            this.Status(e);
        }

        private void loadAuditData_Progress(object sender, System.EventArgs e)
        {
            this.Status(e);
        }

        /// <summary>
        /// Handles an audit command starting. After moving to the UI thread it records the command
        /// with the model, marks its audit Running in the store, then refreshes the active-audits
        /// and audit lists and posts the event to Status.
        /// </summary>
        private void hostAuditCommand_Started(object sender, System.EventArgs e)
        {
            log.Debug("hostAuditCommand_Started:" + e.ToString());
            
            // Ensure we're on the right thread.
            if (this.InvokeRequired)
            {
                this.Invoke(new KeepParamsEventHandler(this.hostAuditCommand_Started),
                    new object[2] { sender, e });
                return;
            }

            this.model.UpdateAuditCommandsCollection(sender as MibeNo.Foundation.HostAuditCommand);
            
            // Update any related data for the command.
            MibeNo.Foundation.HostAuditCommand hac = sender as MibeNo.Foundation.HostAuditCommand;
            if (hac != null)
            {
                // The new state is saved through the store, so views reading from the store show
                // the audit as running.
                hac.HostAudit.State = MibeNo.Foundation.HostAudit.HostAuditState.Running;
                this.model.HostAuditStore.UpdateHostAudit(hac.HostAudit);
            }

            this.RefreshActiveAudits();
            this.RefreshAudits(false);
            this.Status(e);
        }

        /// <summary>
        /// Handles an audit command finishing. The audit is marked Finished and given the command's
        /// elapsed time as its Duration, then saved. A full RefreshData(true) follows, but only
        /// when sender is a HostAuditCommand. The active-audits, host-audits and audit lists are
        /// refreshed in every case.
        /// </summary>
        private void hostAuditCommand_Finished(object sender, System.EventArgs e)
        {
            log.Debug("hostAuditCommand_Finished:" + e.ToString());
            
            // Ensure we're on the right thread.
            if (this.InvokeRequired)
            {
                this.Invoke(new KeepParamsEventHandler(this.hostAuditCommand_Finished),
                    new object[2] { sender, e });
                return;
            }

			this.model.UpdateAuditCommandsCollection(sender as MibeNo.Foundation.HostAuditCommand);
			
			// Update any related data for the command.
            MibeNo.Foundation.HostAuditCommand hac = sender as MibeNo.Foundation.HostAuditCommand;
            if (hac != null)
            {
                hac.HostAudit.State = MibeNo.Foundation.HostAudit.HostAuditState.Finished;
                // Duration copies the command's Elapsed at the moment the Finished event is
                // handled.
                hac.HostAudit.Duration = hac.Elapsed;
                this.model.HostAuditStore.UpdateHostAudit(hac.HostAudit);
			
                this.RefreshData(true);
            }

            this.RefreshActiveAudits();
            this.RefreshHostAudits(true);
            this.RefreshAudits(false);
            this.Status(e);
		}
        
        /// <summary>
        /// Handles an audit command failing. The audit is marked Cancelled with its elapsed
        /// Duration. The DeleteFailedAudits setting then decides whether it is removed from the
        /// store or saved with that state.
        /// </summary>
        private void hostAuditCommand_Failed(object sender, System.EventArgs e)
        {
            log.Debug("hostAuditCommand_Failed:" + e.ToString());
            
            // Ensure we're on the right thread.
            if (this.InvokeRequired)
            {
                this.Invoke(new KeepParamsEventHandler(this.hostAuditCommand_Failed),
                    new object[2] { sender, e });
                return;
            }
            
            this.model.UpdateAuditCommandsCollection(sender as MibeNo.Foundation.HostAuditCommand);
			
			// Update any related data for the command.
            MibeNo.Foundation.HostAuditCommand hac = sender as MibeNo.Foundation.HostAuditCommand;
            if (hac != null)
            {
                hac.HostAudit.State = MibeNo.Foundation.HostAudit.HostAuditState.Cancelled;
                hac.HostAudit.Duration = hac.Elapsed;
                if (this.model.Settings.DeleteFailedAudits)
                {
                    // The store identifies an audit by its host name together with its timestamp.
                    this.model.HostAuditStore.DeleteHostAudit(hac.HostAudit.HostName, hac.HostAudit.TimeStamp);
                }
                else
                {
                    this.model.HostAuditStore.UpdateHostAudit(hac.HostAudit);
                }
            }
            // The failing activity's name and exception go to the error log before the views
            // refresh.
            FailedEventArgs fea = e as FailedEventArgs;
            log.Error(fea.SourceActivity.Name, fea.Exception);
            this.RefreshHostAudits(true);
            this.RefreshActiveAudits();
            this.RefreshAudits(false);
            this.Status(e);
        }
        
        /// <summary>
        /// Shows "&lt;activity name&gt;..." when an activity starts; args that are not
        /// ActivityEventArgs are ignored.
        /// </summary>
        private void Working_Started(object sender, System.EventArgs e)
        {
            ActivityEventArgs aea = e as ActivityEventArgs;
            if (aea != null)
            {
                this.Status(aea.SourceActivity.Name + "...");
            }
        }

        private void Working_Finished(object sender, System.EventArgs e)
        {
            ActivityEventArgs aea = e as ActivityEventArgs;
            if (aea != null)
            {
                // Elapsed seconds are formatted to one decimal place. An activity named Load
                // running 12.06 seconds shows "Load took 12.1 seconds".
                this.Status(string.Format("{0} took {1:0.0} seconds", aea.SourceActivity.Name, aea.SourceActivity.Elapsed.TotalSeconds));
            }
        }

        /// <summary>
        /// Refreshes every data source the form knows of, in a fixed order: the active viewer if it
        /// is refreshable, then the model, then the hosts list, then the focused control or
        /// selected tab, and last DataRefreshed. The reload flag is passed through unchanged to
        /// each.
        /// </summary>
        public void RefreshData(bool reload)
        {
            if (this.ActiveDataViewer is MibeNo.Foundation.IRefreshableData)
            {
                ((MibeNo.Foundation.IRefreshableData)this.ActiveDataViewer).RefreshData(reload);
            }

            this.model.RefreshData(reload);
            // The hosts list is rebuilt only on a full reload; a light refresh (reload false)
            // leaves it alone.
            if (reload)
            {
                this.RefreshHosts(reload);
            }

            // update anything else that needs refreshing.
            MibeNo.Foundation.IRefreshableData c = this.ActiveControl as MibeNo.Foundation.IRefreshableData;
            // The focused control wins; the selected tab is used only when the focused control is
            // not IRefreshableData.
            if (c == null)
            {
                c = this.auditViewersTabControl.SelectedTab as MibeNo.Foundation.IRefreshableData;
            }
            if (c != null)
            {
                c.RefreshData(reload);
            }
            // An event with no subscribers is null, so it is checked before raising.
            if (this.DataRefreshed != null)
            {
                this.DataRefreshed(this, EventArgs.Empty);
            }
        }

        /// <summary>
        /// Context exposed to IContextSource consumers: the form's current host field, which can be
        /// null.
        /// </summary>
        public object SelectedContext
        {
            get
            {
                return this.currentHost;
            }
        }

		/// <summary>
		/// Fills the hosts tree once the form loads.
		/// </summary>
		private void CommandConsoleMain_Load(object sender, System.EventArgs e)
		{
            this.RefreshHosts(true);
        }

		private void searchComboBox_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
		{
			// Enter runs a search only for a non-empty query. Handled is set for every Enter, so
			// the combo box does no further processing of that keystroke.
			if (e.KeyChar == '\r')
			{
				if (this.searchComboBox.QueryText != string.Empty)
				{
					this.Search(searchComboBox.QueryText);
				}
				e.Handled = true;
			}
		}

		/// <summary>
		/// Before the window closes, UpdateSelection runs for the audit collection editor, then the
		/// focused control, then the active viewer. It does not cancel the close.
		/// </summary>
		private void CommandConsoleMain_Closing(object sender, System.ComponentModel.CancelEventArgs e)
		{
			this.UpdateSelection(this.hostAuditCollectionEditor, true);
			this.UpdateSelection(this.ActiveControl as MibeNo.Foundation.IUpdatableData, true);
			this.UpdateSelection(this.ActiveDataViewer as MibeNo.Foundation.IUpdatableData, true);
		}

		private void exitButtonItem_Activate(object sender, System.EventArgs e)
		{
			this.Close();
		}

		private void helpButtonItem_Activate(object sender, System.EventArgs e)
		{
			this.ShowHelp();
		}

        private void navBar_SelectedPaneChanged(object sender, System.EventArgs e)
        {
            this.RefreshView();
        }

		private void hostsRefreshMenu_Click(object sender, System.EventArgs e)
		{
            this.RefreshData(true);
		}

        private void hostAuditDeleteMenu_Click(object sender, System.EventArgs e)
        {
            this.ShowDeleteHostAudit();
        }

		private void responseExpertHelpMenuButtonItem_Activate(object sender, System.EventArgs e)
		{
			this.expertForm.Show();
		}

        private void hostStartNewAuditMenu_Click(object sender, System.EventArgs e)
        {
            this.QueueDefaultAudit(true);
        }

        private void hostQueueNewAuditMenu_Click(object sender, System.EventArgs e)
        {
            this.QueueDefaultAudit(false);
        }

        /// <summary>
        /// Runs UpdateSelection for the active viewer and then the focused control, each passed as
        /// null when not IUpdatableData, and posts a fixed confirmation message.
        /// </summary>
        private void saveMenuButtonItem_Activate(object sender, System.EventArgs e)
        {
            this.UpdateSelection(this.ActiveDataViewer as MibeNo.Foundation.IUpdatableData, true);
			this.UpdateSelection(this.ActiveControl as MibeNo.Foundation.IUpdatableData, true);
			this.Status(string.Format("Saved changes to flags, notes, reports."));
        }

        private void openMenuButtonItem_Activate(object sender, System.EventArgs e)
        {
            this.ShowImport();
        }

        private void exportMenuButtonItem_Activate(object sender, System.EventArgs e)
        {
            this.ShowExport();
        }

        private void refreshButtonItem_Activate(object sender, System.EventArgs e)
        {
			// The toolbar refresh passes reload false, so the hosts list is not rebuilt; the hosts
			// refresh menu passes true.
			this.RefreshData(false);
        }

        private void deployButtonItem_Activate(object sender, System.EventArgs e)
        {
            this.ShowDeploy();
        }

		private void exportMenu_Activate(object sender, System.EventArgs e)
		{
            this.ShowExport();
		}

        private void clearFindButton_Activate(object sender, System.EventArgs e)
        {
            this.ClearSearch();
        }

		/// <summary>
		/// Modal dialog shown without an owner window.
		/// </summary>
		private void flagSummaryMenuButtonItem_Activate(object sender, System.EventArgs e)
		{
			SummaryInformationForm form = new SummaryInformationForm();
			form.ShowDialog();
		}

		private void aboutButtonItem_Activate(object sender, System.EventArgs e)
		{
			AboutBox form = new AboutBox();
			form.ShowDialog();
		}

		private void cutMenuButtonItem_Activate(object sender, System.EventArgs e)
		{
			
		}

		private void copyMenuButtonItem_Activate(object sender, System.EventArgs e)
		{
			
		}

		private void pasteMenuButtonItem_Activate(object sender, System.EventArgs e)
		{
			
		}

		private void errorInfoButtonItem_Activate(object sender, System.EventArgs e)
		{
			// Acts only when the button's Tag holds an Exception. It shows the full exception text
			// including the stack trace, hides the button and passes null to Status.
			Exception x = this.errorInfoButtonItem.Tag as Exception;
			if( x != null )
			{
				MessageBox.Show(this, x.ToString(), "Error Information");
				this.errorInfoButtonItem.Visible = false;
                this.Status(null);
			}
		}

        private void startAuditButtonItem_Activate(object sender, System.EventArgs e)
        {

        }

        private void testCommandButtonItem_Activate(object sender, System.EventArgs e)
        {
        }

        private void addHostMenuButtonItem_Activate(object sender, System.EventArgs e)
        {
            this.ShowAddHost();
        }

        private void deleteHostMenuButtonItem_Activate(object sender, System.EventArgs e)
        {
            this.ShowDeleteHost();
        }

        private void deleteAuditMenuButtonItem_Activate(object sender, System.EventArgs e)
        {
            this.ShowDeleteHostAudit();
        }

        private void hostCollectionViewer1_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            this.RefreshDataControls();
        }

        private void startDefaultAuditMenuButtonItem_Activate(object sender, System.EventArgs e)
        {
            this.QueueDefaultAudit(true);
        }

        private void queueDefaultAuditMenuButtonItem_Activate(object sender, System.EventArgs e)
        {
            this.QueueDefaultAudit(false);
        }

        /// <summary>
        /// Runs the CustomScript stored in the clicked item's Tag; items without one are ignored.
        /// The audit starts now only when the item's parent menu is tagged with the string "start";
        /// otherwise it is queued. For example, an item under a parent tagged "start" leads to
        /// QueueCustomHostAudit(cs, true).
        /// </summary>
        private void customScriptMenuButtonItem_Activate(object sender, System.EventArgs e)
        {
            ToolbarItemBase tib = sender as ToolbarItemBase;
            if (tib == null)
            {
                return;
            }
            CustomScript cs = tib.Tag as CustomScript;
            if (cs == null)
            {
                return;
            }
            MenuButtonItem mbi = sender as MenuButtonItem;
            bool start = false;
            if (mbi != null && mbi.Parent != null)
            {
                start = (string)((MenuItemBase)mbi.Parent).Tag == "start";
            }
            this.QueueCustomHostAudit(cs, start);
        }

        private void startDropDownMenuItem_Activate(object sender, System.EventArgs e)
        {
            QueueDefaultAudit(true);
        }

        private void settingsMenuButtonItem_Activate(object sender, System.EventArgs e)
        {
            ShowSettings();
        }

        /// <summary>
        /// Switches the navigation bar to the audits pane.
        /// </summary>
        private void activeAuditsButtonItem_Activate(object sender, System.EventArgs e)
        {
            this.navBar.SelectedPane = this.auditsNavigationPanel;
        }

        private void auditDataViewer_StatusChanged(object sender, System.EventArgs e)
        {
            MibeNo.UI.StatusChangedEventArgs ea = e as MibeNo.UI.StatusChangedEventArgs;
            if (ea == null)
            {
                return;
            }
            this.Status(ea.StatusMessage);
        }

        /// <summary>
        /// After an import completes, the hosts list and host audits are reloaded with reload true.
        /// </summary>
        private void import_Finished(object sender, EventArgs e)
        {
            this.RefreshHosts(true);
            this.RefreshHostAudits(true);
        }

        private void hostAuditCommandTreeViewer_AfterSelect(object sender, TreeViewEventArgs e)
        {
            this.RefreshAudits(true);
        }

        private void hostAuditCommandListView1_SelectedIndexChanged(object sender, EventArgs e)
        {
            this.RefreshAuditControls();
        }

        /// <summary>
        /// Starts only the selected commands that are still queued; the others are skipped. The
        /// audit list is then refreshed.
        /// </summary>
        private void startQueuedAuditsButtonItem_Activate(object sender, EventArgs e)
        {
			foreach (MibeNo.Foundation.HostAuditCommand hac in hostAuditCommandListView1.SelectedHostAuditCommands)
			{
				if (hac.IsQueued)
				{
					hac.Start();
				}
			}
			RefreshAudits(false);
        }

		/// <summary>
		/// Selected queued commands are disabled rather than stopped, and the others are stopped.
		/// The audit list is then refreshed.
		/// </summary>
		private void cancelQueuedAuditsButtonItem_Activate(object sender, EventArgs e)
		{
			foreach (MibeNo.Foundation.HostAuditCommand hac in hostAuditCommandListView1.SelectedHostAuditCommands)
			{
				if (hac.IsQueued)
				{
					hac.IsEnabled = false;
				}
				else
				{
					hac.Stop();
				}
			}
			RefreshAudits(false);
		}

        private void clearHostAuditsMenuButtonItem_Activate(object sender, EventArgs e)
        {
            
        }
    }
}
