using System;
using System.Windows.Forms;
using System.Drawing;
using System.ComponentModel;
using System.Drawing.Design;
using System.ComponentModel.Design;


namespace Lanreria.ExtendedDataGrid
{
	public class ExtendedDataGridTableStyle : DataGridTableStyle
	{
		#region DataGridColumnStyles Editor Class
		/// <summary>
		/// Collection editor for the column styles of Datagrids. It decides which column types
		/// are allowed to be created by overriding the CreateNewItemTypes() method.
		/// </summary>
		class DataGridColumnStylesCollectionEditor : System.ComponentModel.Design.CollectionEditor
		{

			public DataGridColumnStylesCollectionEditor(Type type) : base( type )
			{
			}

			protected override System.Type[] CreateNewItemTypes()
			{
				// The array size must match the number of entries below; a type left out cannot be
				// added from the designer.
				Type[] DataGridColumnTypes = new Type[9];
				DataGridColumnTypes[0] = typeof(System.Windows.Forms.DataGridTextBoxColumn);
				DataGridColumnTypes[1] = typeof(System.Windows.Forms.DataGridBoolColumn);
				DataGridColumnTypes[2] = typeof(Lanreria.ExtendedDataGrid.ExtendedDataGridImageColumn);
				DataGridColumnTypes[3] = typeof(Lanreria.ExtendedDataGrid.ExtendedDataGridComboBoxColumn);
				DataGridColumnTypes[4] = typeof(Lanreria.ExtendedDataGrid.ExtendedDataGridMultiLineTextBoxColumn);
				DataGridColumnTypes[5] = typeof(Lanreria.ExtendedDataGrid.ExtendedDataGridLinkLabelColumn);
				DataGridColumnTypes[6] = typeof(Lanreria.ExtendedDataGrid.ExtendedDataGridObjectColumn);
				DataGridColumnTypes[7] = typeof(Lanreria.ExtendedDataGrid.ExtendedDataGridFormattedTextBoxColumn);
				DataGridColumnTypes[8] = typeof(Lanreria.ExtendedDataGrid.ExtendedDataGridControlColumn);

				return DataGridColumnTypes;
			}
		}
		#endregion



		/// <summary>
		/// By adding the Editor to this property, it becomes the propertyeditor forthis property.
		/// </summary>
    [ Editor( typeof( DataGridColumnStylesCollectionEditor ), typeof( UITypeEditor ) ) ]
		public override GridColumnStylesCollection GridColumnStyles
		{
			get { return base.GridColumnStyles; }
		}

		#region Util methods

		/// <summary>
		/// Expands the columnts width if the total widht os all columns is less than the grids
		/// internal width.
		/// </summary>
		/// <param name="columnIndex">The column to expand.</param>
		public void FillColumn(int columnIndex)
		{
			// A vertical scrollbar width and 4 more pixels are held back, so the filled column
			// does not cause a horizontal scrollbar when the vertical one appears.
			int width = base.DataGrid.ClientSize.Width - SystemInformation.VerticalScrollBarWidth -4;
			int totalWidth = base.RowHeaderWidth;
            
			// The last column is left out of the total, which assumes columnIndex is the last
			// column; any other index counts its own old width.
			for (int i=0; i < this.GridColumnStyles.Count - 1; i++)
			{
				totalWidth += this.GridColumnStyles[i].Width; 
			}

			if (totalWidth < width)
			{
				// Example: 600 usable width, 40 row headers and 300 of other columns set the
				// column to 260. If the others already fill the width, nothing changes.
				this.GridColumnStyles[columnIndex].Width = width - totalWidth;
			}
		}
		/// <summary>
		/// Auto resizes a column to the max legth of child (data) strings
		/// </summary>
		public void AutoSizeColumn(int column)
		{
			float columnWidth = 0;
			int rows = this.DataGrid.DataSource == null ? 0 :
				this.DataGrid.BindingContext[this.DataGrid.DataSource, this.DataGrid.DataMember].Count;
			Graphics g = Graphics.FromHwnd(this.DataGrid.Handle);
			StringFormat sf = new StringFormat(StringFormat.GenericTypographic);

			for(int i = 0; i < rows; i++)
			{
				// Each string is measured with wrapping at 500 pixels, so no column grows past
				// about 508. A null cell value throws here.
				SizeF size = g.MeasureString(this.DataGrid[i, column].ToString(),
					this.DataGrid.Font,
					500,
					sf);
				
				if(size.Width > columnWidth)
					columnWidth = size.Width;
			}
			g.Dispose();
			// 8 pixels are added as room for the cell's padding. With no rows the width becomes 8.
			this.GridColumnStyles[column].Width = (int)columnWidth + 8;
		}
		#endregion

	}
}
