/*
 * Provides the DataGrid table style for a table named "w32services", built once on the first
 * TableStyle read and returned unchanged afterwards. InitializeTableStyle creates nine text
 * columns, adds them in display order, then fills in each column's header, width and data column
 * name. Besides marking every column read-only, it marks the whole table style read-only. The
 * tasks style does the same, but the file, process and registry styles do not.
 */
namespace MibeNo.UI
{
	using System;
	using System.Drawing;
	using System.ComponentModel;
	using System.Windows.Forms;

	using MibeNo.Framework;
	public class ServiceStyleSource : ITableStyleSource
	{
		/// <summary>
		/// Stays null until TableStyle is first read. The getter's null test on this field is the
		/// only guard against building the columns twice.
		/// </summary>
		private ReviewGridTableStyle w32servicesTableStyle;
		private DataGridTextBoxColumn w32servicesPidColumnStyle;
		private DataGridTextBoxColumn w32servicesNameColumnStyle;
		private DataGridTextBoxColumn w32servicesModeColumnStyle;
		private DataGridTextBoxColumn w32servicesStatusColumnStyle;
		private DataGridTextBoxColumn w32servicesDescriptiveNameColumnStyle;
		private DataGridTextBoxColumn w32servicesDescriptionColumnStyle;
		private DataGridTextBoxColumn w32servicesTypeColumnStyle;
		private DataGridTextBoxColumn w32servicesStartedByColumnStyle;
		private DataGridTextBoxColumn w32servicesPathColumnStyle;
		
		/// <summary>
		/// Widths add up to 985 pixels: 40 for PID, 75 × 5 for service, mode, status, type and
		/// started-by, 120 for the display name, and 200 + 250 for description and path. The row
		/// header adds another 24 pixels.
		/// </summary>
		private void InitializeTableStyle()
		{
			this.w32servicesTableStyle = new MibeNo.UI.ReviewGridTableStyle();
			this.w32servicesPidColumnStyle = new DataGridTextBoxColumn();
			this.w32servicesNameColumnStyle = new DataGridTextBoxColumn();
			this.w32servicesModeColumnStyle = new DataGridTextBoxColumn();
			this.w32servicesStatusColumnStyle = new DataGridTextBoxColumn();
			this.w32servicesDescriptiveNameColumnStyle = new DataGridTextBoxColumn();
			this.w32servicesDescriptionColumnStyle = new DataGridTextBoxColumn();
			this.w32servicesTypeColumnStyle = new DataGridTextBoxColumn();
			this.w32servicesStartedByColumnStyle = new DataGridTextBoxColumn();
			this.w32servicesPathColumnStyle = new DataGridTextBoxColumn();

			this.w32servicesTableStyle.GridColumnStyles.AddRange(new DataGridColumnStyle[] {
																																												this.w32servicesPidColumnStyle,
																																												this.w32servicesNameColumnStyle,
																																												this.w32servicesModeColumnStyle,
																																												this.w32servicesStatusColumnStyle,
																																												this.w32servicesDescriptiveNameColumnStyle,
																																												this.w32servicesDescriptionColumnStyle,
																																												this.w32servicesTypeColumnStyle,
																																												this.w32servicesStartedByColumnStyle,
																																												this.w32servicesPathColumnStyle});
			this.w32servicesTableStyle.HeaderForeColor = SystemColors.ControlText;
			this.w32servicesTableStyle.MappingName = "w32services";
			this.w32servicesTableStyle.RowHeaderWidth = 24;
			// ReadOnly is set on the whole style as well as on each column. As a result, a column
			// whose own flag is later cleared still cannot be edited through this style.
			this.w32servicesTableStyle.ReadOnly = true;
			// 
			// w32servicesPidColumnStyle
			// 
			this.w32servicesPidColumnStyle.Format = "";
			this.w32servicesPidColumnStyle.FormatInfo = null;
			this.w32servicesPidColumnStyle.HeaderText = "PID";
			this.w32servicesPidColumnStyle.MappingName = "pid";
			this.w32servicesPidColumnStyle.ReadOnly = true;
			this.w32servicesPidColumnStyle.Width = 40;
			// 
			// w32servicesNameColumnStyle
			// 
			this.w32servicesNameColumnStyle.Format = "";
			this.w32servicesNameColumnStyle.FormatInfo = null;
			this.w32servicesNameColumnStyle.HeaderText = "Service";
			this.w32servicesNameColumnStyle.MappingName = "name";
			this.w32servicesNameColumnStyle.ReadOnly = true;
			this.w32servicesNameColumnStyle.Width = 75;
			// 
			// w32servicesModeColumnStyle
			// 
			this.w32servicesModeColumnStyle.Format = "";
			this.w32servicesModeColumnStyle.FormatInfo = null;
			this.w32servicesModeColumnStyle.HeaderText = "Mode";
			this.w32servicesModeColumnStyle.MappingName = "mode";
			this.w32servicesModeColumnStyle.ReadOnly = true;
			this.w32servicesModeColumnStyle.Width = 75;
			// 
			// w32servicesStatusColumnStyle
			// 
			this.w32servicesStatusColumnStyle.Format = "";
			this.w32servicesStatusColumnStyle.FormatInfo = null;
			this.w32servicesStatusColumnStyle.HeaderText = "Status";
			this.w32servicesStatusColumnStyle.MappingName = "status";
			this.w32servicesStatusColumnStyle.ReadOnly = true;
			this.w32servicesStatusColumnStyle.Width = 75;
			// 
			// w32servicesDescriptiveNameColumnStyle
			// 
			this.w32servicesDescriptiveNameColumnStyle.Format = "";
			this.w32servicesDescriptiveNameColumnStyle.FormatInfo = null;
			this.w32servicesDescriptiveNameColumnStyle.HeaderText = "Name";
			this.w32servicesDescriptiveNameColumnStyle.MappingName = "descriptiveName";
			this.w32servicesDescriptiveNameColumnStyle.ReadOnly = true;
			this.w32servicesDescriptiveNameColumnStyle.Width = 120;
			// 
			// w32servicesDescriptionColumnStyle
			// 
			this.w32servicesDescriptionColumnStyle.Format = "";
			this.w32servicesDescriptionColumnStyle.FormatInfo = null;
			this.w32servicesDescriptionColumnStyle.HeaderText = "Description";
			this.w32servicesDescriptionColumnStyle.MappingName = "description";
			this.w32servicesDescriptionColumnStyle.ReadOnly = true;
			this.w32servicesDescriptionColumnStyle.Width = 200;
			// 
			// w32servicesTypeColumnStyle
			// 
			this.w32servicesTypeColumnStyle.Format = "";
			this.w32servicesTypeColumnStyle.FormatInfo = null;
			this.w32servicesTypeColumnStyle.HeaderText = "Type";
			this.w32servicesTypeColumnStyle.MappingName = "type";
			this.w32servicesTypeColumnStyle.ReadOnly = true;
			this.w32servicesTypeColumnStyle.Width = 75;
			// 
			// w32servicesStartedByColumnStyle
			// 
			this.w32servicesStartedByColumnStyle.Format = "";
			this.w32servicesStartedByColumnStyle.FormatInfo = null;
			this.w32servicesStartedByColumnStyle.HeaderText = "Started By";
			this.w32servicesStartedByColumnStyle.MappingName = "startedBy";
			this.w32servicesStartedByColumnStyle.ReadOnly = true;
			this.w32servicesStartedByColumnStyle.Width = 75;
			// 
			// w32servicesPathColumnStyle
			// 
			this.w32servicesPathColumnStyle.Format = "";
			this.w32servicesPathColumnStyle.FormatInfo = null;
			this.w32servicesPathColumnStyle.HeaderText = "Path";
			this.w32servicesPathColumnStyle.MappingName = "path";
			this.w32servicesPathColumnStyle.ReadOnly = true;
			this.w32servicesPathColumnStyle.Width = 250;
		}

		#region ITableStyleSource Members

		public DataGridTableStyle TableStyle
		{
			get
			{
				// The null test makes the build lazy: the first read constructs the style and
				// every later read returns that same instance.
				if(null == this.w32servicesTableStyle)
				{
					InitializeTableStyle();
				}
				return this.w32servicesTableStyle;
			}
		}

		#endregion

	}
}
