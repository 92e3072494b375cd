/*
 * Shows a command's progress as a tile. A CommandViewer fills the body, a right-hand panel holds a
 * Remove link, and a picture box sits at the top left. The selection and refresh requests pass
 * straight through to the embedded viewer. The tile raises its own DataRefreshed only after the
 * viewer has updated.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using IOPath = System.IO.Path;

using MibeNo.Foundation;

namespace MibeNo.UI {
  /// <summary>
  /// Summary description for CommandTile.
  /// </summary>
  public class CommandTile : Tile, IObjectViewer, IRefreshableData {
    private System.Windows.Forms.Panel rightActionPanel;
    private System.Windows.Forms.Panel commandFillPanel;
    private CommandViewer commandViewer1;
    private System.Windows.Forms.LinkLabel removeLink;
    private System.ComponentModel.IContainer components = null;
    private System.Windows.Forms.PictureBox pictureBox1;

    public CommandTile() {
      // This call is required by the Windows.Forms Designer.
      InitializeComponent();
    }

    /// <summary>
    /// Clean up any resources being used.
    /// </summary>
    protected override void Dispose(bool disposing) {
      if (disposing) {
        if (components != null) {
          components.Dispose();
        }
      }
      base.Dispose(disposing);
    }

    /// <summary>
    /// Required method for Designer support - do not modify
    /// the contents of this method with the code editor.
    /// </summary>
    private void InitializeComponent() {
      this.rightActionPanel = new System.Windows.Forms.Panel();
      this.commandFillPanel = new System.Windows.Forms.Panel();
      this.commandViewer1 = new MibeNo.UI.CommandViewer();
      this.removeLink = new System.Windows.Forms.LinkLabel();
      this.pictureBox1 = new System.Windows.Forms.PictureBox();
      this.rightActionPanel.SuspendLayout();
      this.commandFillPanel.SuspendLayout();
      // 
      // rightActionPanel
      // 
      this.rightActionPanel.Controls.Add(this.removeLink);
      this.rightActionPanel.Dock = System.Windows.Forms.DockStyle.Right;
      this.rightActionPanel.Location = new System.Drawing.Point(328, 0);
      this.rightActionPanel.Name = "rightActionPanel";
      this.rightActionPanel.Size = new System.Drawing.Size(96, 136);
      this.rightActionPanel.TabIndex = 0;
      // 
      // commandFillPanel
      // 
      this.commandFillPanel.Controls.Add(this.commandViewer1);
      this.commandFillPanel.Dock = System.Windows.Forms.DockStyle.Fill;
      this.commandFillPanel.Location = new System.Drawing.Point(0, 0);
      this.commandFillPanel.Name = "commandFillPanel";
      this.commandFillPanel.Size = new System.Drawing.Size(328, 136);
      this.commandFillPanel.TabIndex = 1;
      // 
      // commandViewer1
      // 
      this.commandViewer1.CaptionVisible = true;
      this.commandViewer1.Dock = System.Windows.Forms.DockStyle.Fill;
      this.commandViewer1.Location = new System.Drawing.Point(0, 0);
      this.commandViewer1.Name = "commandViewer1";
      this.commandViewer1.SelectedObject = null;
      this.commandViewer1.Size = new System.Drawing.Size(328, 136);
      this.commandViewer1.TabIndex = 0;
      // 
      // removeLink
      // 
      this.removeLink.Location = new System.Drawing.Point(8, 8);
      this.removeLink.Name = "removeLink";
      this.removeLink.TabIndex = 0;
      this.removeLink.TabStop = true;
      this.removeLink.Text = "Remove";
      // 
      // pictureBox1
      // 
      this.pictureBox1.Location = new System.Drawing.Point(8, 16);
      this.pictureBox1.Name = "pictureBox1";
      this.pictureBox1.Size = new System.Drawing.Size(48, 48);
      this.pictureBox1.TabIndex = 0;
      this.pictureBox1.TabStop = false;

      this.Controls.Add(this.pictureBox1);
      this.Controls.Add(this.commandFillPanel);
      this.Controls.Add(this.rightActionPanel);
      this.Name = "CommandTile";
      this.Size = new System.Drawing.Size(488, 136);
      this.rightActionPanel.ResumeLayout(false);
      this.commandFillPanel.ResumeLayout(false);
      }

    private void linkLabel1_LinkClicked(object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e) {

    }

    private void progressBar1_Click(object sender, System.EventArgs e) {
    
    }

    #region IObjectViewer Members

    /// <summary>
    /// Holds no value of its own: reads and writes go to the embedded viewer, so the tile and the
    /// viewer always report the same selection.
    /// </summary>
    public object SelectedObject {
      get {
        return commandViewer1.SelectedObject;
      }
      set {
        commandViewer1.SelectedObject = value;
      }
    }

    #endregion
    #region IRefreshableData Members
    public event EventHandler DataRefreshed;
    /// <summary>
    /// The tile's event fires after every call, even when the viewer found nothing to show and
    /// skipped its own event.
    /// </summary>
    public void RefreshData(bool reload) {
      commandViewer1.RefreshData(reload);
      // The event is null when no handler is attached, and invoking it then would throw.
      if (DataRefreshed != null) {
        DataRefreshed(this, EventArgs.Empty);
      }
    }
    #endregion
  }
}
