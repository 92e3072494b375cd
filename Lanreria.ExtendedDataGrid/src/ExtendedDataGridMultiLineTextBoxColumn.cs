/*
 * A text column whose shared edit TextBox is multiline with a vertical scrollbar. GetMinimumHeight
 * lets code set the row height through MinimumHeight. Each of the three Edit overloads first runs
 * the base edit. Then, if SelectTextOnFocus is false, it clears the selection and puts the caret
 * at the start.
 */
using System.Windows.Forms;
using System.ComponentModel;
using System.Drawing.Design;
using System.ComponentModel.Design;

namespace Lanreria.ExtendedDataGrid
{
	/// <summary>
	/// Adding support for multiline textbox columns in Datagrids.
	/// </summary>
	public class ExtendedDataGridMultiLineTextBoxColumn:DataGridTextBoxColumn
	{
		private int _minimumHeight = 0;
		private bool _selectTextOnFocus = true;

		[ DefaultValue(0) ]
		public int MinimumHeight
		{ 
			get{return _minimumHeight;}
			set{_minimumHeight = value;}
		}

		[ DefaultValue(true) ]  
		public bool SelectTextOnFocus
		{
			get{ return _selectTextOnFocus;}
			set{_selectTextOnFocus = value;}
		}

		public ExtendedDataGridMultiLineTextBoxColumn()
		{
			// The constructor sets these on the column's single TextBox, so they apply to every
			// cell edited in this column.
			this.TextBox.Multiline = true;
			this.TextBox.ScrollBars = ScrollBars.Vertical;
		}

		protected override int GetMinimumHeight()
		{
			return MinimumHeight;
		}

		protected override void Edit(System.Windows.Forms.CurrencyManager source,
			int rowNum,
			System.Drawing.Rectangle bounds,
			bool readOnly)
		{
			base.Edit(source,rowNum,bounds,readOnly);
			if (this.SelectTextOnFocus == false)
			{
				// Select(0,0) replaces whatever selection the base edit applied with a caret at
				// position 0.
				this.TextBox.Select(0,0);
			}
		}
		protected override void Edit(System.Windows.Forms.CurrencyManager source,
			int rowNum,
			System.Drawing.Rectangle bounds,
			bool readOnly,
			string instantText,
			bool cellIsVisible)
		{
			base.Edit(source,rowNum,bounds,readOnly,instantText,cellIsVisible);
			// This overload clears the selection only when cellIsVisible is true; the other two
			// overloads do it unconditionally.
			if (cellIsVisible == true && this.SelectTextOnFocus == false)
			{
				this.TextBox.Select(0,0);
			}
		}
		protected override void Edit(System.Windows.Forms.CurrencyManager source,
			int rowNum,
			System.Drawing.Rectangle bounds,
			bool readOnly,
			string instantText)
		{
			base.Edit(source,rowNum,bounds,readOnly,instantText);
			if (this.SelectTextOnFocus == false)
			{
				this.TextBox.Select(0,0);
			}
		}
	}
}
