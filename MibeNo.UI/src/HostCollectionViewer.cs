/*
 * Lists the hosts of a HostCollection in a ListView, with one row per host showing its name, audit
 * count and comma-joined IP addresses. A caller assigns the collection to SelectedObject and then
 * calls RefreshData, which rebuilds the columns and rows and raises DataRefreshed. Each row keeps
 * its Host in Tag, and SelectedHosts reads the Tag values back.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;

using MibeNo.Foundation;


namespace MibeNo.UI
{
	/// <summary>
	/// Summary description for HostCollectionViewer.
	/// </summary>
	public class HostCollectionViewer : ListView, IObjectViewer, IRefreshableData
	{
		/// <summary>
		/// Holds whatever the caller assigns; only a HostCollection is displayed.
		/// </summary>
		private object selectedObject;
		private System.ComponentModel.Container components = null;

		public HostCollectionViewer()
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
			this.SuspendLayout();
			// 
			// HostCollectionViewer
			// 
			this.Name = "HostCollectionViewer";
			this.Size = new System.Drawing.Size(528, 216);
			this.ResumeLayout(false);
		}
		#endregion

		#region IObjectViewer Implementation

		/// <summary>
		/// Setting this does not redraw anything; RefreshData must be called afterwards.
		/// </summary>
		public object SelectedObject
		{
			get
			{
				return selectedObject;
			}
			set
			{
				selectedObject=value;
			}
		}
		#endregion IObjectViewer Implementation

    #region IRefreshableData Implemenation

    private EventHandler DataRefreshedHandler;

    public event EventHandler DataRefreshed 
    {
      add { DataRefreshedHandler += value; }
      remove { DataRefreshedHandler -= value; }
    }

    public void RefreshData(bool reload) 
    {
      HostCollection hosts=SelectedObject as HostCollection;
      // A null or non-HostCollection value empties the list and returns without raising
      // DataRefreshed.
      if (hosts==null) 
      {
        Items.Clear();
        return;
      }

      // Rows are rebuilt only on reload or when the list is empty; otherwise the existing rows
      // stay even if the collection changed, and DataRefreshed still fires.
      if (reload || Items.Count==0) 
      {
        Columns.Clear();
        Columns.Add("Host",125,HorizontalAlignment.Left);
        Columns.Add("Audits",50,HorizontalAlignment.Left);
        Columns.Add("Addresses",400,HorizontalAlignment.Left);
        Items.Clear();

        ListViewItem lvi;
        foreach (Host host in hosts.Values) 
        {
          lvi=new ListViewItem(host.HostName);
          // Tag links the row back to its Host for SelectedHosts.
          lvi.Tag=host;
          lvi.ImageIndex=this.DefaultImageIndex;
          lvi.SubItems.Add(host.Audits.Count.ToString());
          lvi.SubItems.Add(CollectionUtils.Join(host.IpAddresses, ", "));
          Items.Add(lvi);
        }
      }
      DataRefreshedHandler?.Invoke(this,EventArgs.Empty);
    }

    /// <summary>
    /// Applied to every row on rebuild; changing it does not restyle rows already shown.
    /// </summary>
    int defaultImageIndex=1;
    [DefaultValue("(none)")]
    [TypeConverter(typeof(System.Windows.Forms.ImageIndexConverter))]
    [Editor("System.Windows.Forms.Design.ImageIndexEditor", typeof(System.Drawing.Design.UITypeEditor))]
    public int DefaultImageIndex 
    {
      get { return defaultImageIndex; }
      set { defaultImageIndex = value; }
    }
    #endregion

    public MibeNo.Foundation.Host[] SelectedHosts 
    {
      get
      {
        ArrayList al=new ArrayList();
        foreach (ListViewItem lvi in SelectedItems) 
        {
          // A Tag that is not a Host adds a null entry, and the array follows SelectedItems order.
          al.Add(lvi.Tag as MibeNo.Foundation.Host);
        }
        return (MibeNo.Foundation.Host[])al.ToArray(typeof(MibeNo.Foundation.Host));
      }
    }
  }
}
