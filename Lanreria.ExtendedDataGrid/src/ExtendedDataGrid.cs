/*
 * Extends the Windows Forms DataGrid with optional full-row selection and with a designer editor
 * for TableStyles that adds ExtendedDataGridTableStyle items. When FullRowSelect is on, a mouse
 * press on a cell makes that cell current and then selects its whole row. ProcessKeyPreview
 * returns false without calling the base class, so the DataGrid's own key preview handling is
 * skipped.
 */
using System;
using System.ComponentModel.Design;
using System.Windows.Forms;
using System.Drawing;
using System.ComponentModel;
using System.Drawing.Design;

namespace Lanreria.ExtendedDataGrid
{
	/// <summary>
	/// Extends the Windows.Forms DataGrid class.
	/// </summary>
	public class ExtendedDataGrid : DataGrid
	{

		[DefaultValue(false)] 
		[Category("Behavior")]
		public bool FullRowSelect 
		{
			get 
			{
				return this._fullRowSelect;
			}
			set 
			{
				this._fullRowSelect = value;
			}
		}

		[Editor (typeof(TableStylesCollectionEditor), typeof (UITypeEditor))]
		public GridTableStylesCollection TableStyles 
		{
			get 
			{
				return base.TableStyles;
			}
		}

		protected override void OnMouseDown(MouseEventArgs e) 
		{
			base.OnMouseDown (e);
			if (this.FullRowSelect) 
			{
				Point pt = new Point(e.X, e.Y);
				DataGrid.HitTestInfo hitTestInfo = base.HitTest (pt);
				// Only cell hits count, so clicks on headers, captions or empty space keep the
				// base behaviour.
				if (hitTestInfo.Type == HitTestType.Cell)
				{
					this.CurrentCell = new DataGridCell(hitTestInfo.Row, hitTestInfo.Column);
					this.Select (hitTestInfo.Row);
				}
			}
		}

		protected override bool ProcessKeyPreview(ref Message m) 
		{
			return false;
		}

		class TableStylesCollectionEditor : System.ComponentModel.Design.CollectionEditor 
		{
			public TableStylesCollectionEditor(Type type) : base(type) 
			{
			}

			protected override Type[] CreateNewItemTypes() 
			{
				// The designer's add button offers only this type, so new table styles are
				// ExtendedDataGridTableStyle instances.
				return new Type[]{typeof(ExtendedDataGridTableStyle)};
			}
		}
		private bool _fullRowSelect = false;
	}
}
