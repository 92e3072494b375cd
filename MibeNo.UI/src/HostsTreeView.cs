/*
 * Shows a HostCollection as a tree with one root node and a child per host, and turns user actions
 * into host events. RefreshData rebuilds the tree and stores the root in hostsRoot. The selection,
 * mouse and Delete-key handlers compare against hostsRoot or read each node's Tag as a Host.
 * AddHost appends an editable node under hostsRoot; when the edit ends, OnAfterLabelEdit builds a
 * Host from the typed text and raises HostAdded, which a subscriber can cancel. RefreshData must
 * run with a HostCollection before AddHost, because hostsRoot is null until then. Events use the
 * EventHandler type, so subscribers cast the arguments to HostEventArgs.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;

using MibeNo.Foundation;

namespace MibeNo.UI
{
	/// <summary>
	/// Summary description for HostsTreeView.
	/// </summary>
	public class HostsTreeView: TreeView, IObjectViewer, IRefreshableData
	{
		private object selectedObject;
		private TreeNode hostsRoot;
		private System.ComponentModel.Container components = null;
		/// <summary>
		/// Placeholder text for the node that AddHost opens for editing.
		/// </summary>
		private string addHostMessage="<enter host address>";
		/// <summary>
		/// Read only when RefreshData creates the root, so renaming it affects the next refresh
		/// only.
		/// </summary>
		private string rootGroupName="Hosts";

		public HostsTreeView()
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();
		}

		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if ( components != null )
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

    #region IObjectViewer Implementation

    public object SelectedObject 
    {
      get { return selectedObject; }
      set { selectedObject=value; }
    }
    #endregion IObjectViewer Implementation

    #region IRefreshableData Implementation

    private EventHandler DataRefreshedHandler;

    public event EventHandler DataRefreshed 
    {
      add { DataRefreshedHandler+= value; }
      remove { DataRefreshedHandler -= value; }
    }

    /// <summary>
    /// This is an override point for per-host node appearance; a null host leaves the node
    /// unchanged, and every host gets image index 10.
    /// </summary>
    protected virtual void UpdateTreeNode(TreeNode tn, Host host) 
    {
      if (host==null) return;
      tn.Text= host.HostName;
      tn.ImageIndex= 10;
      tn.SelectedImageIndex = 10;
      tn.Tag = host;
    }

    /// <summary>
    /// The whole tree is rebuilt whatever reload is. The finally block resumes layout and raises
    /// DataRefreshed even when SelectedObject is not a HostCollection and nothing was rebuilt.
    /// </summary>
    public void RefreshData(bool reload) 
    {
      try 
      {
        this.SuspendLayout();
        HostCollection hosts=SelectedObject as HostCollection;
        if (hosts==null) return;

        Nodes.Clear();
        // Nodes are cleared first, so every refresh replaces hostsRoot with a new node.
        hostsRoot=Nodes.Add(RootGroupName);
        hostsRoot.Nodes.Clear();
        Host host;
        TreeNode hostNode;
        foreach (string groupName in hosts.Keys) 
        {
          host=hosts[groupName];
          log.DebugFormat("Adding Host Node: {0}",host);
          // The name passed here is then overwritten by UpdateTreeNode, which also sets the Tag
          // the event handlers read.
          hostNode=new TreeNode(host.HostName);
          UpdateTreeNode(hostNode,host);
          hostsRoot.Nodes.Add(hostNode);
          // Expands the root so every host node is visible after a refresh.
          hostNode.EnsureVisible();
        }
      }
      finally 
      {
        this.ResumeLayout();
        DataRefreshedHandler?.Invoke(this,EventArgs.Empty);
      }

    }

    #endregion

    #region Event Processing

    public event EventHandler DeleteHostRequested;

    /// <summary>
    /// A request is raised only for the Delete key, with a node selected and a subscriber attached;
    /// if the root is selected, the Host passed is null. The base handler always runs via finally.
    /// </summary>
    protected override void OnKeyUp(KeyEventArgs e)
    {
      try 
      {
        if (SelectedNode==null) return;
        if (DeleteHostRequested==null) return;

        if (e.KeyCode==Keys.Delete)
        {
          DeleteHostRequested(this,new HostEventArgs(SelectedNode.Tag as Host));
        }
      }
      finally 
      {
        base.OnKeyUp (e);
      }
    }

    protected override void OnAfterLabelEdit(NodeLabelEditEventArgs e)
    {
      try 
      {
        string hostAddress=e.Label;
        // A null label means the edit ended without a new value, so the placeholder node is
        // removed.
        if (hostAddress==null) 
        {
          LabelEdit=false;
          e.Node.Remove();
          return;
        }
        Host host=new Host(hostAddress);
        e.Node.Text=host.HostName;
        // CancelEdit keeps the tree from applying the raw typed text, and LabelEdit is switched
        // off until the next AddHost.
        e.CancelEdit=true;
        LabelEdit=false;
        if (HostAddedHandler!=null) 
        {
          HostEventArgs hea=new HostEventArgs(host);
          HostAddedHandler(this,hea);
          // A HostAdded subscriber vetoes the add by setting Cancel, which removes the node.
          if (hea.Cancel) 
          {
            e.Node.Remove();
          }
        }
      }
      catch (System.Exception) 
      {
        // Any failure, including one from the Host constructor or a subscriber, removes the node
        // before rethrowing.
        e.Node.Remove();
        throw;
      }
      finally 
      {
        base.OnAfterLabelEdit (e);
      }
    }

    private static log4net.ILog log = log4net.LogManager.GetLogger(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);

    protected override void OnAfterSelect(TreeViewEventArgs e)
    {
      try 
      {
        // Selecting the root raises AfterGroupSelected with a null host; any other node raises
        // AfterHostSelected with its Tag as Host, which may be null.
        if (e.Node==hostsRoot) 
        {
          AfterGroupSelectedHandler?.Invoke(this,new HostEventArgs(null));
          return;
        }

        Host selectedHost= e.Node.Tag as Host;
        AfterHostSelectedHandler?.Invoke(this,new HostEventArgs(selectedHost));

      }
      finally
      {
        base.OnAfterSelect (e);
      }
    }

    #region AfterGroupSelected event
    private EventHandler AfterGroupSelectedHandler;
    public event EventHandler AfterGroupSelected 
    {
      add { AfterGroupSelectedHandler+= value; }
      remove { AfterGroupSelectedHandler -= value; }
    }
    #endregion

    #region AfterHostSelected event

    private EventHandler AfterHostSelectedHandler;
    public event EventHandler AfterHostSelected 
    {
      add { AfterHostSelectedHandler+= value; }
      remove { AfterHostSelectedHandler -= value; }
    }
    #endregion

    #region GroupSelected event
    private EventHandler GroupSelectedHandler;

    public event EventHandler GroupSelected 
    {
      add { GroupSelectedHandler+= value; }
      remove { GroupSelectedHandler -= value; }
    }
    #endregion

    #region HostSelected event

    private EventHandler HostSelectedHandler;

    public event EventHandler HostSelected 
    {
      add { HostSelectedHandler+= value; }
      remove { HostSelectedHandler -= value; }
    }
    #endregion

    /// <summary>
    /// A click on empty space raises HostSelected with a null host, and a click on the root raises
    /// GroupSelected. A click on a node whose Tag is not a Host, such as an unsaved placeholder,
    /// raises nothing.
    /// </summary>
    protected override void OnMouseDown(MouseEventArgs e)
    {
      try 
      {
        TreeNode tn=GetNodeAt(e.X,e.Y);
        if (tn==null) 
        {
          HostSelectedHandler?.Invoke(this,new HostEventArgs(null));
          return;
        }
        if (tn==hostsRoot) 
        {
          GroupSelectedHandler?.Invoke(this,new HostEventArgs(null));
          return;
        }

        Host host= tn.Tag as Host;
        if (host!=null) 
        {
          HostSelectedHandler?.Invoke(this,new HostEventArgs(host));
          return;
        }
      }
      finally 
      {
        base.OnMouseDown (e);
      }
    }

    /// <summary>
    /// Cancel is read back by OnAfterLabelEdit after the HostAdded handlers return.
    /// </summary>
    public class HostEventArgs : EventArgs 
    {
      string group;
      Host host;
      bool cancel=false;

      public HostEventArgs()
      {
      }
      public HostEventArgs(Host host) 
      {
        this.host=host;
      }
      public bool Cancel
      {
        get { return cancel; }
        set { cancel = value; }
      }

    public string Group 
    {
      get { return group; }
      set { group = value; }
    }

    public Host Host 
    {
      get { return host; }
      set { host = value; }
    }
  }

    #region HostAdded Event

    private EventHandler HostAddedHandler;
    public event EventHandler HostAdded
    {
      add { HostAddedHandler+= value; }
      remove { HostAddedHandler-= value; }
    }
    #endregion

    #endregion Event Processing

    public string AddHostMessage 
    {
      get { return addHostMessage; }
      set { addHostMessage = value; }
    }

    /// <summary>
    /// LabelEdit is enabled only for this edit; OnAfterLabelEdit turns it off again.
    /// </summary>
    public void AddHost() 
    {
      TreeNode tn=new TreeNode(AddHostMessage);
      hostsRoot.Nodes.Add(tn);

			tn.EnsureVisible();

      LabelEdit=true;
      tn.BeginEdit();
    }

    public Host CurrentHost
    {
      get
      {
        // Null when nothing is selected; the root or a placeholder node also yields null, because
        // their Tag is not a Host.
        if (SelectedNode==null) return null;
        return SelectedNode.Tag as Host;
      }
    }

    public string CurrentGroup
    {
      get
      {
        // Returns null in every case.
        return null;
      }
    }

    public string RootGroupName 
    {
      get 
      { 
        return rootGroupName; 
      }
      set 
      { 
        rootGroupName = value; 
      }
    }
  }
}
