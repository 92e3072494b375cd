/*
 * Supplies the DataGrid table style for a table named "w32processes". It is built the first time
 * TableStyle is read and reused on every later read. InitTableStyle creates eight read-only text
 * columns and adds them in display order: PID, name, start time, elapsed, user and kernel time,
 * image path and arguments. It then sets each column's header, width and data column name. Each of
 * those names ("pid", "startTime" and so on) must match a column of the source table for the grid
 * to bind it. Unlike the file style, no column here carries a format string.
 */
namespace MibeNo.UI
{
	using System.Drawing;
	using System.ComponentModel;
	using System.Windows.Forms;

	using MibeNo.Framework;

	public class ProcessStyleSource : ITableStyleSource
	{
		private DataGridTextBoxColumn w32processPidColumnStyle;
		private DataGridTextBoxColumn w32processNameColumnStyle;
		private DataGridTextBoxColumn w32processStartTimeColumnStyle;
		private DataGridTextBoxColumn w32processElapsedTimeColumnStyle;
		private DataGridTextBoxColumn w32processUserTimeColumnStyle;
		private DataGridTextBoxColumn w32processKernelTimeColumnStyle;
		private DataGridTextBoxColumn w32processPathColumnStyle;
		private DataGridTextBoxColumn w32processArgumentsColumnStyle;
		/// <summary>
		/// Null until the first TableStyle read; once it is non-null, InitTableStyle is not run
		/// again.
		/// </summary>
		private ReviewGridTableStyle w32processesTableStyle;
		
		/// <summary>
		/// Every object is created before any property is set, and the AddRange array fixes the
		/// column order. Widths add up to 855 pixels (40 + 75 + 115 + 75 × 3 + 200 + 200), plus a
		/// 24-pixel row header.
		/// </summary>
		private void InitTableStyle()
		{
			this.w32processesTableStyle = new MibeNo.UI.ReviewGridTableStyle();
			this.w32processPidColumnStyle = new DataGridTextBoxColumn();
			this.w32processNameColumnStyle = new DataGridTextBoxColumn();
			this.w32processStartTimeColumnStyle = new DataGridTextBoxColumn();
			this.w32processElapsedTimeColumnStyle = new DataGridTextBoxColumn();
			this.w32processUserTimeColumnStyle = new DataGridTextBoxColumn();
			this.w32processKernelTimeColumnStyle = new DataGridTextBoxColumn();
			this.w32processPathColumnStyle = new DataGridTextBoxColumn();
			this.w32processArgumentsColumnStyle = new DataGridTextBoxColumn();

			this.w32processesTableStyle.GridColumnStyles.AddRange(new DataGridColumnStyle[] {
																																												this.w32processPidColumnStyle,
																																												this.w32processNameColumnStyle,
																																												this.w32processStartTimeColumnStyle,
																																												this.w32processElapsedTimeColumnStyle,
																																												this.w32processUserTimeColumnStyle,
																																												this.w32processKernelTimeColumnStyle,
																																												this.w32processPathColumnStyle,
																																												this.w32processArgumentsColumnStyle});
			// 
			// w32processesTableStyle
			// 
			this.w32processesTableStyle.HeaderForeColor = SystemColors.ControlText;
			// The grid applies this style only to a table whose name equals this mapping name. A
			// table with any other name gets the grid's default columns instead.
			this.w32processesTableStyle.MappingName = "w32processes";
			this.w32processesTableStyle.RowHeaderWidth = 24;
			// 
			// w32processPidColumnStyle
			// 
			this.w32processPidColumnStyle.Format = "";
			this.w32processPidColumnStyle.FormatInfo = null;
			this.w32processPidColumnStyle.HeaderText = "PID";
			this.w32processPidColumnStyle.MappingName = "pid";
			this.w32processPidColumnStyle.ReadOnly = true;
			this.w32processPidColumnStyle.Width = 40;
			// 
			// w32processNameColumnStyle
			// 
			this.w32processNameColumnStyle.Format = "";
			this.w32processNameColumnStyle.FormatInfo = null;
			this.w32processNameColumnStyle.HeaderText = "Name";
			this.w32processNameColumnStyle.MappingName = "name";
			this.w32processNameColumnStyle.ReadOnly = true;
			this.w32processNameColumnStyle.Width = 75;
			// 
			// w32processStartTimeColumnStyle
			// 
			this.w32processStartTimeColumnStyle.Format = "";
			this.w32processStartTimeColumnStyle.FormatInfo = null;
			this.w32processStartTimeColumnStyle.HeaderText = "Start Time (Host Time)";
			this.w32processStartTimeColumnStyle.MappingName = "startTime";
			this.w32processStartTimeColumnStyle.ReadOnly = true;
			this.w32processStartTimeColumnStyle.Width = 115;
			// 
			// w32processElapsedTimeColumnStyle
			// 
			this.w32processElapsedTimeColumnStyle.Format = "";
			this.w32processElapsedTimeColumnStyle.FormatInfo = null;
			this.w32processElapsedTimeColumnStyle.HeaderText = "Elapsed Time";
			this.w32processElapsedTimeColumnStyle.MappingName = "elapsedTime";
			this.w32processElapsedTimeColumnStyle.ReadOnly = true;
			this.w32processElapsedTimeColumnStyle.Width = 75;
			// 
			// w32processUserTimeColumnStyle
			// 
			this.w32processUserTimeColumnStyle.Format = "";
			this.w32processUserTimeColumnStyle.FormatInfo = null;
			this.w32processUserTimeColumnStyle.HeaderText = "User Time";
			this.w32processUserTimeColumnStyle.MappingName = "userTime";
			this.w32processUserTimeColumnStyle.ReadOnly = true;
			this.w32processUserTimeColumnStyle.Width = 75;
			// 
			// w32processKernelTimeColumnStyle
			// 
			this.w32processKernelTimeColumnStyle.Format = "";
			this.w32processKernelTimeColumnStyle.FormatInfo = null;
			this.w32processKernelTimeColumnStyle.HeaderText = "Kernel Time";
			this.w32processKernelTimeColumnStyle.MappingName = "kernelTime";
			this.w32processKernelTimeColumnStyle.ReadOnly = true;
			this.w32processKernelTimeColumnStyle.Width = 75;
			// 
			// w32processPathColumnStyle
			// 
			this.w32processPathColumnStyle.Format = "";
			this.w32processPathColumnStyle.FormatInfo = null;
			this.w32processPathColumnStyle.HeaderText = "Image Path";
			this.w32processPathColumnStyle.MappingName = "path";
			this.w32processPathColumnStyle.ReadOnly = true;
			this.w32processPathColumnStyle.Width = 200;
			// 
			// w32processArgumentsColumnStyle
			// 
			this.w32processArgumentsColumnStyle.Format = "";
			this.w32processArgumentsColumnStyle.FormatInfo = null;
			this.w32processArgumentsColumnStyle.HeaderText = "Arguments";
			this.w32processArgumentsColumnStyle.MappingName = "arguments";
			this.w32processArgumentsColumnStyle.ReadOnly = true;
			this.w32processArgumentsColumnStyle.Width = 200;
		}

		#region ITableStyleSource Members

		public DataGridTableStyle TableStyle
		{
			get
			{
				// The first read creates the style and later reads return the same object, so a
				// change one caller makes to it is seen by every other caller.
				if(null == this.w32processesTableStyle)
				{
					InitTableStyle();
				}

				return this.w32processesTableStyle;
			}
		}

		#endregion

	}
}
