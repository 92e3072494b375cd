/*
 * Builds a WinForms DataGrid table style that shows event log rows in twelve read-only text
 * columns. The style is built only when first requested. TableStyle is the only entry point: when
 * the style field is still null it calls InitializeTableStyle, and it returns that same object on
 * every later read. The style's MappingName ties it to a bound table named w32eventlogs, and each
 * column's MappingName ties it to the data column of that name.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing;
using MibeNo.Framework;

namespace MibeNo.UI
{
    /// <summary>
    /// Implements ITableStyleSource through the read-only TableStyle property alone, and holds no
    /// row data, only the style objects it creates.
    /// </summary>
    public class EventLogStyleSource : ITableStyleSource
    {
        /// <summary>
        /// Stays null until TableStyle is first read; that null state is the only sign that
        /// InitializeTableStyle has not run yet.
        /// </summary>
        private ReviewGridTableStyle w32eventogTableStyle;
	    private System.Windows.Forms.DataGridTextBoxColumn logColumnStyle;
	    private System.Windows.Forms.DataGridTextBoxColumn eidColumnStyle;
	    private System.Windows.Forms.DataGridTextBoxColumn indexColumnStyle;
        private System.Windows.Forms.DataGridTextBoxColumn sourceColumnStyle;
	    private System.Windows.Forms.DataGridTextBoxColumn genTimeColumnStyle;
	    private System.Windows.Forms.DataGridTextBoxColumn typeColumnStyle;
	    private System.Windows.Forms.DataGridTextBoxColumn messageColumnStyle;
	    private System.Windows.Forms.DataGridTextBoxColumn userColumnStyle;
	    private System.Windows.Forms.DataGridTextBoxColumn categoryColumnStyle;
	    private System.Windows.Forms.DataGridTextBoxColumn categoryNumColumnStyle;
	    private System.Windows.Forms.DataGridTextBoxColumn machineColumnStyle;
	    private System.Windows.Forms.DataGridTextBoxColumn writeTimeColumnStyle;

        /// <summary>
        /// Creates every column object before the AddRange call, because AddRange reads the fields
        /// at that moment and a field not yet assigned would be passed in as null. The order of the
        /// AddRange array sets the left-to-right column order in the grid, not the order of the
        /// field declarations.
        /// </summary>
        private void InitializeTableStyle()  
        {
            this.w32eventogTableStyle = new ReviewGridTableStyle();
            this.logColumnStyle = new System.Windows.Forms.DataGridTextBoxColumn();
            this.eidColumnStyle = new System.Windows.Forms.DataGridTextBoxColumn();
            this.indexColumnStyle = new System.Windows.Forms.DataGridTextBoxColumn();
            this.sourceColumnStyle = new System.Windows.Forms.DataGridTextBoxColumn();
            this.genTimeColumnStyle = new System.Windows.Forms.DataGridTextBoxColumn();
            this.typeColumnStyle = new System.Windows.Forms.DataGridTextBoxColumn();
            this.messageColumnStyle = new System.Windows.Forms.DataGridTextBoxColumn();
            this.userColumnStyle = new System.Windows.Forms.DataGridTextBoxColumn();
            this.categoryColumnStyle = new System.Windows.Forms.DataGridTextBoxColumn();
            this.categoryNumColumnStyle = new System.Windows.Forms.DataGridTextBoxColumn();
            this.machineColumnStyle = new System.Windows.Forms.DataGridTextBoxColumn();
            this.writeTimeColumnStyle = new System.Windows.Forms.DataGridTextBoxColumn();
            // 
            // w32eventogTableStyle
            // 
            this.w32eventogTableStyle.GridColumnStyles.AddRange(new System.Windows.Forms.DataGridColumnStyle[] {
            this.logColumnStyle,
            this.eidColumnStyle,
            this.indexColumnStyle,
            this.sourceColumnStyle,
            this.genTimeColumnStyle,
            this.typeColumnStyle,
            this.messageColumnStyle,
            this.userColumnStyle,
            this.categoryColumnStyle,
            this.categoryNumColumnStyle,
            this.machineColumnStyle,
            this.writeTimeColumnStyle});
            // MappingName must equal the TableName of the bound DataTable for the grid to apply
            // this style. The row header is narrowed to 24 pixels.
            this.w32eventogTableStyle.HeaderForeColor = System.Drawing.SystemColors.ControlText;
            this.w32eventogTableStyle.MappingName = "w32eventlogs";
            this.w32eventogTableStyle.RowHeaderWidth = 24;
            // 
            // logColumnStyle
            // 
            this.logColumnStyle.Format = "";
            // An empty Format with a null FormatInfo leaves each value to its default string form.
            // Every column below follows this pattern except the two time columns, which take a
            // shared format.
            this.logColumnStyle.FormatInfo = null;
            this.logColumnStyle.HeaderText = "Log";
            this.logColumnStyle.MappingName = "log";
            // ReadOnly is set on all twelve columns, so the grid gives no in-place editing of
            // event log entries.
            this.logColumnStyle.ReadOnly = true;
            this.logColumnStyle.Width = 75;
            // 
            // eidColumnStyle
            // 
            this.eidColumnStyle.Format = "";
            this.eidColumnStyle.FormatInfo = null;
            this.eidColumnStyle.HeaderText = "Event ID";
            this.eidColumnStyle.MappingName = "EID";
            this.eidColumnStyle.ReadOnly = true;
            this.eidColumnStyle.Width = 75;
            // 
            // indexColumnStyle
            // 
            this.indexColumnStyle.Format = "";
            this.indexColumnStyle.FormatInfo = null;
            this.indexColumnStyle.HeaderText = "Index";
            this.indexColumnStyle.MappingName = "index";
            this.indexColumnStyle.ReadOnly = true;
            this.indexColumnStyle.Width = 50;
            // 
            // sourceColumnStyle
            // 
            this.sourceColumnStyle.Format = "";
            this.sourceColumnStyle.FormatInfo = null;
            this.sourceColumnStyle.HeaderText = "Source";
            this.sourceColumnStyle.MappingName = "source";
            // Source has no Width set, so it keeps the column style's default width; Machine below
            // does the same.
            this.sourceColumnStyle.ReadOnly = true;
            // 
            // genTimeColumnStyle
            // 
            this.genTimeColumnStyle.Format = GlobalTime.TimeDisplayFormat;
            // The time columns use GlobalTime.TimeDisplayFormat instead of an empty string.
            // Changing that shared value changes how both time columns here render their values,
            // and so does any other style that uses it.
            this.genTimeColumnStyle.FormatInfo = null;
            // The header calls these values host time, but the style only formats what it
            // receives; any conversion to host time has to happen before the data reaches the
            // grid.
            this.genTimeColumnStyle.HeaderText = "Time Generated (Host Time)";
            this.genTimeColumnStyle.MappingName = "genTime";
            this.genTimeColumnStyle.ReadOnly = true;
            this.genTimeColumnStyle.Width = 120;
            // 
            // typeColumnStyle
            // 
            this.typeColumnStyle.Format = "";
            this.typeColumnStyle.FormatInfo = null;
            this.typeColumnStyle.HeaderText = "Type";
            this.typeColumnStyle.MappingName = "type";
            this.typeColumnStyle.ReadOnly = true;
            this.typeColumnStyle.Width = 75;
            // 
            // messageColumnStyle
            // 
            this.messageColumnStyle.Format = "";
            this.messageColumnStyle.FormatInfo = null;
            this.messageColumnStyle.HeaderText = "Message";
            this.messageColumnStyle.MappingName = "message";
            this.messageColumnStyle.ReadOnly = true;
            this.messageColumnStyle.Width = 250;
            // 
            // userColumnStyle
            // 
            this.userColumnStyle.Format = "";
            this.userColumnStyle.FormatInfo = null;
            this.userColumnStyle.HeaderText = "User";
            this.userColumnStyle.MappingName = "user";
            this.userColumnStyle.ReadOnly = true;
            this.userColumnStyle.Width = 75;
            // 
            // categoryColumnStyle
            // 
            this.categoryColumnStyle.Format = "";
            this.categoryColumnStyle.FormatInfo = null;
            this.categoryColumnStyle.HeaderText = "Category";
            this.categoryColumnStyle.MappingName = "category";
            this.categoryColumnStyle.ReadOnly = true;
            this.categoryColumnStyle.Width = 120;
            // 
            // categoryNumColumnStyle
            // 
            this.categoryNumColumnStyle.Format = "";
            this.categoryNumColumnStyle.FormatInfo = null;
            this.categoryNumColumnStyle.HeaderText = "Category Number";
            this.categoryNumColumnStyle.MappingName = "categoryNum";
            this.categoryNumColumnStyle.ReadOnly = true;
            this.categoryNumColumnStyle.Width = 75;
            // 
            // machineColumnStyle
            // 
            this.machineColumnStyle.Format = "";
            this.machineColumnStyle.FormatInfo = null;
            this.machineColumnStyle.HeaderText = "Machine";
            this.machineColumnStyle.MappingName = "machine";
            this.machineColumnStyle.ReadOnly = true;
            // 
            // writeTimeColumnStyle
            // 
            this.writeTimeColumnStyle.Format = GlobalTime.TimeDisplayFormat;
            this.writeTimeColumnStyle.FormatInfo = null;
            // Uses the same shared format and 120-pixel width as the generated-time column.
            this.writeTimeColumnStyle.HeaderText = "Time Written (Host Time)";
            this.writeTimeColumnStyle.MappingName = "writeTime";
            this.writeTimeColumnStyle.ReadOnly = true;
            this.writeTimeColumnStyle.Width = 120;
        }

        #region ITableStyleSource Members

        /// <summary>
        /// The first read builds the style and every later read returns that same instance. Changes
        /// a caller makes to the returned style or its columns therefore last as long as this
        /// source does.
        /// </summary>
        public DataGridTableStyle TableStyle
        {
            get
            {
                // Checking only the table style field is enough, because InitializeTableStyle
                // assigns it together with every column field in one pass.
                if (null == this.w32eventogTableStyle)
                {
                    InitializeTableStyle();
                }

                return w32eventogTableStyle;
            }
        }

        #endregion
    }
}
