/*
 * Adds file actions to the audit grid's context menu. One action downloads a listed file from its
 * audited host; the other saves a file stream already held in memory to local disk. Both actions
 * need a FileItem in the first cell of the selected row. The download builds a command from the
 * model's default for the host, gives it one download-and-hash child, registers it with the model
 * and starts it. Finish and failure are both reported through OnStatusChanged. The popup handler
 * sets which items are enabled before the menu shows.
 */
using System;
using System.Data;
using System.Drawing;
using System.ComponentModel;
using System.Collections;
using System.IO;
using System.Windows.Forms;

using TD.SandBar;

using MibeNo.Framework;
using MibeNo.Foundation;

namespace MibeNo.UI {
  /// <summary>
  /// Summary description for FileAuditDataViewer.
  /// </summary>
  public class FileAuditDataViewer : AuditDataViewer {
    private System.Windows.Forms.MenuItem downloadFileMenuItem;
    private System.Windows.Forms.MenuItem saveAsMenuItem;
    /// <summary>
    /// Required designer variable.
    /// </summary>
    private System.ComponentModel.Container components = null;

    public FileAuditDataViewer() {
      //
      // Required for Windows Form Designer support
      //
      InitializeComponent();

      // This virtual call runs from the constructor, so an override executes before the derived
      // class's constructor body.
      this.InitializeFileMenu();
    }

    /// <summary>
    /// Clean up any resources being used.
    /// </summary>
    protected override void Dispose( bool disposing ) {
      if (disposing) {
        if (components != null) {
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
      System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(FileAuditDataViewer));
      this.downloadFileMenuItem = new System.Windows.Forms.MenuItem();
      this.saveAsMenuItem = new System.Windows.Forms.MenuItem();
      this.auditDataGrid.BeginInit();
      // 
      // auditDataGrid
      // 
      this.auditDataGrid.AccessibleDescription = resources.GetString("auditDataGrid.AccessibleDescription");
      this.auditDataGrid.AccessibleName = resources.GetString("auditDataGrid.AccessibleName");
      this.auditDataGrid.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("auditDataGrid.Anchor")));
      this.auditDataGrid.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("auditDataGrid.BackgroundImage")));
      this.auditDataGrid.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("auditDataGrid.Dock")));
      this.auditDataGrid.Enabled = ((bool)(resources.GetObject("auditDataGrid.Enabled")));
      this.auditDataGrid.Font = ((System.Drawing.Font)(resources.GetObject("auditDataGrid.Font")));
      this.auditDataGrid.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("auditDataGrid.ImeMode")));
      this.auditDataGrid.Location = ((System.Drawing.Point)(resources.GetObject("auditDataGrid.Location")));
      this.auditDataGrid.Name = "auditDataGrid";
      this.auditDataGrid.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("auditDataGrid.RightToLeft")));
      this.auditDataGrid.Size = ((System.Drawing.Size)(resources.GetObject("auditDataGrid.Size")));
      this.toolTip.SetToolTip(this.auditDataGrid, resources.GetString("auditDataGrid.ToolTip"));
      this.auditDataGrid.Visible = ((bool)(resources.GetObject("auditDataGrid.Visible")));
      // 
      // flagImageList
      // 
      this.flagImageList.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("flagImageList.ImageStream")));
      // 
      // auditDataRecordViewer
      // 
      this.auditDataRecordViewer.AccessibleDescription = resources.GetString("auditDataRecordViewer.AccessibleDescription");
      this.auditDataRecordViewer.AccessibleName = resources.GetString("auditDataRecordViewer.AccessibleName");
      this.auditDataRecordViewer.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("auditDataRecordViewer.Anchor")));
      this.auditDataRecordViewer.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("auditDataRecordViewer.BackgroundImage")));
      this.auditDataRecordViewer.DisplayProperty = "";
      this.auditDataRecordViewer.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("auditDataRecordViewer.Dock")));
      this.auditDataRecordViewer.Enabled = ((bool)(resources.GetObject("auditDataRecordViewer.Enabled")));
      this.auditDataRecordViewer.Font = ((System.Drawing.Font)(resources.GetObject("auditDataRecordViewer.Font")));
      this.auditDataRecordViewer.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("auditDataRecordViewer.ImeMode")));
      this.auditDataRecordViewer.Location = ((System.Drawing.Point)(resources.GetObject("auditDataRecordViewer.Location")));
      this.auditDataRecordViewer.Name = "auditDataRecordViewer";
      this.auditDataRecordViewer.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("auditDataRecordViewer.RightToLeft")));
      this.auditDataRecordViewer.SelectedObject = null;
      this.auditDataRecordViewer.Size = ((System.Drawing.Size)(resources.GetObject("auditDataRecordViewer.Size")));
      this.toolTip.SetToolTip(this.auditDataRecordViewer, resources.GetString("auditDataRecordViewer.ToolTip"));
      this.auditDataRecordViewer.Visible = ((bool)(resources.GetObject("auditDataRecordViewer.Visible")));
      // 
      // contextMenu
      // 
      this.contextMenu.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
            this.downloadFileMenuItem,
            this.saveAsMenuItem});
      this.contextMenu.Popup += new System.EventHandler(this.contextMenu_Popup);
      // 
      // notesTextBox
      // 
      this.notesTextBox.AccessibleDescription = resources.GetString("notesTextBox.AccessibleDescription");
      this.notesTextBox.AccessibleName = resources.GetString("notesTextBox.AccessibleName");
      this.notesTextBox.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("notesTextBox.Anchor")));
      this.notesTextBox.AutoSize = ((bool)(resources.GetObject("notesTextBox.AutoSize")));
      this.notesTextBox.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("notesTextBox.BackgroundImage")));
      this.notesTextBox.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("notesTextBox.Dock")));
      this.notesTextBox.Enabled = ((bool)(resources.GetObject("notesTextBox.Enabled")));
      this.notesTextBox.Font = ((System.Drawing.Font)(resources.GetObject("notesTextBox.Font")));
      this.notesTextBox.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("notesTextBox.ImeMode")));
      this.notesTextBox.Location = ((System.Drawing.Point)(resources.GetObject("notesTextBox.Location")));
      this.notesTextBox.MaxLength = ((int)(resources.GetObject("notesTextBox.MaxLength")));
      this.notesTextBox.Multiline = ((bool)(resources.GetObject("notesTextBox.Multiline")));
      this.notesTextBox.Name = "notesTextBox";
      this.notesTextBox.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("notesTextBox.RightToLeft")));
      this.notesTextBox.ScrollBars = ((System.Windows.Forms.RichTextBoxScrollBars)(resources.GetObject("notesTextBox.ScrollBars")));
      this.notesTextBox.WordWrap = ((bool)(resources.GetObject("notesTextBox.WordWrap")));
      // 
      // itemNotesTextBox
      // 
      this.itemNotesTextBox.AccessibleDescription = resources.GetString("itemNotesTextBox.AccessibleDescription");
      this.itemNotesTextBox.AccessibleName = resources.GetString("itemNotesTextBox.AccessibleName");
      this.itemNotesTextBox.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("itemNotesTextBox.Anchor")));
      this.itemNotesTextBox.AutoSize = ((bool)(resources.GetObject("itemNotesTextBox.AutoSize")));
      this.itemNotesTextBox.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("itemNotesTextBox.BackgroundImage")));
      this.itemNotesTextBox.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("itemNotesTextBox.Dock")));
      this.itemNotesTextBox.Enabled = ((bool)(resources.GetObject("itemNotesTextBox.Enabled")));
      this.itemNotesTextBox.Font = ((System.Drawing.Font)(resources.GetObject("itemNotesTextBox.Font")));
      this.itemNotesTextBox.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("itemNotesTextBox.ImeMode")));
      this.itemNotesTextBox.Location = ((System.Drawing.Point)(resources.GetObject("itemNotesTextBox.Location")));
      this.itemNotesTextBox.MaxLength = ((int)(resources.GetObject("itemNotesTextBox.MaxLength")));
      this.itemNotesTextBox.Multiline = ((bool)(resources.GetObject("itemNotesTextBox.Multiline")));
      this.itemNotesTextBox.Name = "itemNotesTextBox";
      this.itemNotesTextBox.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("itemNotesTextBox.RightToLeft")));
      this.itemNotesTextBox.ScrollBars = ((System.Windows.Forms.RichTextBoxScrollBars)(resources.GetObject("itemNotesTextBox.ScrollBars")));
      this.itemNotesTextBox.Size = ((System.Drawing.Size)(resources.GetObject("itemNotesTextBox.Size")));
      this.itemNotesTextBox.WordWrap = ((bool)(resources.GetObject("itemNotesTextBox.WordWrap")));
      // 
      // downloadFileMenuItem
      // 
      this.downloadFileMenuItem.Enabled = ((bool)(resources.GetObject("downloadFileMenuItem.Enabled")));
      this.flagMenuExtender.SetImageIndex(this.downloadFileMenuItem, -1);
      this.downloadFileMenuItem.Index = 11;
      this.downloadFileMenuItem.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("downloadFileMenuItem.Shortcut")));
      this.downloadFileMenuItem.ShowShortcut = ((bool)(resources.GetObject("downloadFileMenuItem.ShowShortcut")));
      this.downloadFileMenuItem.Text = resources.GetString("downloadFileMenuItem.Text");
      this.downloadFileMenuItem.Visible = ((bool)(resources.GetObject("downloadFileMenuItem.Visible")));
      this.downloadFileMenuItem.Click += new System.EventHandler(this.downloadFileMenuItem_Click);
      // 
      // saveAsMenuItem
      // 
      this.saveAsMenuItem.Enabled = ((bool)(resources.GetObject("saveAsMenuItem.Enabled")));
      this.flagMenuExtender.SetImageIndex(this.saveAsMenuItem, -1);
      this.saveAsMenuItem.Index = 12;
      this.saveAsMenuItem.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("saveAsMenuItem.Shortcut")));
      this.saveAsMenuItem.ShowShortcut = ((bool)(resources.GetObject("saveAsMenuItem.ShowShortcut")));
      this.saveAsMenuItem.Text = resources.GetString("saveAsMenuItem.Text");
      this.saveAsMenuItem.Visible = ((bool)(resources.GetObject("saveAsMenuItem.Visible")));
      this.saveAsMenuItem.Click += new System.EventHandler(this.saveAsMenuItem_Click);
      // 
      // FileAuditDataViewer
      // 
      this.AccessibleDescription = resources.GetString("$this.AccessibleDescription");
      this.AccessibleName = resources.GetString("$this.AccessibleName");
      this.AutoScroll = ((bool)(resources.GetObject("$this.AutoScroll")));
      this.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMargin")));
      this.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMinSize")));
      this.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("$this.BackgroundImage")));
      this.DetailsVisible = true;
      this.Enabled = ((bool)(resources.GetObject("$this.Enabled")));
      this.Font = ((System.Drawing.Font)(resources.GetObject("$this.Font")));
      this.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("$this.ImeMode")));
      this.Location = ((System.Drawing.Point)(resources.GetObject("$this.Location")));
      this.Name = "FileAuditDataViewer";
      this.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("$this.RightToLeft")));
      this.Size = ((System.Drawing.Size)(resources.GetObject("$this.Size")));
      this.toolTip.SetToolTip(this, resources.GetString("$this.ToolTip"));
      this.auditDataGrid.EndInit();

    }
#endregion
    protected virtual void InitializeFileMenu() {


    }
    private void downloadFileMenuItem_Click(object sender, System.EventArgs e) {
      if (SelectedRow == null) {
        return;
      }

      FileItem file = SelectedRow[0] as FileItem;
      if ( file == null ) {
        return;
      }

      string path = string.Empty;
      bool compressed = true;
      using (SaveFileDialog dlg = new SaveFileDialog()) {
        // For file.Path "/var/log/app.log" the filter reads "Original File
        // (app.log)|app.log|Compressed File (app.log.gz)|app.log.gz". FilterIndex 2 preselects the
        // compressed entry.
        dlg.Filter = String.Format("Original File ({0})|{0}|Compressed File ({0}.gz)|{0}.gz", Path.GetFileName(file.Path));
        dlg.AddExtension = true;
        dlg.FilterIndex = 2;
        dlg.FileName = Path.GetFileName(file.Path + ".gz");
        dlg.Title = "Select Location for Download";
        if (DialogResult.OK != dlg.ShowDialog(this)) {
          return;
        }
        path = dlg.FileName;
        // FilterIndex is 1-based, so 2 means the user left the compressed entry chosen.
        compressed = (dlg.FilterIndex == 2);
      }

      // The host comes from the command that loaded this audit data. Without one, the download is
      // abandoned after the dialog has closed.
      LoadAuditDataCommand activity = this.SelectedObject as LoadAuditDataCommand;
      if (activity == null) {
        return;
      }

      HostAudit hostAudit = activity.HostAudit;
      HostAuditCommand function = Model.GetDefaultHostAuditCommand(hostAudit.Host);
      // This fills the {remotepath} placeholder in the child's URL template.
      function.Variables["remotepath"] = file.Path;
      if (!compressed) {
        // An empty "compression" variable asks for the plain file: for "app.log" the URL becomes
        // download.xml?path=... instead of download.xml.gz?path=...
        function.Variables["compression"] = string.Empty;
      }
      function.HostAudit = hostAudit;
      // Child commands are cleared so that starting the function runs only the download added
      // below.
      function.Commands.Clear();
      WebClientDownloadFileCommand childCommand = 
        new WebClientDownloadAndHashFileCommand(
          string.Format("Download '{0}' from {1}", file.Path, hostAudit.Host),
          "{scheme}://{host}:{port}/download.xml{compression}?path={remotepath}",
          path);
      // Shares the same variables object, so the URL is filled in with the same scheme, host, port
      // and compression values; the file is saved under the chosen name as it is.
      childCommand.Variables = function.Variables;
      // Both outcomes are wrapped into StatusChangedEventArgs and forwarded to the same status
      // notification.
      childCommand.Finished += new EventHandler(this.downloadCommand_Finished);
      childCommand.Failed += new EventHandler(downloadCommand_Failed);

      function.Commands.Add(childCommand);
      function.DisplayName = String.Format("Download of \"{0}\"", file.Path);

      // The command is added to the model's list before it starts, so it is listed while it runs.
      Model.AllAuditCommands.Add(function);
      function.Start();
    }
    private void saveAsMenuItem_Click(object sender, System.EventArgs e) {
      if (SelectedRow == null) {
        return;
      }
      FileItem file = SelectedRow[0] as FileItem;
      if ( file == null ) {
        return;
      }

      // Only streams holding data are kept, and each adds one "name|name" filter pair in the same
      // order. For a.log and b.log the filter is "a.log|a.log|b.log|b.log", so filter entry n maps
      // to stream[n-1].
      ArrayList streams = new ArrayList();
      string filterText = string.Empty;
      foreach(StreamItem child in file.Streams) {
        FileStreamItem childAsFileStream = child as FileStreamItem;
        if (childAsFileStream != null && child.Data != null ) {
          streams.Add(childAsFileStream);
          if (filterText.Length > 0) {
            filterText += "|";
          }
          filterText += Path.GetFileName(childAsFileStream.Path) + "|" + Path.GetFileName(childAsFileStream.Path);
        }
      }
      FileStreamItem[] stream = (FileStreamItem[])streams.ToArray(typeof(FileStreamItem));
      if (stream.Length < 1) {
        return;
      }

      using (SaveFileDialog dlg = new SaveFileDialog()) {
        dlg.Filter = filterText;
        dlg.FileName = Path.GetFileName(stream[0].Path);
        dlg.Title = "Select File to Save";
        if ( DialogResult.OK != dlg.ShowDialog(this)) {
          return;
        }
        // The 1-based filter index selects the stream whose bytes are written. The file name the
        // user typed only sets the target path.
        FileStreamItem fsi = stream[dlg.FilterIndex-1];
        string path = dlg.FileName;
        // File.Create replaces any existing file at that path.
        using(BinaryWriter w = new BinaryWriter(File.Create(path))) {
          w.Write(fsi.Data);
        }
      }
    }

    private void contextMenu_Popup(object sender, System.EventArgs e) {
      if (SelectedRow == null) {
        return;
      }

      FileItem file = SelectedRow[0] as FileItem;
      // Download is enabled for any selected row. Save-as depends on the row's streams below.
      this.downloadFileMenuItem.Enabled = true;
      if ( file == null ) {
        return;
      }

      // Save-as starts disabled and is switched on if any stream holds data. A null Streams
      // collection leaves it off.
      this.saveAsMenuItem.Enabled = false;
      if (file.Streams == null) {
        return;
      }

      foreach(StreamItem child in file.Streams) {
        if (child.Data != null) {
          this.saveAsMenuItem.Enabled = true;
        }
      }
    }

    private void downloadCommand_Failed(object sender, System.EventArgs e) {
      StatusChangedEventArgs args = new StatusChangedEventArgs(e);
      OnStatusChanged(args);
    }

    private void downloadCommand_Finished(object sender, System.EventArgs e) {
      StatusChangedEventArgs args = new StatusChangedEventArgs(e);
      OnStatusChanged(args);
    }
  }
}
