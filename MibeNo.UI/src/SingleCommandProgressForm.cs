/*
 * Shows a dialog that tracks one Command while it runs. The constructor stores the command and
 * calls RefreshData(true), which subscribes to the command's Progress, Failed and Finished events
 * and starts the refresh timer. Timer ticks and Progress events call RefreshData(false), which
 * updates the title and the embedded CommandViewer and then raises DataRefreshed. Failed stops the
 * timer, shows the failure in the viewer and text box, and expands the error area. Finished stops
 * the timer, unsubscribes and closes the form. Handlers called off the UI thread re-invoke
 * themselves through Invoke.
 */
using System;
using System.Drawing;
using System.Runtime.Serialization.Formatters.Binary;
using System.ComponentModel;
using System.Windows.Forms;
using MibeNo.Foundation;
using MibeNo.Framework;

namespace MibeNo.UI
{
	public class SingleCommandProgressForm : Form,IObjectViewer, IRefreshableData
	{
		private System.Windows.Forms.Timer refreshTimer;
		private System.Windows.Forms.Button okButton;
		private System.Windows.Forms.Panel topStatusPanel;
		private System.Windows.Forms.Panel fillErrorPanel;
		private System.Windows.Forms.Panel okbuttonPanel;
		private System.Windows.Forms.Panel errorFillPanel;
		private System.Windows.Forms.TextBox errorTextBox;
		private CommandViewer commandViewer1;
		private System.ComponentModel.IContainer components;

		public SingleCommandProgressForm(Command command)
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();

			// Setting this to false collapses the client area to the top panel's height, which
			// hides the error panel until a failure.
			this.ErrorVisible = false;

			// SelectedObject must be set before RefreshData(true), because that call reads it back
			// as a Command to subscribe. Each further reload call adds another set of handlers.
			this.SelectedObject = command;
			this.RefreshData(true);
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

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this.refreshTimer = new System.Windows.Forms.Timer(this.components);
			this.okButton = new System.Windows.Forms.Button();
			this.topStatusPanel = new System.Windows.Forms.Panel();
			this.commandViewer1 = new CommandViewer();
			this.fillErrorPanel = new System.Windows.Forms.Panel();
			this.errorFillPanel = new System.Windows.Forms.Panel();
			this.errorTextBox = new System.Windows.Forms.TextBox();
			this.okbuttonPanel = new System.Windows.Forms.Panel();
			this.topStatusPanel.SuspendLayout();
			this.fillErrorPanel.SuspendLayout();
			this.errorFillPanel.SuspendLayout();
			this.okbuttonPanel.SuspendLayout();
			this.SuspendLayout();
			// 
			// refreshTimer
			// 
			this.refreshTimer.Tick += new System.EventHandler(this.refreshTimer_Tick);
			// 
			// okButton
			// 
			this.okButton.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.okButton.Location = new System.Drawing.Point(312, 4);
			this.okButton.Name = "okButton";
			this.okButton.TabIndex = 3;
			this.okButton.Text = "Ok";
			// 
			// topStatusPanel
			// 
			this.topStatusPanel.Controls.Add(this.commandViewer1);
			this.topStatusPanel.Dock = System.Windows.Forms.DockStyle.Top;
			this.topStatusPanel.Location = new System.Drawing.Point(0, 0);
			this.topStatusPanel.Name = "topStatusPanel";
			this.topStatusPanel.Size = new System.Drawing.Size(440, 152);
			this.topStatusPanel.TabIndex = 5;
			// 
			// commandViewer1
			// 
			this.commandViewer1.CaptionVisible = false;
			this.commandViewer1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.commandViewer1.Location = new System.Drawing.Point(0, 0);
			this.commandViewer1.Name = "commandViewer1";
			this.commandViewer1.SelectedObject = null;
			this.commandViewer1.Size = new System.Drawing.Size(440, 152);
			this.commandViewer1.TabIndex = 0;

			// 
			// fillErrorPanel
			// 
			this.fillErrorPanel.Controls.Add(this.errorFillPanel);
			this.fillErrorPanel.Controls.Add(this.okbuttonPanel);
			this.fillErrorPanel.Dock = System.Windows.Forms.DockStyle.Fill;
			this.fillErrorPanel.Location = new System.Drawing.Point(0, 152);
			this.fillErrorPanel.Name = "fillErrorPanel";
			this.fillErrorPanel.Size = new System.Drawing.Size(440, 302);
			this.fillErrorPanel.TabIndex = 6;
			// 
			// errorFillPanel
			// 
			this.errorFillPanel.Controls.Add(this.errorTextBox);
			this.errorFillPanel.Dock = System.Windows.Forms.DockStyle.Fill;
			this.errorFillPanel.Location = new System.Drawing.Point(0, 0);
			this.errorFillPanel.Name = "errorFillPanel";
			this.errorFillPanel.Size = new System.Drawing.Size(440, 262);
			this.errorFillPanel.TabIndex = 5;
			// 
			// errorTextBox
			// 
			this.errorTextBox.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
																				| System.Windows.Forms.AnchorStyles.Left)
																			   | System.Windows.Forms.AnchorStyles.Right)));
			this.errorTextBox.Location = new System.Drawing.Point(8, 8);
			this.errorTextBox.Multiline = true;
			this.errorTextBox.Name = "errorTextBox";
			this.errorTextBox.ReadOnly = true;
			this.errorTextBox.ScrollBars = System.Windows.Forms.ScrollBars.Horizontal;
			this.errorTextBox.Size = new System.Drawing.Size(424, 248);
			this.errorTextBox.TabIndex = 0;
			this.errorTextBox.Text = "textBox1";
			// 
			// okbuttonPanel
			// 
			this.okbuttonPanel.Controls.Add(this.okButton);
			this.okbuttonPanel.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.okbuttonPanel.Location = new System.Drawing.Point(0, 262);
			this.okbuttonPanel.Name = "okbuttonPanel";
			this.okbuttonPanel.Size = new System.Drawing.Size(440, 40);
			this.okbuttonPanel.TabIndex = 4;
			// 
			// SingleCommandProgressForm
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(440, 454);
			this.Controls.Add(this.fillErrorPanel);
			this.Controls.Add(this.topStatusPanel);
			this.ControlBox = false;
			this.Name = "SingleCommandProgressForm";
			this.Text = "SingleCommandProgressForm";
			this.topStatusPanel.ResumeLayout(false);
			this.fillErrorPanel.ResumeLayout(false);
			this.errorFillPanel.ResumeLayout(false);
			this.okbuttonPanel.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion

		#region IObjectViewer Members

		private object selectedObject;

		public object SelectedObject{
			get { return selectedObject; }
			set { selectedObject = value; }

		}

		#endregion

		#region IRefreshableData Members

		private event System.EventHandler DataRefreshedHandler;

		public event System.EventHandler DataRefreshed{
			add{DataRefreshedHandler+=value;}
			remove{DataRefreshedHandler-=value;}

		}
		public void RefreshData(bool reload)
		{
			if (this.InvokeRequired)
				this.Invoke(new RefreshDataHandler(RefreshData), new object[]{reload});
			else{
				// SelectedObject must hold a Command here, because the lines below use it without
				// a null check.
				Command command=selectedObject as Command;
				if(reload){
					command.Progress += new EventHandler(command_Progress);
					command.Failed += new EventHandler(command_Failed);
					command.Finished+= new EventHandler(command_Finished);
					this.refreshTimer.Enabled=true;
				}
				this.Text=command.DisplayName;
				commandViewer1.SelectedObject=command;
				commandViewer1.RefreshData(false);
				// Raised last, so listeners see the updated title and viewer.
				if(this.DataRefreshedHandler!=null)this.DataRefreshedHandler(this,EventArgs.Empty);
			}
		}
		#endregion

		private void refreshTimer_Tick(object sender, System.EventArgs e)
		{
			// Polling keeps the view current between Progress events.
			RefreshData(false);
		}

		bool errorVisible=false;
		public bool ErrorVisible{
			get{return errorVisible;    }
			set{ 
				errorVisible=value;
				RefreshError();
			}
		}
		private void RefreshError(){
			if(errorVisible){
				this.Height=390;
			}
			else{
				// Sizes the client area to the top panel alone (152 pixels high as designed),
				// leaving the error panel out of view.
				this.SetClientSizeCore(this.ClientSize.Width,this.topStatusPanel.Height);
			}
		}

		private void command_Failed(object sender, EventArgs e){
			if(this.InvokeRequired) this.Invoke(new MyEventHandler(command_Failed),new object[]{sender,e});
			else{
				// Stops the timer so later ticks don't replace the failure details now in the
				// viewer.
				this.refreshTimer.Enabled=false;
				// e must be a FailedEventArgs, because args is dereferenced below.
				FailedEventArgs args=e as FailedEventArgs;
				commandViewer1.SelectedObject=args;
				commandViewer1.RefreshData(false);
				this.errorTextBox.Text=args.Exception.ToString();
				this.Refresh();
				ErrorVisible=true;
			}
		}
		private void command_Progress(object sender, EventArgs e){
			RefreshData(false);
		}
		private void command_Finished(object sender, EventArgs e){
			if(this.InvokeRequired) this.Invoke(new MyEventHandler(command_Finished),new object[]{sender,e});
			else{
				this.refreshTimer.Enabled=false;
				Command command=this.SelectedObject as Command;
				
				// A new delegate for the same method and target counts as equal, so these lines
				// remove the handlers added in RefreshData.
				command.Progress -= new EventHandler(command_Progress);
				command.Failed -= new EventHandler(command_Failed);
				command.Finished-= new EventHandler(command_Finished);
				this.Close();
			}
		}

		/// <summary>
		/// Matches the handler signature so Failed and Finished can pass themselves to Invoke.
		/// </summary>
		private delegate void MyEventHandler(object sender, EventArgs e);


		private void errorDetailsLink_LinkClicked(object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e)
		{
			this.ErrorVisible=true;
		}
	}

	
}
