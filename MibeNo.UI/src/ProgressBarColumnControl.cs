using System.Drawing;
using System.Windows.Forms;
using Lanreria.ExtendedDataGrid;
using System.ComponentModel;

namespace MibeNo.UI
{
    /// <summary>
    /// Grid cell that shows an integer cell value as a progress bar.
    /// </summary>
    public class ProgressBarColumnControl : ReviewGridControlColumn
    {
        private System.Windows.Forms.ProgressBar progressBar;
        private System.ComponentModel.Container components = null;

        public ProgressBarColumnControl()
        {
            // This call is required by the Windows.Forms Designer.
            InitializeComponent();
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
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
        private void InitializeComponent()
        {
            this.progressBar = new System.Windows.Forms.ProgressBar();
            this.SuspendLayout();
            // 
            // progressBar
            // 
            this.progressBar.Dock = System.Windows.Forms.DockStyle.Top;
            this.progressBar.Location = new System.Drawing.Point(0, 0);
            this.progressBar.Name = "progressBar";
            this.progressBar.Size = new System.Drawing.Size(128, 16);
            this.progressBar.TabIndex = 0;
            // 
            // ProgressBarColumnControl
            // 
            this.Controls.Add(this.progressBar);
            this.Name = "ProgressBarColumnControl";
            this.Size = new System.Drawing.Size(128, 16);
            this.ResumeLayout(false);
        }
        #endregion	
            

        /// <summary>
        /// A cell value that is null or not a boxed int is shown as the minimum. Values outside
        /// Minimum..Maximum, which default to 0..100, are clamped to that range. Unlike the other
        /// cell controls, this method does not call the base refresh.
        /// </summary>
        public override void RefreshValues()
        {
            int value = this.CellValue is int ? (int)this.CellValue : this.progressBar.Minimum;
            this.progressBar.Value = System.Math.Max(this.progressBar.Minimum, System.Math.Min(this.progressBar.Maximum, value));
        }
    }
}
