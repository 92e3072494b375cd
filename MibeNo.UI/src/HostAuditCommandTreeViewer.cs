/*
 * Shows the hosts of a FirstResponseModel as a WinForms tree with a single "Hosts" root. The root
 * holds the model's host collection in its Tag, and each child node holds one Host. Paired
 * UpdateTreeNode and GetTreeNode overloads set a node's text, icon and Tag from a Host or a
 * HostAuditCommand. RefreshData(true) rebuilds the nodes, and every RefreshData call then redraws
 * the top-level nodes from their Tags before raising DataRefreshed. Model must be set before any
 * reload.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using log4net;

namespace MibeNo.UI
{
	using MibeNo.Foundation;
	using MibeNo.Framework;

	public class HostAuditCommandTreeViewer : System.Windows.Forms.TreeView, IRefreshableData
	{
		/// <summary>
		/// Static logger named after this class.
		/// </summary>
		private static ILog log = LogManager.GetLogger(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);
		private System.ComponentModel.IContainer components;        
		public event EventHandler DataRefreshed;		
		
		/// <summary>
		/// Reference to the current model
		/// </summary>
		private FirstResponseModel model;

		#region ImageListProperties
		/// <summary>
		/// Starting icon positions 0 to 4, which the properties below can replace.
		/// </summary>
		private int newItemImageIndex = 0;
		private int activeImageIndex = 1;
		private int stoppedImageIndex = 2;
		private int failedImageIndex = 3;
		private int hostImageIndex = 4;	
					
		#endregion

	    public string groupByProperty = "HostName";
		
		public HostAuditCommandTreeViewer()
		{
			InitializeComponent();
		}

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

		#region Component Designer generated code
		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this.SuspendLayout();
			// 
			// HostAuditCommandTreeViewer
			// 
			this.Name = "HostAuditCommandTreeViewer";
			this.Size = new System.Drawing.Size(224, 256);
			this.ResumeLayout(false);
		}
		#endregion
		
		#region ImageListProperties
		[TypeConverter(typeof(ImageIndexConverter))][DefaultValue("(none)")]		
		[Editor("System.Windows.Forms.Design.ImageIndexEditor",
			typeof(System.Drawing.Design.UITypeEditor))]
		public int NewItemImageIndex
		{
			get{return this.newItemImageIndex;}
			set{this.newItemImageIndex = value;}
		}
		[TypeConverter(typeof(ImageIndexConverter))][DefaultValue("(none)")]		
		[Editor("System.Windows.Forms.Design.ImageIndexEditor",
			typeof(System.Drawing.Design.UITypeEditor))]
		public int ActiveImageIndex
		{
			get{return this.activeImageIndex;}
			set{this.activeImageIndex = value;}
		}
		[TypeConverter(typeof(ImageIndexConverter))][DefaultValue("(none)")]		
		[Editor("System.Windows.Forms.Design.ImageIndexEditor",
			typeof(System.Drawing.Design.UITypeEditor))]
		public int StoppedImageIndex
		{
			get{return this.stoppedImageIndex;}
			set{this.stoppedImageIndex = value;}
		}
		[TypeConverter(typeof(ImageIndexConverter))][DefaultValue("(none)")]		
		[Editor("System.Windows.Forms.Design.ImageIndexEditor",
			typeof(System.Drawing.Design.UITypeEditor))]
		public int FailedImageIndex
		{
			get{return this.failedImageIndex;}
			set{this.failedImageIndex = value;}
		}
		[TypeConverter(typeof(ImageIndexConverter))][DefaultValue("(none)")]		
		[Editor("System.Windows.Forms.Design.ImageIndexEditor",
			typeof(System.Drawing.Design.UITypeEditor))]
		public int HostImageIndex
		{
			get{return this.hostImageIndex;}
			set{this.hostImageIndex = value;}
		}		
		#endregion
	
		#region UpdateTreeNodes	
		/// <summary>
		/// Returns the appropriate image index for the status of the host command
		/// </summary>
		protected virtual int GetImageIndex(Command c)
		{
			// Failure outranks stopped, and stopped outranks active. So a command that is both
			// stopped and active gets StoppedImageIndex, and one with none of these flags gets
			// NewItemImageIndex.
			if(c.IsFailed) return this.FailedImageIndex;
			else if(c.IsStopped) return this.StoppedImageIndex;
			else if(c.IsActive) return this.ActiveImageIndex;
			else return this.NewItemImageIndex;
		}
		/// <summary>
		/// Updates the treeview nodes with the new values from the HostCommand
		/// </summary>
		protected virtual void UpdateTreeNode(TreeNode tn, HostAuditCommand c)
		{
			// Returning on null lets callers pass an "as" cast of any Tag without checking it
			// first.
			if(c == null) return;
			// Only active commands show their start time; every other command shows the fixed
			// placeholder text.
			if(c.IsActive)
				tn.Text = c.TimeStarted.ToString(GlobalTime.TimeDisplayFormat);
			else tn.Text = "(Ready to Start)";
                
			tn.ImageIndex = this.GetImageIndex(c);
			// Using the same index for selection keeps the icon from changing when the node is
			// clicked.
			tn.SelectedImageIndex = tn.ImageIndex;
			tn.Tag = c;
		}
		
		protected virtual void UpdateTreeNode(TreeNode tn, Host h)
		{
			if(h == null) return;
			tn.Text = h.HostName;
			tn.ImageIndex = this.HostImageIndex;
			tn.SelectedImageIndex = tn.ImageIndex;
			tn.Tag = h;
		}
		/// <summary>
		/// Returns a new treenode containing information from HostCommand
		/// </summary>
		protected virtual TreeNode GetTreeNode(HostAuditCommand c)
		{			
			TreeNode tn = new TreeNode();
			this.UpdateTreeNode(tn, c);
			return tn;			
		}
        
		protected virtual TreeNode GetTreeNode(Host h)
		{
			TreeNode tn = new TreeNode();
			this.UpdateTreeNode(tn, h);
			return tn;
		}
		#endregion


		#region RefreshData
		/// <summary>
		/// Rebuilds the host nodes from the model when reloading and refreshes the top level nodes
		/// </summary>
		public virtual void RefreshData(bool reload)
		{
			if(reload)
			{
				// Layout is suspended while the tree is cleared and rebuilt, then resumed after
				// the last host is added.
				this.SuspendLayout();				
				TreeNode tn = new TreeNode("Hosts");
				// The root's Tag is the host collection itself, not a Host, so the update loop
				// below leaves the root's text and icon as set here.
				tn.Tag =  this.model.AllHosts;
				this.Nodes.Clear();
				this.Nodes.Add(tn);                
				foreach(Host h in this.model.AllHosts.Values)
				{
					TreeNode tn2 = this.GetTreeNode(h);
					tn.Nodes.Add(tn2);
					// Scrolls to and expands the path to each new host, so the root opens showing
					// all its children.
					tn2.EnsureVisible();
				}
				this.ResumeLayout();                
			}            
			
			// Only root-level nodes are visited; child host nodes keep the values set when they
			// were built. Each node passes through both overloads, and the one whose cast yields
			// null returns without change.
			foreach(TreeNode tn1 in this.Nodes)
			{
				UpdateTreeNode(tn1, tn1.Tag as Host);
				UpdateTreeNode(tn1, tn1.Tag as HostAuditCommand);
			}
			if(DataRefreshed != null)
				DataRefreshed(this, EventArgs.Empty);
		}
		#endregion
		
		#region Model
		public FirstResponseModel Model
		{
			get{return this.model;}
			set{this.model = value;}
		}
		#endregion

    }
}
