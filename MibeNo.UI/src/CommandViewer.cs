/*
 * Displays either the failure of an activity or the progress of a running command, using labels
 * and a progress bar beneath an optional caption bar. RefreshData reads SelectedObject and picks
 * one display. A failure record fills the step and detail labels and stops there. A Command fills
 * the step text, the progress, the start time and the elapsed time. Any other object leaves the
 * labels as they were. DataRefreshed is raised only after a Command has been shown.
 */
using System;
using System.ComponentModel;
using System.Drawing;

using System.Windows.Forms;
using MibeNo.Foundation;
using MibeNo.Framework;
using IOPath = System.IO.Path;

namespace MibeNo.UI {
  public class CommandViewer : System.Windows.Forms.UserControl, IObjectViewer, IRefreshableData {
    private System.Windows.Forms.Label stepLabel;
    private System.Windows.Forms.Label timeLabel;
    private System.Windows.Forms.ProgressBar progressBar1;
    private System.Windows.Forms.Label stepDetailLabel;
    private System.Windows.Forms.Label startedLabel;
    private System.Windows.Forms.Panel fillDetailsPanel;
    private System.Windows.Forms.Panel topHeaderPanel;
    private System.Windows.Forms.Label headerLabel;
    /// <summary>
    /// Required designer variable.
    /// </summary>
    private System.ComponentModel.Container components = null;

    public CommandViewer() {
      // This call is required by the Windows.Forms Designer.
      InitializeComponent();

      // The backing field starts false while the header panel starts visible. Going through the
      // setter brings the two into line.
      CaptionVisible = true;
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
    #region Component Designer generated code
    /// <summary>
    /// Required method for Designer support - do not modify
    /// the contents of this method with the code editor.
    /// </summary>
    private void InitializeComponent() {
      this.fillDetailsPanel = new System.Windows.Forms.Panel();
      this.stepLabel = new System.Windows.Forms.Label();
      this.timeLabel = new System.Windows.Forms.Label();
      this.progressBar1 = new System.Windows.Forms.ProgressBar();
      this.stepDetailLabel = new System.Windows.Forms.Label();
      this.startedLabel = new System.Windows.Forms.Label();
      this.topHeaderPanel = new System.Windows.Forms.Panel();
      this.headerLabel = new System.Windows.Forms.Label();
      this.fillDetailsPanel.SuspendLayout();
      this.topHeaderPanel.SuspendLayout();
      this.SuspendLayout();
      // 
      // fillDetailsPanel
      // 
      this.fillDetailsPanel.Controls.Add(this.stepLabel);
      this.fillDetailsPanel.Controls.Add(this.timeLabel);
      this.fillDetailsPanel.Controls.Add(this.progressBar1);
      this.fillDetailsPanel.Controls.Add(this.stepDetailLabel);
      this.fillDetailsPanel.Controls.Add(this.startedLabel);
      this.fillDetailsPanel.Dock = System.Windows.Forms.DockStyle.Fill;
      this.fillDetailsPanel.Location = new System.Drawing.Point(0, 0);
      this.fillDetailsPanel.Name = "fillDetailsPanel";
      this.fillDetailsPanel.Size = new System.Drawing.Size(400, 200);
      this.fillDetailsPanel.TabIndex = 6;
      // 
      // stepLabel
      // 
      this.stepLabel.Anchor = (System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right);
      this.stepLabel.Location = new System.Drawing.Point(16, 32);
      this.stepLabel.Name = "stepLabel";
      this.stepLabel.Size = new System.Drawing.Size(368, 16);
      this.stepLabel.TabIndex = 1;
      this.stepLabel.Text = "step";
      // 
      // timeLabel
      // 
      this.timeLabel.Anchor = (System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right);
      this.timeLabel.Location = new System.Drawing.Point(224, 144);
      this.timeLabel.Name = "timeLabel";
      this.timeLabel.Size = new System.Drawing.Size(168, 16);
      this.timeLabel.TabIndex = 1;
      this.timeLabel.Text = "elapsed";
      // 
      // progressBar1
      // 
      this.progressBar1.Anchor = (System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right);
      this.progressBar1.Location = new System.Drawing.Point(48, 168);
      this.progressBar1.Name = "progressBar1";
      this.progressBar1.Size = new System.Drawing.Size(312, 23);
      this.progressBar1.TabIndex = 0;
      // 
      // stepDetailLabel
      // 
      this.stepDetailLabel.Anchor = (System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right);
      this.stepDetailLabel.Location = new System.Drawing.Point(16, 56);
      this.stepDetailLabel.Name = "stepDetailLabel";
      this.stepDetailLabel.Size = new System.Drawing.Size(368, 80);
      this.stepDetailLabel.TabIndex = 1;
      this.stepDetailLabel.Text = "detail";
      // 
      // startedLabel
      // 
      this.startedLabel.Anchor = (System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left);
      this.startedLabel.Location = new System.Drawing.Point(16, 144);
      this.startedLabel.Name = "startedLabel";
      this.startedLabel.Size = new System.Drawing.Size(184, 16);
      this.startedLabel.TabIndex = 1;
      this.startedLabel.Text = "started";
      // 
      // topHeaderPanel
      // 
      this.topHeaderPanel.BackColor = System.Drawing.SystemColors.ActiveCaption;
      this.topHeaderPanel.Controls.Add(this.headerLabel);
      this.topHeaderPanel.Dock = System.Windows.Forms.DockStyle.Top;
      this.topHeaderPanel.Location = new System.Drawing.Point(0, 0);
      this.topHeaderPanel.Name = "topHeaderPanel";
      this.topHeaderPanel.Size = new System.Drawing.Size(400, 24);
      this.topHeaderPanel.TabIndex = 7;
      // 
      // headerLabel
      // 
      this.headerLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
      this.headerLabel.ForeColor = System.Drawing.SystemColors.ActiveCaptionText;
      this.headerLabel.Location = new System.Drawing.Point(0, 4);
      this.headerLabel.Name = "headerLabel";
      this.headerLabel.Size = new System.Drawing.Size(400, 23);
      this.headerLabel.TabIndex = 0;
      this.headerLabel.Text = "displayName";
      // 
      // CommandViewer
      // 
      this.Controls.Add(this.topHeaderPanel);
      this.Controls.Add(this.fillDetailsPanel);
      this.Name = "CommandViewer";
      this.Size = new System.Drawing.Size(400, 200);
      this.fillDetailsPanel.ResumeLayout(false);
      this.topHeaderPanel.ResumeLayout(false);
      this.ResumeLayout(false);

    }
    #endregion

    #region IObjectViewer Members

    public object SelectedObject {
      get {
        return null;
      }
      set {
      }
    }

    #endregion

    #region IRefreshableData Members
    public event EventHandler DataRefreshed;
    public void RefreshData(bool reload) {
      // Failure is checked first. This branch returns without touching progress or times and
      // without raising DataRefreshed.
      FailedEventArgs failedArgs = SelectedObject as FailedEventArgs;
      if (failedArgs != null) {
        this.stepLabel.Text = failedArgs.SourceActivity.Name + " failed";
        this.stepDetailLabel.Text = failedArgs.Exception.Message;
        return;
      }

      Command command  = SelectedObject as Command;
      if (command == null) {
        return;
      }

      this.stepLabel.Text = command.StatusString;
      // A negative TotalSteps means the step count is unknown. With CurrentStep 3 and TotalSteps
      // -1 the label shows "Step 3" and the bar is hidden. With 3 of 10 it shows "Step 3 of 10"
      // and the bar sits at 3 out of 10.
      if (command.TotalSteps > -1) {
        this.progressBar1.Visible = true;
        this.stepDetailLabel.Text = String.Format("Step {0} of {1}", command.CurrentStep, command.TotalSteps);
        // Maximum is set before Value so the new value is checked against the new range. A
        // ProgressBar throws when Value falls outside Minimum..Maximum, so CurrentStep must lie
        // within 0..TotalSteps.
        this.progressBar1.Maximum = (int)command.TotalSteps;
        this.progressBar1.Value = (int)command.CurrentStep;
      } else {
        this.stepDetailLabel.Text = String.Format("Step {0}", command.CurrentStep);
        this.progressBar1.Visible = false;
      }
      this.startedLabel.Text = String.Format("Started {0}", command.TimeStarted.ToString(GlobalTime.TimeDisplayFormat));
      this.timeLabel.Text = String.Format("{0} elapsed", command.Elapsed);
      if (DataRefreshed != null) {
        DataRefreshed(this, EventArgs.Empty);
      }
    }

    private bool captionVisible;
    public bool CaptionVisible {
      get {
        return captionVisible;
      }
      set {
        // The header panel's visibility follows the field, so hiding the caption lets the docked
        // details panel take the space.
        captionVisible = value;
        this.topHeaderPanel.Visible = captionVisible;
      }
    }
    #endregion
  }
}
