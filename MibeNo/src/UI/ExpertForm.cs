/*
 * Tool window showing help text for one auditor. Callers set SelectedObject to a string key, then
 * call RefreshData. That puts the auditor's display name from
 * PlatformDefinition.Win32.AuditorDefinitions in the header. It then loads "<key>.rtf" from the
 * executable's folder into the read-only rich text box, or shows the expected path if that file is
 * absent. Subscribers added through DataRefreshed are notified at the end of every RefreshData
 * call, whether or not anything was loaded.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Security.Permissions;
using System.Security.Authentication;
using System.IO;
using System.Security.Principal;
using System.Net.NetworkInformation;
using System.Security.Cryptography;

using MibeNo;
using MibeNo.Foundation;


namespace MibeNo.UI
{
	public class ExpertForm : System.Windows.Forms.Form, IObjectViewer, IRefreshableData
	{
		#region Fields (4) 

		static log4net.ILog	log = log4net.LogManager.GetLogger(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);

		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;
		private TD.Eyefinder.HeaderControl expertHeader;
		private System.Windows.Forms.RichTextBox contentTextBox;
		/// <summary>
		/// The display object
		/// </summary>
		private object selectedObject;
		#endregion Fields 

		#region Constructors (1) 

		public ExpertForm()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
		}

		#endregion Constructors 

		#region Methods (6) 

	
		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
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
			this.contentTextBox = new System.Windows.Forms.RichTextBox();
			this.expertHeader = new TD.Eyefinder.HeaderControl();
			this.SuspendLayout();
			// 
			// contentTextBox
			// 
			this.contentTextBox.BackColor = System.Drawing.SystemColors.Info;
			this.contentTextBox.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.contentTextBox.Location = new System.Drawing.Point(8, 32);
			this.contentTextBox.Name = "contentTextBox";
			this.contentTextBox.ReadOnly = true;
			this.contentTextBox.ScrollBars = System.Windows.Forms.RichTextBoxScrollBars.Vertical;
			this.contentTextBox.Size = new System.Drawing.Size(400, 72);
			this.contentTextBox.TabIndex = 0;
			this.contentTextBox.Text = "Things to look for:";
			this.contentTextBox.LinkClicked += new System.Windows.Forms.LinkClickedEventHandler(this.contentTextBox_LinkClicked);
			// 
			// expertHeader
			// 
			this.expertHeader.Dock = System.Windows.Forms.DockStyle.Top;
			this.expertHeader.HeaderFont = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Bold);
			this.expertHeader.Location = new System.Drawing.Point(0, 0);
			this.expertHeader.Name = "expertHeader";
			this.expertHeader.Size = new System.Drawing.Size(544, 23);
			this.expertHeader.TabIndex = 1;
			this.expertHeader.Text = "Ports";
			// 
			// ExpertForm
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.BackColor = System.Drawing.SystemColors.InactiveCaptionText;
			this.ClientSize = new System.Drawing.Size(544, 110);
			this.Controls.Add(this.expertHeader);
			this.Controls.Add(this.contentTextBox);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.SizableToolWindow;
			this.Name = "ExpertForm";
			this.Text = "First Response IR Expert ®";
			this.ResumeLayout(false);
		}
		#endregion

		private event EventHandler	Event_DataRefreshed;
		public void RefreshData(bool reload)
		{	string auditorName = selectedObject as string;
			// A null or non-string selection leaves the header and text as they were, but the
			// event below still fires.
			if ( auditorName != null )
			{	expertHeader.Text = PlatformDefinition.Win32.AuditorDefinitions[auditorName].DisplayName;
				// For the key "Ports" this resolves to Ports.rtf beside the executable, regardless
				// of the current working directory.
				string file = Path.Combine(Path.GetDirectoryName(Application.ExecutablePath),auditorName + ".rtf");
				if (File.Exists(file))
					this.contentTextBox.LoadFile(file);	
				else
					contentTextBox.Text = "Error loading file://" + file ;
			}
			// The null check skips raising the event when no handler has subscribed.
			if ( Event_DataRefreshed != null )
				Event_DataRefreshed(this,EventArgs.Empty);
		}
			
		private void contentTextBox_LinkClicked(object sender, System.Windows.Forms.LinkClickedEventArgs e)
		{
		}
		#endregion Methods 
		#region Properties (1) 

		/// <summary>
		/// Assigning a value does not update the display; RefreshData must be called afterwards.
		/// </summary>
		public object SelectedObject
		{	
			get { return this.selectedObject;}
			set {this.selectedObject = value;}
		}

		#endregion Properties 

		#region IRefreshableData Members

		/// <summary>
		/// Both accessors are marked Synchronized, so concurrent subscribe and unsubscribe calls on
		/// one form are serialized on the instance.
		/// </summary>
		public event EventHandler DataRefreshed
		{	
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			add { Event_DataRefreshed += value;}
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			remove { Event_DataRefreshed -= value;}
		}

		#endregion

	}
}
