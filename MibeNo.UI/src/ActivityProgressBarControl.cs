/*
 * Shows the state of the Activity held in CellValue inside one grid cell, either as a button whose
 * text names the state or as a progress bar. RefreshValues picks the view each time it runs,
 * testing the activity in the order failed, stopped, active, and otherwise unstarted; a missing
 * activity shows Unknown. A click on the button only sets startPending and refreshes the parent.
 * The activity itself is started by the next RefreshValues call, which has the cell value at hand.
 */
using System;

using System.ComponentModel;
using System.Windows.Forms;

using MibeNo.Foundation;
using System.Reflection;
using log4net;

namespace MibeNo.UI
{
	/// <summary>
	/// Grid cell control that starts an activity and shows its state or progress.
	/// </summary>
	public class ActivityProgressBarControl : ReviewGridControlColumn
	{
		private static ILog log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.Container components = null;
		private System.Windows.Forms.ProgressBar progressBar;
		private System.Windows.Forms.Button startButton;

		/// <summary>
		/// Set by a button click and cleared in Start. It carries the click over to the next
		/// RefreshValues call, where the Activity is available.
		/// </summary>
		private bool startPending = false;

		public ActivityProgressBarControl()
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();

			// Stays disabled until ShowUnstarted runs, so the button cannot be clicked before a
			// refresh has found an activity that has not started.
			startButton.Enabled = false;
		}


		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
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
			this.progressBar = new System.Windows.Forms.ProgressBar();
			this.startButton = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// progressBar
			// 
			this.progressBar.Dock = System.Windows.Forms.DockStyle.Fill;
			this.progressBar.Location = new System.Drawing.Point(0, 0);
			this.progressBar.Name = "progressBar";
			this.progressBar.Size = new System.Drawing.Size(150, 150);
			this.progressBar.TabIndex = 0;
			// 
			// startButton
			// 
			this.startButton.Dock = System.Windows.Forms.DockStyle.Fill;
			this.startButton.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.startButton.Font = new System.Drawing.Font("Verdana", 6.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.startButton.Location = new System.Drawing.Point(0, 0);
			this.startButton.Name = "startButton";
			this.startButton.Size = new System.Drawing.Size(150, 150);
			this.startButton.TabIndex = 1;
			this.startButton.Text = "Finished";
			this.startButton.Click += new System.EventHandler(this.startButton_Click);
			// 
			// ActivityProgressBarControl
			// 
			this.Controls.Add(this.startButton);
			this.Controls.Add(this.progressBar);
			this.Name = "ActivityProgressBarControl";
			this.ResumeLayout(false);

		}
		#endregion

		private void ShowRunning(Activity a)
		{
			log.Debug("Running");
			startButton.Text = "Running";
			// A TotalSteps of -1 or less means the activity reports no step count. Then only the
			// text changes, and visibility stays as the last view left it. For example, TotalSteps
			// 10 and CurrentStep 4 give a bar with Maximum 10 and Value 4. A CurrentStep outside
			// 0..Maximum makes the ProgressBar throw; RefreshValues catches that and logs it.
			if(a.TotalSteps > -1)
			{
				progressBar.Visible = true;
				startButton.Visible = false;
				progressBar.Maximum = (int) a.TotalSteps;
				progressBar.Value = (int) a.CurrentStep;
			}
		}

		private void Start(Activity a)
		{
			log.Debug("Start");
			// An activity that is already active is not started again. The pending flag is still
			// cleared.
			if(!a.IsActive)
				a.Start();
			startPending = false;
			startButton.Text = "Started";
		}

		private void ShowUnstarted()
		{
			log.Debug("Unstarted");
			startButton.Visible = true;
			progressBar.Visible = false;
			startButton.Enabled = true;
			startButton.Text = "Start";
		}

		private void ShowUnknown()
		{
			log.Debug("Unknown");
			startButton.Text = "Unknown";
			startButton.Enabled = false;
			startButton.Visible = true;
			progressBar.Visible = false;
		}

		private void ShowFailed()
		{
			log.Debug("Failed");
			startButton.Text = "Failed";
			startButton.Visible = true;
			startButton.Enabled = false;
			progressBar.Visible = false;
		}

		private void ShowFinished()
		{
			log.Debug("Finished");
			startButton.Enabled = false;
			startButton.Visible = true;
			progressBar.Visible = false;
			startButton.Text = "Finished";
		}

		public override void RefreshValues()
		{
			try
			{
				Activity a = CellValue as Activity;
			
				if(a == null)
				{
					ShowUnknown();
					return;
				}
				// A pending start takes priority over showing the status. The failed, finished or
				// running view appears only on a later refresh.
				if(startPending)
					Start(a);
				else if(a.IsFailed)
				{
					ShowFailed();
				} else if(a.IsStopped)
				{
					ShowFinished();
				} else if(a.IsActive)
				{
					ShowRunning(a);
				}else{
					ShowUnstarted();
				}
		}
			catch(Exception x)
			{
				// The exception is logged and swallowed, so a faulty cell does not stop the grid.
				// The finally block still runs the base refresh.
				log.Warn("Paint", x);
			}
			finally
			{
				base.RefreshValues();
			}
		}
		
		private void startButton_Click(object sender, System.EventArgs e)
		{
			startPending = true;
			startButton.Text = "Starting...";
			// The start does not happen here; it is carried out in the next RefreshValues call.
			this.Parent.Refresh();
		}
	}
}
