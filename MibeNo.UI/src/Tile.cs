using System.Windows.Forms;
using MibeNo.Foundation;
using System.ComponentModel;

namespace MibeNo.UI {
  /// <summary>
  /// Summary description for Tile.
  /// </summary>
  public class Tile : System.Windows.Forms.UserControl {
    private System.Windows.Forms.Panel leftPanel;
    private System.Windows.Forms.Panel fillPanel;
    /// <summary> 
    /// Required designer variable.
    /// </summary>
    private System.ComponentModel.Container components = null;
        
    /// <summary>
    /// Default must match the designer width of leftPanel (64) so the picture column and this value
    /// agree before PictureWidth is ever set.
    /// </summary>
    private int pictureWidth = 64;
    public Tile() {
      // This call is required by the Windows.Forms Designer.
      InitializeComponent();
    }

    /// <summary> 
    /// Clean up any resources being used.
    /// </summary>
    protected override void Dispose( bool disposing ) {
      if( disposing ) {
        if(components != null) {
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
    private void InitializeComponent() {
      this.leftPanel = new System.Windows.Forms.Panel();
      this.fillPanel = new System.Windows.Forms.Panel();
      this.SuspendLayout();
      // 
      // leftPanel
      // 
      this.leftPanel.Dock = System.Windows.Forms.DockStyle.Left;
      this.leftPanel.Location = new System.Drawing.Point(0, 0);
      this.leftPanel.Name = "leftPanel";
      this.leftPanel.Size = new System.Drawing.Size(64, 64);
      this.leftPanel.TabIndex = 0;
      // 
      // fillPanel
      // 
      this.fillPanel.Dock = System.Windows.Forms.DockStyle.Fill;
      this.fillPanel.Location = new System.Drawing.Point(64, 0);
      this.fillPanel.Name = "fillPanel";
      this.fillPanel.Size = new System.Drawing.Size(352, 64);
      this.fillPanel.TabIndex = 1;
      // 
      // Tile
      // 
      this.Controls.Add(this.fillPanel);
      this.Controls.Add(this.leftPanel);
      this.Name = "Tile";
      this.Size = new System.Drawing.Size(416, 64);
      this.ResumeLayout(false);

    }
    #endregion
    /// <summary>
    /// Setting this resizes the left-docked panel, and fillPanel, docked Fill, takes whatever width
    /// remains.
    /// </summary>
    public int PictureWidth {
      get {
        return pictureWidth;
      }
      set {
        pictureWidth = value;
        this.leftPanel.Width = pictureWidth;
      }
    }
  }
}
