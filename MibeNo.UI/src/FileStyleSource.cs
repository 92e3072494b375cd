/*
 * Builds, on first request, the DataGrid table style for a table named "w32files", with six
 * read-only text columns: path, extension, three timestamps and size. The TableStyle getter is the
 * only entry point. It calls InitTableStyle while the style field is null and afterwards returns
 * that same object, so every caller shares one style and its column objects. The grid applies the
 * style only to a table whose name matches its MappingName, and each column only to a data column
 * whose name matches the column's own MappingName.
 */
namespace MibeNo.UI
{
	using System.Drawing;
	using System.ComponentModel;
	using System.Windows.Forms;

	using MibeNo.Framework;

	public class FileStyleSource : ITableStyleSource
	{
		/// <summary>
		/// Null until TableStyle is first read, so it also serves as the flag that InitTableStyle
		/// has already run.
		/// </summary>
		private ReviewGridTableStyle w32fileTableStyle;

		private DataGridTextBoxColumn w32filesPathColumnStyle;

		private DataGridTextBoxColumn w32filesExtColumnStyle;

		private DataGridTextBoxColumn w32filesCreatedColumnStyle;

		private DataGridTextBoxColumn w32filesModifiedColumnStyle;

		private DataGridTextBoxColumn w32filesAccessedColumnStyle;

		private DataGridTextBoxColumn w32filesSizeInBytesColumnStyle;

		/// <summary>
		/// Creates the style and all six columns first, then sets their properties. The order of
		/// the array passed to AddRange is the left-to-right order in the grid. Setting properties
		/// after adding works because the collection holds these same objects. Widths total 755
		/// pixels (400 + 40 + 85 × 3 + 60), plus the 24-pixel row header.
		/// </summary>
		private void InitTableStyle()
		{
			this.w32fileTableStyle = new MibeNo.UI.ReviewGridTableStyle();
			this.w32filesPathColumnStyle = new DataGridTextBoxColumn();
			this.w32filesExtColumnStyle = new DataGridTextBoxColumn();
			this.w32filesCreatedColumnStyle = new DataGridTextBoxColumn();
			this.w32filesModifiedColumnStyle = new DataGridTextBoxColumn();
			this.w32filesAccessedColumnStyle = new DataGridTextBoxColumn();
			this.w32filesSizeInBytesColumnStyle = new DataGridTextBoxColumn();

			this.w32fileTableStyle.GridColumnStyles.AddRange(new DataGridColumnStyle[] {
																																								 this.w32filesPathColumnStyle,
																																								 this.w32filesExtColumnStyle,
																																								 this.w32filesCreatedColumnStyle,
																																								 this.w32filesModifiedColumnStyle,
																																								 this.w32filesAccessedColumnStyle,
																																								 this.w32filesSizeInBytesColumnStyle});
			this.w32fileTableStyle.HeaderForeColor = SystemColors.ControlText;
			this.w32fileTableStyle.MappingName = "w32files";
			this.w32fileTableStyle.RowHeaderWidth = 24;
			// 
			// w32filesPathColumnStyle
			// 
			this.w32filesPathColumnStyle.Format = "";
			this.w32filesPathColumnStyle.FormatInfo = null;
			this.w32filesPathColumnStyle.HeaderText = "Path";
			this.w32filesPathColumnStyle.MappingName = "Path";
			this.w32filesPathColumnStyle.ReadOnly = true;
			this.w32filesPathColumnStyle.Width = 400;
			// 
			// w32filesExtColumnStyle
			// 
			this.w32filesExtColumnStyle.Format = "";
			this.w32filesExtColumnStyle.FormatInfo = null;
			this.w32filesExtColumnStyle.HeaderText = "Extension";
			this.w32filesExtColumnStyle.MappingName = "Extension";
			this.w32filesExtColumnStyle.ReadOnly = true;
			this.w32filesExtColumnStyle.Width = 40;
			// 
			// w32filesCreatedColumnStyle
			// 
			this.w32filesCreatedColumnStyle.Format = GlobalTime.TimeDisplayFormat;
			this.w32filesCreatedColumnStyle.FormatInfo = null;
			this.w32filesCreatedColumnStyle.HeaderText = "Created (Host Time)";
			this.w32filesCreatedColumnStyle.MappingName = "Created";
			this.w32filesCreatedColumnStyle.ReadOnly = true;
			this.w32filesCreatedColumnStyle.Width = 85;
			// 
			// w32filesModifiedColumnStyle
			// 
			this.w32filesModifiedColumnStyle.Format = GlobalTime.TimeDisplayFormat;
			this.w32filesModifiedColumnStyle.FormatInfo = null;
			this.w32filesModifiedColumnStyle.HeaderText = "Modified (Host Time)";
			this.w32filesModifiedColumnStyle.MappingName = "Modified";
			this.w32filesModifiedColumnStyle.ReadOnly = true;
			this.w32filesModifiedColumnStyle.Width = 85;
			// 
			// w32filesAccessedColumnStyle
			// 
			this.w32filesAccessedColumnStyle.Format = GlobalTime.TimeDisplayFormat;
			this.w32filesAccessedColumnStyle.FormatInfo = null;
			this.w32filesAccessedColumnStyle.HeaderText = "Accessed (Host Time)";
			this.w32filesAccessedColumnStyle.MappingName = "Accessed";
			this.w32filesAccessedColumnStyle.ReadOnly = true;
			this.w32filesAccessedColumnStyle.Width = 85;
			// 
			// w32filesSizeInBytesColumnStyle
			// 
			this.w32filesSizeInBytesColumnStyle.HeaderText = "Size";
			this.w32filesSizeInBytesColumnStyle.MappingName = "SizeInBytes";
			this.w32filesSizeInBytesColumnStyle.ReadOnly = true;
			this.w32filesSizeInBytesColumnStyle.Width = 60;
		}

		#region ITableStyleSource Members

		public DataGridTableStyle TableStyle
		{
			get
			{
				// The style is built only on the first read; later reads skip construction and
				// return the identical instance.
				if(null == this.w32fileTableStyle)
				{
					InitTableStyle();
				}

				return this.w32fileTableStyle;
			}
		}

		#endregion
	}
}
