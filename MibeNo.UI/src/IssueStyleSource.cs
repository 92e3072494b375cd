/*
 * Supplies a DataGrid table style for issue rows, with four text columns for creation time,
 * context, message and component. TableStyle builds the style through InitTableStyle on its first
 * read and returns the same object after that. The style applies to a bound table named issues,
 * and each column binds to a data column by its MappingName.
 */
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing;
using MibeNo.Framework;
using MibeNo.Foundation;

namespace MibeNo.UI
{
    public class IssueStyleSource : ITableStyleSource
    {
        private ReviewGridTableStyle issuesTableStyle;
        private System.Windows.Forms.DataGridTextBoxColumn issuesEntityCreatedColumnStyle;
        private System.Windows.Forms.DataGridTextBoxColumn issuesContextColumnStyle;
        private System.Windows.Forms.DataGridTextBoxColumn issuesMessageColumnStyle;
        private System.Windows.Forms.DataGridTextBoxColumn issuesComponentColumnStyle;

        /// <summary>
        /// Column order in the grid follows the AddRange array: time comes first, then context,
        /// message and component.
        /// </summary>
        private void InitTableStyle()
        {
            this.issuesTableStyle = new ReviewGridTableStyle();
            this.issuesEntityCreatedColumnStyle = new System.Windows.Forms.DataGridTextBoxColumn();
            this.issuesContextColumnStyle = new System.Windows.Forms.DataGridTextBoxColumn();
            this.issuesMessageColumnStyle = new System.Windows.Forms.DataGridTextBoxColumn();
            this.issuesComponentColumnStyle = new System.Windows.Forms.DataGridTextBoxColumn();
            // 
            // issuesTableStyle
            // 
            this.issuesTableStyle.GridColumnStyles.AddRange(new System.Windows.Forms.DataGridColumnStyle[] {
            this.issuesEntityCreatedColumnStyle,
            this.issuesContextColumnStyle,
            this.issuesMessageColumnStyle,
            this.issuesComponentColumnStyle});
            this.issuesTableStyle.HeaderForeColor = System.Drawing.SystemColors.ControlText;
            this.issuesTableStyle.MappingName = "issues";
            this.issuesTableStyle.RowHeaderWidth = 24;
            // 
            // issuesEntityCreatedColumnStyle
            // 
            this.issuesEntityCreatedColumnStyle.Format = GlobalTime.TimeDisplayFormat;
            this.issuesEntityCreatedColumnStyle.FormatInfo = null;
            // The header labels these times UTC, while the format comes from the shared
            // GlobalTime.TimeDisplayFormat. The style does no time-zone conversion, so the values
            // must already be in UTC.
            this.issuesEntityCreatedColumnStyle.HeaderText = "Time (UTC)";
            this.issuesEntityCreatedColumnStyle.MappingName = "EntityCreated";
            // Unlike the event log and port styles, none of these columns sets ReadOnly. They keep
            // the default of false, so the grid lets users edit them unless the data source
            // refuses changes.
            this.issuesEntityCreatedColumnStyle.Width = 95;
            // 
            // issuesContextColumnStyle
            // 
            this.issuesContextColumnStyle.Format = "";
            this.issuesContextColumnStyle.FormatInfo = null;
            this.issuesContextColumnStyle.HeaderText = "Context";
            this.issuesContextColumnStyle.MappingName = "context";
            this.issuesContextColumnStyle.Width = 120;
            // 
            // issuesMessageColumnStyle
            // 
            this.issuesMessageColumnStyle.Format = "";
            this.issuesMessageColumnStyle.FormatInfo = null;
            this.issuesMessageColumnStyle.HeaderText = "Message";
            this.issuesMessageColumnStyle.MappingName = "message";
            this.issuesMessageColumnStyle.Width = 300;
            // 
            // issuesComponentColumnStyle
            // 
            this.issuesComponentColumnStyle.Format = "";
            this.issuesComponentColumnStyle.FormatInfo = null;
            this.issuesComponentColumnStyle.HeaderText = "Component";
            this.issuesComponentColumnStyle.MappingName = "component";
            this.issuesComponentColumnStyle.Width = 120;
        }

        public DataGridTableStyle TableStyle
        {
            get
            {
                // A null field means InitTableStyle has not run yet. After it runs the field stays
                // set, so the style and its columns are built only once for each instance.
                if (null == this.issuesTableStyle)
                {
                    InitTableStyle();
                }

                return issuesTableStyle;
            }
        }
    }
}
