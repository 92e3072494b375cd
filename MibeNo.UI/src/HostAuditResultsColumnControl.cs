using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Text;
using System.Windows.Forms;

using MibeNo.Foundation;

namespace MibeNo.UI
{
	/// <summary>
	/// Summary description for HostAuditResultsColumnControl.
	/// </summary>
	public class HostAuditResultsColumnControl : ReviewGridControlColumn
	{
    private System.Windows.Forms.ImageList auditorIconImageList;
    private System.Windows.Forms.ContextMenu toggleContextMenu;
    private System.Windows.Forms.ToolTip auditorInfoTip;
    private MenuExtender.MenuExtender menuExtender1;
		private System.ComponentModel.IContainer components=null;

    /// <summary>
    /// Maps a scan name to the Control that stands for it; ShowAuditCommands casts every value to
    /// Control.
    /// </summary>
    IDictionary auditorIcons=new Hashtable();

    /// <summary>
    /// The platform argument is not read here; the constructor only builds the designer components.
    /// </summary>
    public HostAuditResultsColumnControl(PlatformDefinition platform) 
		{
			//
			// Required for Windows Form Designer support
			//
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
      this.auditorIconImageList = new System.Windows.Forms.ImageList(this.components);
      this.toggleContextMenu = new System.Windows.Forms.ContextMenu();
      this.menuExtender1 = new MenuExtender.MenuExtender(this.components);
      this.auditorInfoTip = new System.Windows.Forms.ToolTip(this.components);
      // 
      // auditorIconImageList
      // 
      this.auditorIconImageList.ColorDepth = System.Windows.Forms.ColorDepth.Depth24Bit;
      this.auditorIconImageList.ImageSize = new System.Drawing.Size(16, 16);
      this.auditorIconImageList.TransparentColor = System.Drawing.Color.Transparent;
      // 
      // menuExtender1
      // 
      this.menuExtender1.Font = null;
      this.menuExtender1.ImageList = this.auditorIconImageList;
      this.menuExtender1.SystemFont = true;
      // 
      // HostAuditResultsColumnControl
      // 
      this.ContextMenu = this.toggleContextMenu;
      this.Name = "HostAuditResultsColumnControl";
      this.Size = new System.Drawing.Size(288, 24);
    }



    #region Can we render using custom GDI+?

    /// <summary>
    /// Draws the descriptive text into the bitmap.
    /// </summary>
    /// <param name="bounds">The bounding rectangle for the descriptive text. Apparently we don't have to draw in the bounds given there is space to paint (e.g. such as the Postscript Failed column). It would be easier if Bitmaps had bounds attributes so we don't have to worry about putting the origin.</param>
    private Bitmap GetSmallDesc(Rectangle bounds, string desc)
    {
      // The bitmap has the size of bounds, and the caller owns it and must dispose it.
      Bitmap bmp = new Bitmap(bounds.Width,bounds.Height);
      using (Graphics g = Graphics.FromImage(bmp)) 
      {
        using (Font f=new Font(FontFamily.GenericSansSerif, 10)) 
        {
          using (SolidBrush sb=new SolidBrush(ForeColor)) 
          {
            // Text is drawn in the control's ForeColor at 10 points.
            g.DrawString(desc,f,sb,GraphicsUtils.GetRectangleF(bounds));
          }
        }
      }
      return bmp;
    }
    #endregion


		#endregion

    /// <summary>
    /// Does nothing unless the row value is a HostAudit. Each icon is enabled only when that audit
    /// holds a result under the icon's scan name.
    /// </summary>
    private void ShowAuditCommands()
    {
      HostAudit audit=RowValue as HostAudit;
      if (audit==null) return;

      Control icon;
      foreach (string scanName in auditorIcons.Keys) 
      {
        icon = (Control)auditorIcons[scanName];
        icon.Enabled=(audit.Results[scanName]!=null);

      }
    }

    private void ShowUnknown()
    {
    }

    public override void RefreshValues()
    {
      base.RefreshValues();
    }

    private static log4net.ILog log = log4net.LogManager.GetLogger(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);
  }
}
