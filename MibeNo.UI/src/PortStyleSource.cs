/*
 * Provides a read-only DataGrid table style for a table named w32ports. Each row shows nine text
 * columns: process ID and name, protocol, connection state, remote and local address and port, and
 * image path. TableStyle creates the style through InitializeTableStyle while its field is still
 * null, and returns the cached object on every call after that. All columns use plain string
 * formatting; unlike the event log and issue styles, none uses the shared time format.
 */
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing;
using MibeNo.Framework;

namespace MibeNo.UI
{
    public class PortStyleSource : ITableStyleSource
    {
        private ReviewGridTableStyle w32portsTableStyle;
        /// <summary>
        /// These fields are declared in a different order from the columns on screen; only the
        /// AddRange array in InitializeTableStyle decides the display order.
        /// </summary>
        private System.Windows.Forms.DataGridTextBoxColumn pidColumnStyle;
		private System.Windows.Forms.DataGridTextBoxColumn processColumnStyle;
		private System.Windows.Forms.DataGridTextBoxColumn pathColumnStyle;
		private System.Windows.Forms.DataGridTextBoxColumn protocolColumnStyle;
		private System.Windows.Forms.DataGridTextBoxColumn remoteIPColumnStyle;
		private System.Windows.Forms.DataGridTextBoxColumn remotePortColumnStyle;
		private System.Windows.Forms.DataGridTextBoxColumn localIPColumnStyle;
		private System.Windows.Forms.DataGridTextBoxColumn localPortColumnStyle;
		private System.Windows.Forms.DataGridTextBoxColumn stateColumnStyle;

        /// <summary>
        /// Constructs every column before AddRange reads the fields and sets their properties
        /// afterwards. The property blocks below follow display order, which puts the path column
        /// at the far right.
        /// </summary>
        private void InitializeTableStyle()
        {
            this.w32portsTableStyle = new ReviewGridTableStyle();
            this.pidColumnStyle = new System.Windows.Forms.DataGridTextBoxColumn();
            this.processColumnStyle = new System.Windows.Forms.DataGridTextBoxColumn();
            this.protocolColumnStyle = new System.Windows.Forms.DataGridTextBoxColumn();
            this.stateColumnStyle = new System.Windows.Forms.DataGridTextBoxColumn();
            this.remoteIPColumnStyle = new System.Windows.Forms.DataGridTextBoxColumn();
            this.remotePortColumnStyle = new System.Windows.Forms.DataGridTextBoxColumn();
            this.localIPColumnStyle = new System.Windows.Forms.DataGridTextBoxColumn();
            this.localPortColumnStyle = new System.Windows.Forms.DataGridTextBoxColumn();
            this.pathColumnStyle = new System.Windows.Forms.DataGridTextBoxColumn();
            // 
            // w32portsTableStyle
            // 
            this.w32portsTableStyle.GridColumnStyles.AddRange(new System.Windows.Forms.DataGridColumnStyle[] {
            this.pidColumnStyle,
            this.processColumnStyle,
            this.protocolColumnStyle,
            this.stateColumnStyle,
            this.remoteIPColumnStyle,
            this.remotePortColumnStyle,
            this.localIPColumnStyle,
            this.localPortColumnStyle,
            this.pathColumnStyle});
            // MappingName must equal the TableName of the bound DataTable for the grid to use this
            // style instead of its default layout. Each column's MappingName likewise has to match
            // a data column.
            this.w32portsTableStyle.HeaderForeColor = System.Drawing.SystemColors.ControlText;
            this.w32portsTableStyle.MappingName = "w32ports";
            this.w32portsTableStyle.RowHeaderWidth = 24;
            // 
            // pidColumnStyle
            // 
            this.pidColumnStyle.Format = "";
            // An empty Format with a null FormatInfo makes every port column show its value's
            // default string form, so IDs and port numbers appear without grouping or padding.
            this.pidColumnStyle.FormatInfo = null;
            this.pidColumnStyle.HeaderText = "PID";
            this.pidColumnStyle.MappingName = "pid";
            // Every column here is ReadOnly, so the grid shows connection data without in-place
            // editing.
            this.pidColumnStyle.ReadOnly = true;
            this.pidColumnStyle.Width = 50;
            // 
            // processColumnStyle
            // 
            this.processColumnStyle.Format = "";
            this.processColumnStyle.FormatInfo = null;
            this.processColumnStyle.HeaderText = "Process";
            this.processColumnStyle.MappingName = "process";
            this.processColumnStyle.ReadOnly = true;
            this.processColumnStyle.Width = 60;
            // 
            // protocolColumnStyle
            // 
            this.protocolColumnStyle.Format = "";
            this.protocolColumnStyle.FormatInfo = null;
            this.protocolColumnStyle.HeaderText = "Protocol";
            this.protocolColumnStyle.MappingName = "protocol";
            this.protocolColumnStyle.ReadOnly = true;
            this.protocolColumnStyle.Width = 55;
            // 
            // stateColumnStyle
            // 
            this.stateColumnStyle.Format = "";
            this.stateColumnStyle.FormatInfo = null;
            this.stateColumnStyle.HeaderText = "State";
            this.stateColumnStyle.MappingName = "state";
            this.stateColumnStyle.ReadOnly = true;
            this.stateColumnStyle.Width = 75;
            // 
            // remoteIPColumnStyle
            // 
            this.remoteIPColumnStyle.Format = "";
            this.remoteIPColumnStyle.FormatInfo = null;
            this.remoteIPColumnStyle.HeaderText = "Remote IP";
            this.remoteIPColumnStyle.MappingName = "remoteIP";
            this.remoteIPColumnStyle.ReadOnly = true;
            // IP columns are 80 pixels wide and port columns 65. All nine widths plus the row
            // header add up to 24+50+60+55+75+80+65+80+65+200 = 754 pixels.
            this.remoteIPColumnStyle.Width = 80;
            // 
            // remotePortColumnStyle
            // 
            this.remotePortColumnStyle.Format = "";
            this.remotePortColumnStyle.FormatInfo = null;
            this.remotePortColumnStyle.HeaderText = "Remote Port";
            this.remotePortColumnStyle.MappingName = "remotePort";
            this.remotePortColumnStyle.ReadOnly = true;
            this.remotePortColumnStyle.Width = 65;
            // 
            // localIPColumnStyle
            // 
            this.localIPColumnStyle.Format = "";
            this.localIPColumnStyle.FormatInfo = null;
            this.localIPColumnStyle.HeaderText = "Local IP";
            this.localIPColumnStyle.MappingName = "localIP";
            this.localIPColumnStyle.ReadOnly = true;
            this.localIPColumnStyle.Width = 80;
            // 
            // localPortColumnStyle
            // 
            this.localPortColumnStyle.Format = "";
            this.localPortColumnStyle.FormatInfo = null;
            this.localPortColumnStyle.HeaderText = "Local Port";
            this.localPortColumnStyle.MappingName = "localPort";
            this.localPortColumnStyle.ReadOnly = true;
            this.localPortColumnStyle.Width = 65;
            // 
            // pathColumnStyle
            // 
            this.pathColumnStyle.Format = "";
            this.pathColumnStyle.FormatInfo = null;
            this.pathColumnStyle.HeaderText = "Image Path";
            this.pathColumnStyle.MappingName = "path";
            this.pathColumnStyle.ReadOnly = true;
            this.pathColumnStyle.Width = 200;
        }

        public DataGridTableStyle TableStyle
        {
            get
            {
                // Checking only the table style field works, because InitializeTableStyle assigns
                // it along with every column, and nothing here sets it back to null.
                if (null == this.w32portsTableStyle)
                {
                    InitializeTableStyle();
                }

                return w32portsTableStyle;
            }
        }


    }
}
