/*
 * Shows a host audit command collection as a WinForms list, one row per command whose audit's host
 * name matches the selected host or any host in the selected host collection. Each row is built by
 * UpdateItem from its command and keeps that command in its Tag. Later refreshes can either
 * rebuild all rows or re-read each row's own command. A set of image indexes maps each command's
 * state to an icon. Callers set HostAuditCommands and SelectedObject first, then call RefreshData.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.ComponentModel;
using System.Drawing;

namespace MibeNo.UI
{
	using MibeNo.Foundation;
	using MibeNo.Framework;
	
	using Lanreria.ExtendedDataGrid;
	
	public class HostAuditCommandListView : ListView, IObjectViewer, IRefreshableData
	{
		/// <summary>
		/// Holds a Host, a HostCollection or null. Setting it does not redraw the list;
		/// RefreshData(true) must follow.
		/// </summary>
		private object selectedObject;
        public event EventHandler DataRefreshed;		
		

		
		private HostAuditCommandCollection hostAuditCommands;
		private Container components = null;
		/// <summary>
		/// Starting icon positions 0 to 3; the designer-visible properties below can replace them
		/// to match the attached image list.
		/// </summary>
		private int queuedImageIndex = 0;
		private int runningImageIndex = 1;
		private int finishedImageIndex = 2;
		private int failedImageIndex = 3;

		public HostAuditCommandListView()
		{
			InitializeComponent();

		}

		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if( components != null )
					components.Dispose();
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
			this.components = new System.ComponentModel.Container();
		}
		#endregion

		#region IObjectViewer
		public object SelectedObject
		{
			get{return this.selectedObject;}
			set{this.selectedObject = value;}
		}
		
		#endregion
		#region DataGridToolStripButtons
		/// <summary>
		/// Failure is checked only after the running case has excluded failed commands, so an
		/// active failed command shows FailedImageIndex, never RunningImageIndex. A stopped command
		/// that is not failed gets FinishedImageIndex, and anything else gets QueuedImageIndex.
		/// </summary>
		protected virtual int GetImageIndex(HostAuditCommand hac)
		{
			if(hac.IsActive && !hac.IsFailed)
				return this.RunningImageIndex;
			else if(hac.IsFailed)
				return this.FailedImageIndex;
			else if(hac.IsStopped)
				return this.FinishedImageIndex;
			else
				return this.QueuedImageIndex;			
		}
		
		protected virtual void UpdateItem(HostAuditCommand hac, ListViewItem lvi)
		{
			lvi.Tag = hac;
			// Clearing first keeps the column count fixed when an existing row is updated again,
			// instead of appending five more columns each time.
			lvi.SubItems.Clear();
			lvi.Text = hac.DisplayName;
			// Columns after the name: start time, elapsed time truncated to seconds, current step,
			// total steps and status. TimeStarted equal to DateTime.MinValue leaves the start
			// column blank. CurrentStep 0 gives a blank cell, while TotalSteps 0 gives "0".
			lvi.SubItems.AddRange(
				new string[] 
			{
					hac.TimeStarted  != DateTime.MinValue ?			hac.TimeStarted.ToString(GlobalTime.TimeDisplayFormat) : string.Empty,
				 	GlobalTime.FormatTimeSpan(GlobalTime.TruncateToSeconds(hac.Elapsed), GlobalTime.ShortTimeSpanFormat),
					hac.CurrentStep > 0 ? 
						Convert.ToString(hac.CurrentStep): string.Empty,
					hac.TotalSteps > -1 ? 
						Convert.ToString(hac.TotalSteps) : string.Empty,
					hac.StatusString,
				});
			// Only disabled commands have their colour changed here; an enabled command keeps the
			// item's existing ForeColor.
			if (!hac.IsEnabled) lvi.ForeColor = SystemColors.GrayText;
			lvi.ImageIndex = this.GetImageIndex(hac);
		}
		
		protected virtual void ShowItemsForHost(Host h, ListView.ListViewItemCollection items)
		{
			ListViewItem lvi;
			foreach(HostAuditCommand hac in this.hostAuditCommands)
			{					
				// Matching is by exact host name string, and rows are added in the collection's
				// own order.
				if(hac.HostAudit.HostName == h.HostName)
				{						
					lvi = new ListViewItem();
					this.UpdateItem(hac, lvi);
					items.Add(lvi);
				}				
			}		
		}
		
		/// <summary>
		/// Refreshes the data in the item
		/// </summary>
		public void RefreshData(bool reload)
		{
			// With no selection the list empties, and a later reload adds nothing, because neither
			// cast below succeeds.
			if(this.selectedObject == null)
				this.Items.Clear();				
			if(reload)
			{
				// A reload does nothing unless HostAuditCommands is set. A selection that is
				// neither Host nor HostCollection also leaves the rows unchanged.
				if(this.hostAuditCommands != null)
				{
					HostCollection hc = this.selectedObject as HostCollection;
					if(hc != null)
					{

						this.Items.Clear();
						foreach(Host h in hc.Values)
							ShowItemsForHost(h, this.Items);
					}
					Host h2 = this.selectedObject as Host;
					if(h2 != null)
					{
						this.Items.Clear();
						ShowItemsForHost(h2, this.Items);
					}
				}
			}
			else
			{
				// Without reload no rows are added or removed. Each existing row is redrawn from
				// the command in its Tag, and rows without one are skipped.
				foreach(ListViewItem l in this.Items)
				{
					HostAuditCommand hac = l.Tag as HostAuditCommand;
					if(hac != null) this.UpdateItem(hac, l);
				}
			}
			// Raised after every call, whether or not anything changed.
			if(DataRefreshed != null)
				DataRefreshed(this, EventArgs.Empty);
		}
		#endregion

		#region HostAuditCommandListView properties
		public MibeNo.Foundation.HostAuditCommandCollection HostAuditCommands
		{
			get{return this.hostAuditCommands;}
			set{this.hostAuditCommands = value;}
		}
		
		#region Image Insex Properties
		[TypeConverter(typeof(ImageIndexConverter))][DefaultValue("(none)")]		
		[Editor("System.Windows.Forms.Design.ImageIndexEditor",
			typeof(System.Drawing.Design.UITypeEditor))]
		public int QueuedImageIndex
		{
			get{return this.queuedImageIndex;}
			set{this.queuedImageIndex = value;}
		}
		[TypeConverter(typeof(ImageIndexConverter))][DefaultValue("(none)")]		
		[Editor("System.Windows.Forms.Design.ImageIndexEditor",
			typeof(System.Drawing.Design.UITypeEditor))]
		public int RunningImageIndex
		{
			get{return this.runningImageIndex;}
			set{this.runningImageIndex = value;}
		}
		[TypeConverter(typeof(ImageIndexConverter))][DefaultValue("(none)")]		
		[Editor("System.Windows.Forms.Design.ImageIndexEditor",
			typeof(System.Drawing.Design.UITypeEditor))]
		public int FinishedImageIndex
		{
			get{return this.finishedImageIndex;}
			set{this.finishedImageIndex = value;}
		}
		[TypeConverter(typeof(ImageIndexConverter))][DefaultValue("(none)")]		
		[Editor("System.Windows.Forms.Design.ImageIndexEditor",
			typeof(System.Drawing.Design.UITypeEditor))]
		public int FailedImageIndex
		{
			get{return this.failedImageIndex;}
			set{this.failedImageIndex = value;}
		}
		#endregion
		#region SelectedItems
		public HostAuditCommandCollection SelectedHostAuditCommands
		{
			get
			{
				// A fresh collection is built on each read, holding only the selected rows that
				// carry a command.
				HostAuditCommandCollection hacs = new HostAuditCommandCollection();
				foreach(ListViewItem l in this.SelectedItems)
				{
					HostAuditCommand hac = l.Tag as HostAuditCommand;
					if(hac != null) hacs.Add(hac);
				}
				return hacs;
			}
		}
		#endregion
		#endregion
	}
}
