/*
 * Acts as the refresh and status layer of the main console form. Status turns exceptions,
 * activity, failure and progress events, or any other value, into the status label text and the
 * error button. Most selection changes pass through RefreshSelection, which sets a viewer's
 * SelectedObject and then calls its RefreshData. Shared state lives in currentHost,
 * activeDataViewer and the host audit editor's selection. Setting CurrentHost reloads that host's
 * audits (ending in RefreshCurrentTabPage) and then RefreshDataControls, which enables toolbar and
 * menu items for the current host selection and active viewer. The rest queues, starts and deletes
 * audits and hosts, deploys agent files, edits settings and prompts for credentials.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using log4net;
using TD.SandBar;

using MibeNo.Foundation;
using MibeNo.UI;

namespace MibeNo
{
	public partial class CommandConsoleMain : System.Windows.Forms.Form, IRefreshableData, IContextSource, IRuntimeVariablesProvider, FirstResponseModel.ICredentialsUI
	{
	
		/// <summary>
		/// Works out the message from the runtime type of value, checking Exception,
		/// ActivityEventArgs, FailedEventArgs and ProgressEventArgs in that order; a later match
		/// overwrites msg from an earlier one.
		/// </summary>
		private void Status(object value)
		{
			// Controls may only be touched on the UI thread, so a call from another thread is
			// re-sent through Invoke with the same value, and this call returns without touching
			// anything.
			if (InvokeRequired)
			{
				StatusHandler statusChange = new StatusHandler(Status);
				this.Invoke(statusChange, new object[] { value });
				return;
			}
            // The error button is hidden at the start of every call, so it stays visible only
            // while the latest status is an exception or a failure.
            errorInfoButtonItem.Visible = false;
            string msg = null;

            Exception ex = value as Exception;
            if (ex != null)
            {
				log.Info(ex);
                msg = "Error:";
                errorInfoButtonItem.Visible = true;
                errorInfoButtonItem.Text =  ex.Message;
                // Tag keeps the exception object itself next to its message text on the button.
                errorInfoButtonItem.Tag = ex;
            }
            ActivityEventArgs af = value as ActivityEventArgs;
            if (af != null)
            {
                // The stopped check runs second, so for an activity reporting both states the
                // "finished" text wins.
                if( af.SourceActivity.IsActive )
                {
                    msg = af.SourceActivity.DisplayName + " started.";
                }
                if (af.SourceActivity.IsStopped)
                {
                    msg = af.SourceActivity.DisplayName + " finished.";
                    // The elapsed suffix is added only above one second; for example 2.345 seconds
                    // gives " (Took 2.3 seconds)", while 0.8 seconds adds nothing.
                    if( af.SourceActivity.Elapsed.TotalSeconds > 1 )
                    {
                        msg += string.Format(" (Took {0:0.0} seconds)", af.SourceActivity.Elapsed.TotalSeconds);
                    }
                }
            }
            FailedEventArgs ff = value as FailedEventArgs;
            if (ff != null)
            {
                // When the failure carries no exception the button keeps the generic "More
                // Information..." text and its Tag is set to null.
                msg = ff.SourceActivity.DisplayName + " failed";
                errorInfoButtonItem.Text = "More Information...";
                if (ff.Exception != null)
                {
                    errorInfoButtonItem.Text = ff.Exception.Message;
                }
                errorInfoButtonItem.Tag = ff.Exception;
                 errorInfoButtonItem.Visible = true;
            }
            ProgressEventArgs pf = value as ProgressEventArgs;
            if (pf != null )
            {
                // For example a DisplayName of "Loading" with StatusString "40%" gives "Loading
                // (40%)"; a null StatusString leaves just the name.
                msg = pf.DisplayName;
                if (pf.StatusString != null)
                {
                    msg += " (" + pf.StatusString + ")";
                }
            }

            // msg is still null for any value of another type, such as the plain strings passed by
            // other methods here; Convert.ToString gives an empty string for null.
            if (msg == null )
            {
                msg = Convert.ToString(value);
            }
            statusLabelItem.Text = msg;
			// Refreshing the owning toolbar makes the new text show without waiting for a later
			// repaint.
			statusLabelItem.ToolBar.Refresh();
		}

        /// <summary>
        /// Builds one menu item per script, in input order, with the script kept in Tag and every
        /// item wired to the same Activate handler; BadCustomScript entries get missingImageIndex
        /// as their image. An empty array gives an empty result.
        /// </summary>
        protected virtual ToolbarItemBase[] GetCustomScriptItems( CustomScript[] scripts )
        {
            ArrayList list = new ArrayList();
            foreach (CustomScript sf in scripts)
            {
                MenuButtonItem item = new MenuButtonItem(sf.DisplayName);
                item.Tag = sf;
                item.Activate += new EventHandler(customScriptMenuButtonItem_Activate);
                if (sf is BadCustomScript)
                {
                    item.ImageIndex = missingImageIndex;
                }
                list.Add(item);
            }
            // ArrayList.ToArray with the element type produces a typed ToolbarItemBase array that
            // AddRange can take.
            return (ToolbarItemBase[])list.ToArray(typeof(ToolbarItemBase));
        }
        /// <summary>
        /// GetCustomScriptItems is called once per menu, so each of the three menus gets its own
        /// item instances. Only the start drop-down is cleared first; items for the other two menus
        /// are added to whatever they already hold.
        /// </summary>
        protected virtual void InitializeCustomScripts()
        {
            CustomScript[] customScripts = model.GetCustomScripts();
            startDropDownMenuItem.Items.Clear();
            startDropDownMenuItem.Items.AddRange(GetCustomScriptItems(customScripts));
            startAuditMenuButtonItem.Items.AddRange(GetCustomScriptItems(customScripts));
            queueAuditMenuButtonItem.Items.AddRange(GetCustomScriptItems(customScripts));
        }
        /// <summary>
        /// Sets up docking, the search box, the audit viewer tabs and their event wiring, then the
        /// custom script menus. Layout is suspended for the whole setup and resumed in finally, so
        /// it resumes even if a step throws.
        /// </summary>
        protected virtual void InitializeCustomComponents()
        {
			try
			{
				this.SuspendLayout();
				auditsPanel.Dock = DockStyle.Fill;
				hostsPanel.Dock = DockStyle.Fill;
				auditsRightPanel.Dock = DockStyle.Fill;
				hostRightPanel.Dock = DockStyle.Fill;
				allHostsRightPanel.Dock = DockStyle.Fill;

				hostAuditReportEditor1.Model = model;
				hostAuditReportEditor1.StatusChanged += new EventHandler(statusProvider_StatusChanged);

				hostAuditCommandTreeViewer.Model = model;

				searchComboBox = new SearchComboBox();
				searchComboBox.DefaultText = "<enter search text>";
				searchComboBox.MinimumControlWidth = 145;
				searchComboBox.KeyPress += new KeyPressEventHandler(searchComboBox_KeyPress);
				// The search combo is inserted at index 1 of auditDataToolbar, after that
				// toolbar's first item.
				auditDataToolbar.Items.Insert(1, searchComboBox);

				PlatformDefinition platform = PlatformDefinition.Win32;
                FirstResponseUIBuilder build = new FirstResponseUIBuilder(platform);

                if (InvertSelectedTab)
                {
                    // The selected tab color is the inverse of the system active caption color,
                    // and is only set when InvertSelectedTab is true.
                    this.auditViewersTabControl.SelectedTabColor = ColorUtils.Invert(SystemColors.ActiveCaption);
                }

                // Any viewer that also implements IStatusProvider gets its StatusChanged event
                // wired here, before its tab page is added.
                IAuditDataViewer[] viewers = build.GetAuditDataViewers(model);
                foreach (IAuditDataViewer viewer in viewers)
                {
                    IStatusProvider sp = viewer as IStatusProvider;
                    if (sp != null)
                    {
                        sp.StatusChanged += new EventHandler(auditDataViewer_StatusChanged);
                    }
                }

                this.auditViewersTabControl.TabPages.AddRange(build.GetTabPages(viewers));

                foreach (TabPage tp in this.auditViewersTabControl.TabPages)
                {
                    tp.BackColor = SystemColors.InactiveCaptionText;
                }
				
                // Moves the first tab page to the end, so pages A, B, C become B, C, A. This
                // throws if the control has no pages at this point.
                TabPage page = this.auditViewersTabControl.TabPages[0];
				this.auditViewersTabControl.TabPages.RemoveAt( 0 );
				this.auditViewersTabControl.TabPages.Add( page );

                hostAuditCollectionEditor.DataRefreshed += new EventHandler(hostAuditCollectionEditor_DataRefreshed);

                InitializeCustomScripts();
			}
			finally
			{
				this.ResumeLayout();
			}
        }
        /// <summary>
        /// The model always receives the new variables; the current host audit and the active
        /// viewer receive them only when a host is selected and the editor has an audit selected.
        /// </summary>
        public void UpdateRuntimeVariables(RuntimeVariables variables)
        {
            model.UpdateRuntimeVariables(variables);
            if (!IsSingleHostSelected || CurrentHostAudit == null)
            {
                return;
            }
            if (CurrentHostAudit != null)
            {
                CurrentHostAudit.UpdateRuntimeVariables(variables);
            }
			// Only viewers that implement IAuditDataViewer take the variables; other active
			// viewers are skipped.
			IAuditDataViewer adv = ActiveDataViewer as IAuditDataViewer;
            if (adv != null)
            {
                adv.UpdateRuntimeVariables(variables);
            }
        }
        /// <summary>
        /// Assigning a non-null host reports it and reloads its audits with a full reload, even if
        /// the same host is assigned again. Assigning null only reports it. Both paths end by
        /// re-evaluating the toolbar state.
        /// </summary>
        public Host CurrentHost
        {
            get { return this.currentHost; }
            set
            {
                this.currentHost = value;
                if (this.currentHost != null)
                {
                    Status(string.Format("Selected host \"{0}\"", currentHost.HostName));
                    RefreshHostAudits(true);
                }
                else
                {
                    Status("No host selected");
                }
                RefreshDataControls();
            }
        }

        public HostAudit CurrentHostAudit
        {
            // Read live from the editor's selection each time, not cached.
            get { return this.hostAuditCollectionEditor.SelectedHostAudit; }
        }
        public object ActiveDataViewer
        {
            get { return this.activeDataViewer; }
            set 
            {
                this.activeDataViewer = value;
                RefreshDataControls();
            }
        }
        bool IsSingleHostSelected
        {
            get
            {
                // Depends only on CurrentHost, not on which tree node is highlighted.
                return CurrentHost != null;
            }
        }
        bool AreMultipleHostsSelected
        {
            get
            {
                // Counts only while the all-hosts panel is visible, so hosts still selected in a
                // hidden viewer are ignored. One selected host is already enough to make this
                // true.
                return this.hostCollectionViewer1.SelectedHosts.Length > 0 && allHostsRightPanel.Visible;
            }
        }
        /// <summary>
        /// Both queued-audit buttons follow the same flag, which turns on when any selected command
        /// is queued; an empty selection disables both.
        /// </summary>
        protected virtual void RefreshAuditControls()
        {
            bool multiSelectedStopped = false;
            bool multiSelectedQueued = false;
            foreach (HostAuditCommand hac in this.hostAuditCommandListView1.SelectedHostAuditCommands)
            {
                if (hac.IsQueued)
                {
                    multiSelectedQueued = true;
                    multiSelectedStopped = true;
                }
            }
            cancelQueuedAuditsButtonItem.Enabled = multiSelectedStopped;
            startQueuedAuditsButtonItem.Enabled = multiSelectedQueued;
        }
        protected virtual void RefreshDataControls()
        {
            bool single = IsSingleHostSelected;
            bool multiple = AreMultipleHostsSelected;
			// With no single host selected, the report editor and the active viewer are cleared so
			// they stop showing the previous host's data.
			if (!single)
			{
				ClearSelection(hostAuditReportEditor1);
				ClearSelection(ActiveDataViewer as IObjectViewer);
			}
			
            // The non-short-circuit | gives the same result as || here, because both operands are
            // plain bools that were already computed.
            startDropDownMenuItem.Enabled = single | multiple;
            deleteHostButtonItem.Enabled = single | multiple;

            startAuditMenuButtonItem.Enabled = single | multiple;
            queueAuditMenuButtonItem.Enabled = single | multiple;
            deleteHostMenuButtonItem.Enabled = single | multiple;

            // refresh control is enabled for a refreshable active data viewer or control
            IRefreshableData rad = ActiveDataViewer as IRefreshableData;
            // When the active viewer cannot refresh, the focused control is tried, so Refresh
            // stays enabled for a refreshable control that has focus.
            if (rad == null)
            {
                rad = this.ActiveControl as IRefreshableData;
            }
            refreshButtonItem.Enabled = rad != null;

            // save control is enabled for active context
            saveButtonItem.Enabled = false;
            IUpdatableData iud = ActiveDataViewer as IUpdatableData;
            // Save is enabled exactly when the active viewer implements IUpdatableData; the false
            // assignment just above is always overwritten.
            saveButtonItem.Enabled = iud != null;
            saveMenuButtonItem.Enabled = iud != null;

            // export control is enabled for active context that can export data
            IExportableData ied = ActiveDataViewer as IExportableData;
            exportMenuButtonItem.Enabled = ied != null;
            exportButtonItem.Enabled = ied != null;
            // The early return leaves the save and export menu texts as they were when there is
            // nothing to export.
            if (ied == null)
            {
                return;
            }
            string dn = ied.ExportableDataDisplayName;
            // For example a display name of "Registry" gives "&Save Registry Flags and Notes",
            // where & marks the menu mnemonic. The export text changes only when
            // ExportableDataFiles is non-null.
            saveMenuButtonItem.Text = string.Format("&Save {0} Flags and Notes", dn);
			if (ied.ExportableDataFiles != null)
			{
				exportMenuButtonItem.Text = string.Format("&Export {0}...", ied.ExportableDataDisplayName);
			}

        }
        /// <summary>
        /// The list always gets every audit command; the tree selection decides the header and
        /// which object the list is filtered to. A node whose Tag is not a HostCollection must
        /// carry a Host, or the cast throws.
        /// </summary>
        protected virtual void RefreshAudits(bool full)
        {
            hostAuditCommandListView1.HostAuditCommands = model.AllAuditCommands;
            if (this.hostAuditCommandTreeViewer.SelectedNode == null)
            {
                auditsDetailHeader.Text = "All Audits";
                // With no tree node selected the list is cleared through a non-full refresh rather
                // than narrowed to an object.
                ClearSelection(this.hostAuditCommandListView1);
            }
            else
            {
                if (hostAuditCommandTreeViewer.SelectedNode.Tag is HostCollection)
                {
                    auditsDetailHeader.Text = "All Audits";
                }
                else
                {
                    auditsDetailHeader.Text = "Audits on " + ((Host)hostAuditCommandTreeViewer.SelectedNode.Tag).HostName;
                }
                // The node's Tag, either the collection or the Host, becomes the list's selected
                // object, and full is passed through.
                RefreshSelection(this.hostAuditCommandListView1, this.hostAuditCommandTreeViewer.SelectedNode.Tag, full);
            }
            RefreshAuditControls();
        }
        private void RefreshActiveAudits()
        {
            // At zero running audits the button is disabled, and the tooltip is only rewritten
            // while it is enabled. For example, 3 running gives "3 audits are currently active."
            // with "Click to view all audits." on the next line.
            int active = model.AllAuditCommands.CountRunning();
            activeAuditsButtonItem.Enabled = active > 0;
            if (activeAuditsButtonItem.Enabled)
            {
				activeAuditsButtonItem.ToolTipText = string.Format("{0} audits are currently active.{1}Click to view all audits.", active, Environment.NewLine);
            }
        }
        /// <summary>
        /// Picks the panels from the navigation pane: the hosts pane shows all hosts or one host's
        /// audits depending on CurrentHost, the audits pane shows the script view, and any other
        /// pane changes nothing.
        /// </summary>
        private void RefreshView()
        {
			try
			{
				this.SuspendLayout();
				if (navBar.SelectedPane == hostsNavigationPane)
				{
					if (CurrentHost == null)
					{
						ShowAllHostsView();
					}
					else
					{
						ShowHostAuditsView();
					}
				}
				else if (navBar.SelectedPane == auditsNavigationPanel)
				{
					ShowAuditScriptView();
				}
			}
			finally
			{
				this.ResumeLayout();
			}
		}
        /// <summary>
        /// A null host leaves the node untouched. Otherwise the node shows the host name, uses one
        /// fixed image for both normal and selected states, and keeps the Host in Tag.
        /// </summary>
        protected virtual void UpdateTreeNode(TreeNode tn, Host h)
        {
            if (h == null)
            {
                return;
            }
            tn.Text = h.HostName;
            tn.ImageIndex = 10;
            tn.SelectedImageIndex = 10;
            tn.Tag = h;
        }
        /// <summary>
        /// A full refresh reloads the model first. model.RefreshData runs outside the try, so its
        /// exceptions reach the caller, while an ApplicationException from the view refreshes is
        /// only reported to the status bar.
        /// </summary>
        private void RefreshHosts(bool full)
        {
			if (full)
			{
				model.RefreshData(true);
			}
            try
            {
                RefreshSelection(hostsTreeView1, model.AllHosts, full);
                RefreshSelection(hostCollectionViewer1, model.AllHosts, full);
                // The audit command tree always gets a full refresh, whatever full is.
                hostAuditCommandTreeViewer.RefreshData(true);
            }
            catch (ApplicationException ae)
            {
                Status(ae);
            }
        }
        /// <summary>
        /// Without a host, the editor is cleared, the first tab is selected and its viewer cleared,
        /// and the method returns before RefreshCurrentTabPage; finally still resumes layout. With
        /// a host, the host refreshes itself if it can, and then the editor shows that host's
        /// audits.
        /// </summary>
        private void RefreshHostAudits(bool reload)
        {
            try
            {
                this.SuspendLayout();
                if (!IsSingleHostSelected)
                {
					ClearSelection(this.hostAuditCollectionEditor);
					this.auditViewersTabControl.SelectedTab = this.auditViewersTabControl.TabPages[0];
					// The as cast gives null when the tab holds no IObjectViewer, and
					// ClearSelection ignores null.
					IObjectViewer viewer = FirstResponseUIBuilder.GetChildControlByInterface(this.auditViewersTabControl.SelectedTab, typeof(IObjectViewer), 0) as IObjectViewer;
					ClearSelection(viewer);
					// The report editor is cleared only when the report tab is the one just
					// selected.
					if (this.reportTabPage == this.auditViewersTabControl.SelectedTab)
					{
						ClearSelection(this.hostAuditReportEditor1);
					}
					this.hostAuditsHeaderControl.Text = "Audit Results";
					return;
                }
                IRefreshableData ra = CurrentHost as IRefreshableData;
                if (ra != null)
                {
                    ra.RefreshData(reload);
                }

                RefreshSelection(hostAuditCollectionEditor, CurrentHost.Audits, reload);
                this.hostAuditsHeaderControl.Text = "Audit Results for " + CurrentHost.HostName;
            }
            finally
            {
                this.ResumeLayout();
            }
            // Runs after layout resumes, and only on the host path, so the active tab loads data
            // for the newly selected audit.
            RefreshCurrentTabPage();
        }
        /// <summary>
        /// Clears a viewer by giving it a null object with a non-full refresh; a null viewer is
        /// ignored.
        /// </summary>
        private void ClearSelection(IObjectViewer viewer)
        {
            if (viewer == null)
            {
                return;
            }
            this.RefreshSelection(viewer, null, false);
        }

        /// <summary>
        /// Writes back data only for objects implementing IUpdatableData, passing persist through.
        /// A failure goes to the status bar instead of propagating.
        /// </summary>
        private void UpdateSelection(object obj, bool persist)
        {
            try
            {
                IUpdatableData iud = obj as IUpdatableData;
                if (iud != null)
                {
                    iud.UpdateData(persist);
                }
            }
            catch (Exception e)
            {
                Status(e);
            }
        }
        /// <summary>
        /// Derives fullRefresh from whether the viewer already had a selection: replacing an
        /// existing object refreshes fully, while a first selection into an empty viewer does not.
        /// </summary>
        private void RefreshSelection(IObjectViewer viewer, object obj)
        {
            RefreshSelection(viewer, obj, viewer.SelectedObject != null);
        }
        private void RefreshSelection(IObjectViewer viewer, object obj, bool fullRefresh)
        {
            try
            {
                viewer.SelectedObject = obj;
                viewer.RefreshData(fullRefresh);
            }
            catch (Exception e)
            {
                viewer.SelectedObject = null;
                viewer.RefreshData(fullRefresh);
                log.Info(viewer, e);
                Status(e);
            }
        }

        /// <summary>
        /// With no host the active viewer becomes null. Otherwise it becomes the first
        /// IRefreshableData child of the selected tab, or the form's focused control when none
        /// exists. Each assignment re-runs RefreshDataControls through the property setter, so this
        /// can run it twice.
        /// </summary>
        private void RefreshActiveDataViewer()
        {
            if (!IsSingleHostSelected)
            {
                ActiveDataViewer = null;
                return;
            }

            ActiveDataViewer = FirstResponseUIBuilder.GetChildControlByInterface( this.auditViewersTabControl.SelectedTab, typeof(IRefreshableData), 0 );
            if (ActiveDataViewer == null)
            {
                ActiveDataViewer = this.ActiveControl;
            }
        }

		/// <summary>
		/// full is passed on as the persist flag of UpdateSelection.
		/// </summary>
		private void UpdateReport( bool full )
		{
            UpdateSelection(this.hostAuditReportEditor1, full);
		}
        /// <summary>
        /// Writes the report editor's data back with persist set before reloading it, and reloads
        /// only when the report tab is showing, using the current host audit.
        /// </summary>
        private void RefreshReport()
        {
            UpdateReport(true);

            if (this.reportTabPage == this.auditViewersTabControl.SelectedTab)
            {
                RefreshReport(this.hostAuditReportEditor1, CurrentHostAudit, true);
            }
        }

        /// <summary>
        /// Unlike RefreshSelection this has no exception handling, so a failure in RefreshData
        /// reaches the caller.
        /// </summary>
        private void RefreshReport(IObjectViewer viewer, HostAudit ha, bool reload)
        {
            if (viewer == null)
            {
                return;
            }
            viewer.SelectedObject = ha;
            viewer.RefreshData(reload);
        }

        /// <summary>
        /// Loads a finished audit's result file into an audit data viewer. With no audit it clears
        /// the viewer and disables the panel. While the audit is unfinished it reports that and
        /// clears. When no file result exists for this auditor it clears but leaves the panel
        /// enabled. When the same path is already loaded it does nothing.
        /// </summary>
        private void RefreshAuditDataViewer(IAuditDataViewer adv, HostAudit hostAudit)
        {
            if (adv == null)
            {
                return;
            }
            if (hostAudit == null)
            {
                ClearSelection(adv);
                this.viewersPanel.Enabled = false;
                return;
            }
            this.viewersPanel.Enabled = hostAudit.State == HostAudit.HostAuditState.Finished;
            if (hostAudit.State != HostAudit.HostAuditState.Finished)
            {
                Status(string.Format("\"{0}\" is still running on \"{1}\".  Data cannot be reviewed while the script is running.", hostAudit.ScriptName, hostAudit.HostName));
                ClearSelection(adv);
                return;
            }
            // Results are looked up by the viewer's auditor name; the as cast gives null for a
            // missing entry or a result that is not file based.
            FileHostAuditResult fhar = hostAudit.Results[adv.AuditorDefinition.AuditorName] as FileHostAuditResult;
            if (fhar == null)
            {
                ClearSelection(adv);
                return;
            }

            LoadAuditDataCommand page = adv.SelectedObject as LoadAuditDataCommand;
            if (page != null)
            {
                // Same file already loaded, so the existing command is kept and no reload happens.
                if (page.AuditDataPath == fhar.Path)
                {
                    return;
                }
                // The old load command is disposed before a new one replaces it as the viewer's
                // selection.
                page.Dispose();
            }

            page = new LoadAuditDataCommand(adv.AuditorDefinition.AuditorName, "Loading " + adv.AuditorDefinition.DisplayName);
            page.HostAudit = hostAudit;
            page.Started += new EventHandler(loadAuditData_Started);
            page.Finished += new EventHandler(loadAuditData_Finished);
            page.Failed += new EventHandler(loadAuditData_Failed);
            page.Progress += new EventHandler(loadAuditData_Progress);

            page.Model = model;
            page.AuditDataPath = fhar.Path;
            // Here the two-argument overload gives a full refresh when an old command was still
            // selected, and a non-full refresh when the viewer was empty.
            RefreshSelection(adv, page);
        }


        /// <summary>
        /// Only acts while an expert form exists, pointing it at this viewer's auditor name; adv
        /// must not be null when expertForm is set.
        /// </summary>
        private void RefreshExpertForm(IAuditDataViewer adv)
        {
            if (expertForm != null)
            {
                expertForm.SelectedObject = adv.AuditorDefinition.AuditorName;
                expertForm.RefreshData(true);
            }
        }

        private void RefreshCurrentTabPage()
        {
            // When the active viewer is not an IAuditDataViewer, the as cast yields null and
            // RefreshAuditDataViewer returns at once.
            IAuditDataViewer adv = ActiveDataViewer as IAuditDataViewer;
            RefreshAuditDataViewer(adv, CurrentHostAudit);
        }

		private void hostAuditCollectionEditor_DataRefreshed(object sender, System.EventArgs e)
		{
			// The active viewer is chosen first so the tab refresh that follows uses the newly
			// chosen one.
			RefreshActiveDataViewer();
			RefreshCurrentTabPage();
		}

        #region Search Implementation

        private void ClearSearch()
        {
            // The status message appears even when the active viewer cannot be searched.
            Status("Clearing search results");
            ISearchable searchable = ActiveDataViewer as ISearchable;
            if (searchable == null)
            {
                return;
            }
            searchable.ClearResults();
        }

        /// <summary>
        /// Null text is ignored, but empty text is searched. Every searched text is appended to the
        /// combo items, repeats included.
        /// </summary>
        private void Search(string text)
        {
            if (text == null)
            {
                return;
            }
            ISearchable searchable = ActiveDataViewer as ISearchable;
            if (searchable == null)
            {
                return;
            }
            Status(string.Format("Searching for '{0}'", text));
            this.searchComboBox.Items.Add(text);
            object result = searchable.Search(text);
            // A null Search result falls back to Filter, and its result is shown in the status. If
            // Filter also gives null, the "Nothing to search." message replaces that status.
            if (result == null)
            {
                result = searchable.Filter( text );
            
                Status(string.Format("Displaying {0} results for '{1}'.", result, text));
            }
            if (result == null)
            {
                Status("Nothing to search.");
            }

        }
        #endregion

        /// <summary>
        /// When the multi-host view is active its selection wins. Otherwise the result is a
        /// one-element array holding CurrentHost, which is null when no host is selected.
        /// </summary>
        protected virtual Host[] GetSelectedHosts()
        {
            if( AreMultipleHostsSelected )
            {
                return hostCollectionViewer1.SelectedHosts;
            }
            return new Host[]{ this.CurrentHost };
        }

        /// <summary>
        /// Attaches the four command handlers to a newly queued audit; calling this twice for the
        /// same audit would attach each handler twice.
        /// </summary>
        private void HookupHostAudit( HostAudit ha )
        {
            ha.Command.Started += new EventHandler(hostAuditCommand_Started);
            ha.Command.Failed += new EventHandler(hostAuditCommand_Failed);
            ha.Command.Finished += new EventHandler(hostAuditCommand_Finished);
            ha.Command.Progress += new EventHandler(hostAuditCommand_Progress);
        }
        /// <summary>
        /// Each host is queued in its own try, so a failure on one host is logged and shown while
        /// the rest are still queued. The audit list is fully refreshed after each host.
        /// </summary>
        protected virtual void QueueDefaultAudit( bool startImmediately )
        {
            Host[] hosts = GetSelectedHosts();
            foreach( Host h in hosts )
            {
                try
                {
                    HostAudit ha = model.QueueDefaultHostAudit(h);
                    HookupHostAudit(ha);
                    if (startImmediately)
                    {
                        ha.Command.Start();
                    }
                    RefreshAudits(true);
                }
                catch (Exception e)
                {
                    log.Error(CurrentHost, e);
                    Status(e);
                }
            }
        }
        /// <summary>
        /// Fails fast on a null script. A script that failed to load is not queued: its error goes
        /// to the status bar and a message box shows its path and the exception text.
        /// </summary>
        protected virtual void QueueCustomHostAudit(CustomScript cs, bool startImmediately)
        {
            if (cs == null)
            {
                throw new ArgumentNullException("cs");
            }
            BadCustomScript bad = cs as BadCustomScript;
            if (bad != null)
            {
                Status(bad.Exception);
                MessageBox.Show(this, string.Concat(bad.Path, Environment.NewLine, Environment.NewLine, "Script failed to load with error:", Environment.NewLine, Environment.NewLine, bad.Exception), bad.DisplayName);
                return;
            }

            // Same per-host pattern as QueueDefaultAudit, with a "Queueing" status for each audit
            // created.
            Host[] hosts = GetSelectedHosts();
            foreach( Host h in hosts )
            {     
                try
                {
                    HostAudit ha = model.QueueCustomHostAudit(h, cs);
                    Status(string.Format( "Queueing {0}", ha ));
                    HookupHostAudit(ha);

                    if (startImmediately)
                    {
                        ha.Command.Start();
                    }
                    RefreshAudits(true);
                }
                catch (Exception e)
                {
                    log.Error(new object[]{ CurrentHost, cs }, e);
                    Status(e);
                }
            }
        }
        /// <summary>
        /// Does nothing without a selected audit. After deleting, the host's audit list is fully
        /// reloaded.
        /// </summary>
        protected virtual void ShowDeleteHostAudit()
        {
            if (CurrentHostAudit == null)
            {
                return;
            }
            try
            {
                model.DeleteHostAudit(CurrentHostAudit);
                RefreshHostAudits(true);
            }
            catch (Exception e)
            {
                Status(e);
            }
        }
        /// <summary>
        /// Asks once per selected host, with No as the default button so pressing Enter does not
        /// delete. Clearing CurrentHost through the setter after each deletion resets the status
        /// and toolbar before the host and audit views fully reload.
        /// </summary>
        protected virtual void ShowDeleteHost()
        {
            Host[] hosts = GetSelectedHosts();
            foreach( Host h in hosts )
            {
                DialogResult dr = MessageBox.Show(this, string.Format("\"{0}\" and all its associated data will be deleted permanently.  This operation cannot be undone.  Do you want to continue?", h), "Confirm Delete", MessageBoxButtons.YesNo, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button2);
                if (dr != DialogResult.Yes)
                {
                    continue;
                }
                try
                {
                    model.DeleteHost(h);
                    this.CurrentHost = null;

                    RefreshHosts(true);
                    RefreshHostAudits(true);
                }
                catch (Exception e)
                {
                    Status(e);
                }
            }
        }
        /// <summary>
        /// Adding is left to the hosts tree view; any exception goes to the status bar.
        /// </summary>
        protected virtual void ShowAddHost()
        {
            try
            {
				this.hostsTreeView1.AddHost();
            }
            catch (Exception e)
            {
                Status(e);
            }
        }
        /// <summary>
        /// Starts the folder dialog at the user's documents folder, and nothing happens if it is
        /// cancelled. The finished status and the prompt come after Start returns; Process.Start on
        /// the folder path opens it in the shell. Any exception goes to the status bar.
        /// </summary>
        private void ShowDeploy()
        {
			folderBrowserDialog.Description = "Select the destination folder for the First Response Agent files.\r\rNote: Deploying on top of an existing installation is not recommended.";
			folderBrowserDialog.SelectedPath = Environment.GetFolderPath(Environment.SpecialFolder.Personal);
            if (folderBrowserDialog.ShowDialog() == DialogResult.OK)
            {
                try
                {
					Status("Deploying First Response Agent to " + folderBrowserDialog.SelectedPath);
					DeployAgentCommand cmd = model.GetDeployAgentCommand( folderBrowserDialog.SelectedPath );
					cmd.Failed += new EventHandler(deploy_Failed);
					cmd.Progress += new EventHandler(deploy_Progress);
					cmd.Start( false );
					Status("Finished Deploying First Response Agent to " + cmd.TargetDir  );
					if( DialogResult.Yes == MessageBox.Show(this, "Finished deploying files to \r\r" + cmd.TargetDir + "\r\r\rWould you like to open this folder to view contents?", "Deploy Finished", MessageBoxButtons.YesNo, MessageBoxIcon.Question ) )
					{
						System.Diagnostics.Process.Start( cmd.TargetDir );
					}
                }
                catch (Exception ex)
                {
                    Status(ex);
                }

            }

        }
        /// <summary>
        /// The settings form gets the model's variables and settings. Cancelling leaves the model
        /// untouched. On OK the settings are saved, then loaded again, then the model's variables
        /// are pushed back through UpdateRuntimeVariables.
        /// </summary>
        protected virtual void ShowSettings()
        {
            SettingsForm sf = new SettingsForm();
            sf.VariablesInScope = model.Variables;
            RefreshSelection(sf, model.Settings);
            if (DialogResult.OK != sf.ShowDialog(this))
            {
                return;
            }
            model.SaveSettings();
            model.LoadSettings();
            model.UpdateRuntimeVariables(model.Variables);
        }

        #region ICredentialsUI Members

        /// <summary>
        /// The dialog is pre-filled with the incoming user and password, and each field is enabled
        /// only when required. On OK both ref values are overwritten and true is returned;
        /// otherwise they are left unchanged and false is returned.
        /// </summary>
        public bool ShowCredentialsUI(string realm, ref string user, ref string pass, bool userRequired, bool passRequired)
        {
            CredentialsDialog ucd = new CredentialsDialog();
            ucd.Credentials.InfoText = string.Format("Credentials are required to audit \"{0}\"", realm);
            ucd.Credentials.UserName = user;
            ucd.Credentials.Password = pass;
			ucd.Credentials.UserNameEnabled = userRequired;
			ucd.Credentials.PasswordEnabled = passRequired;
            ucd.StartPosition = FormStartPosition.CenterScreen;
            if (DialogResult.OK == ucd.ShowDialog(this))
            {
                user = ucd.Credentials.UserName;
                pass = ucd.Credentials.Password;
                return true;
            }
            return false;
        }
        #endregion
        /// <summary>
        /// Shows the host panels and the host context menu and hides the audit panel; which right
        /// panel is visible decides AreMultipleHostsSelected.
        /// </summary>
        private void ShowHostAuditsView()
        {
            auditsPanel.Visible = false;
            hostsPanel.Visible = true;
            allHostsRightPanel.Visible = false;
            hostRightPanel.Visible = true;
            hostsContextMenuBarItem.Visible = true;
        }
        private void ShowAuditScriptView()
        {
            auditsPanel.Visible = true;
            hostsPanel.Visible = false;
            auditsRightPanel.Visible = true;
            hostsContextMenuBarItem.Visible = false;
            // Selects the first tree node when none is selected and the tree is not empty, so the
            // audit list starts with a selection.
            if (hostAuditCommandTreeViewer.SelectedNode == null && hostAuditCommandTreeViewer.Nodes.Count > 0)
            {
                hostAuditCommandTreeViewer.SelectedNode = hostAuditCommandTreeViewer.Nodes[0];
            }
        }

	}
}
