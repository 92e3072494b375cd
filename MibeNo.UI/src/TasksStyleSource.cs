/*
 * Builds, on first use, the table style for a table named "w32tasks": three read-only columns for
 * a task's name, application and parameters. InitializeTableStyle creates it once, and every
 * TableStyle read returns it.
 */
namespace MibeNo.UI
{
	using System.Drawing;
	using System.ComponentModel;
	using System.Windows.Forms;

	using MibeNo.Framework;
	public class TasksStyleSource : ITableStyleSource
	{
		/// <summary>
		/// Null until the first read; a non-null value means the columns are already built.
		/// </summary>
		private ReviewGridTableStyle style;
		private DataGridTextBoxColumn nameCol;
		private DataGridTextBoxColumn appNameCol;
		private DataGridTextBoxColumn paramsCol;
		
		/// <summary>
		/// Widths total 525 pixels (125 + 200 + 200) plus the 24-pixel row header. As in the
		/// service style, both the table style and each column are read-only.
		/// </summary>
		private void InitializeTableStyle()
		{
			this.style = new MibeNo.UI.ReviewGridTableStyle();
			this.nameCol = new DataGridTextBoxColumn();
			this.appNameCol = new DataGridTextBoxColumn();
			this.paramsCol = new DataGridTextBoxColumn();

			this.style.GridColumnStyles.AddRange(new DataGridColumnStyle[] {
																																			 this.nameCol,
																																			 this.appNameCol,
																																			 this.paramsCol});
			this.style.HeaderForeColor = SystemColors.ControlText;
			this.style.MappingName = "w32tasks";
			this.style.RowHeaderWidth = 24;
			this.style.ReadOnly = true;
			// 
			// nameCol
			// 
			this.nameCol.Format = "";
			this.nameCol.FormatInfo = null;
			this.nameCol.HeaderText = "Name";
			this.nameCol.MappingName = "Name";
			this.nameCol.ReadOnly = true;
			this.nameCol.Width = 125;
			// 
			// appNameCol
			// 
			this.appNameCol.Format = "";
			this.appNameCol.FormatInfo = null;
			this.appNameCol.HeaderText = "Application";
			// The header reads "Application" but the column binds to "ApplicationName", which must
			// match the source table's column name.
			this.appNameCol.MappingName = "ApplicationName";
			this.appNameCol.ReadOnly = true;
			this.appNameCol.Width = 200;
			// 
			// paramsCol
			// 
			this.paramsCol.Format = "";
			this.paramsCol.FormatInfo = null;
			this.paramsCol.HeaderText = "Parameters";
			this.paramsCol.MappingName = "Parameters";
			this.paramsCol.ReadOnly = true;
			this.paramsCol.Width = 200;
		}

		#region ITableStyleSource Members

		public DataGridTableStyle TableStyle
		{
			get
			{
				// The style is built on the first read only; later reads return the same instance.
				if(null == this.style)
				{
					InitializeTableStyle();
				}
				return this.style;
			}
		}

		#endregion

	}
}
