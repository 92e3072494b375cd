/*
 * Carries the font, brushes and the cell and row values that
 * ExtendedDataGridFormattedTextBoxColumn hands to FormatRequested handlers before painting a cell.
 * Every property is settable, so a handler can swap TextFont, BackBrush or ForeBrush, and the
 * column then paints with the swapped objects.
 */
using System;
using System.Drawing;

namespace Lanreria.ExtendedDataGrid
{
	/// <summary>
	/// Event data used to format a cell of the formatted text box column.
	/// </summary>
	public class FormattedTextBoxColumnEventArgs : EventArgs
	{

		private object _cellValue;
		private object _rowValue;
		private Font _font;
		private Brush _backBrush;
		private Brush _foreBrush;

		public FormattedTextBoxColumnEventArgs(Font font, Brush backBrush, Brush foreBrush, object cellValue, object rowValue)
		{
			this._font = font;
			this._backBrush = backBrush;
			this._foreBrush = foreBrush;
			this._cellValue = cellValue;
			this._rowValue = rowValue;
		}

		#region Public Properties
		public object CellValue 
		{
			get 
			{
				return this._cellValue;
			}
			set 
			{
				this._cellValue = value;
			}
		}
		public object RowValue 
		{
			get 
			{
				return this._rowValue;
			}
			set 
			{
				this._rowValue = value;
			}
		}
		/// <summary>
		/// A font set here that differs from the grid's font is disposed by the column after
		/// drawing, so it must not be shared.
		/// </summary>
		public Font TextFont 
		{
			get 
			{
				return this._font;
			}
			set 
			{
				this._font = value;
			}
		}
		public Brush BackBrush 
		{
			get 
			{
				return this._backBrush;
			}
			set 
			{
				this._backBrush = value;
			}
		}
		public Brush ForeBrush 
		{
			get 
			{
				return this._foreBrush;
			}
			set 
			{
				this._foreBrush = value;
			}
		}
		#endregion

	}
}
