using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Lanreria.ExtendedDataGrid
{
	/// <summary>
	/// With this version of the DataGrid you can change how a cell is painted.
	/// If you, for example, are sorting a certain date, and the date are
	/// today, you may want the cell to have a specialized painting.
	/// </summary>
	public class ExtendedDataGridFormattedTextBoxColumn : DataGridTextBoxColumn
	{

		/// <summary>
		/// Vertical text offset in pixels from the top of the cell.
		/// </summary>
		private int _offSet = 0;

		/// <summary>
		/// The constructor. The only thing you need to do is to have an event listener
		/// for FormatRequested.
		/// </summary>
		public ExtendedDataGridFormattedTextBoxColumn()
		{
		}

		#region Public Properties

		/// <summary>
		/// You can use this if you don't want the bottom of your letters
		/// to be cut off.
		/// </summary>
		[DefaultValue(0)]
		public int OffSet 
		{
			get 
			{
				return this._offSet;
			}
			set 
			{
				this._offSet = value;
			}
		}

		#endregion

		#region Public Events
		public delegate void FormatRequestedDelegate(object sender, FormattedTextBoxColumnEventArgs e);
		/// <summary>
		/// You should use this if you want to format the cell.
		/// If RowValue or CellValue equals for example "Today", you may do something like this
		/// e.BackBrush = new SolidBrush (Color.Black);
		/// e.ForeBrush = new SolidBrush (Color.White);
		/// e.TextFont = new Font(e.TextFont.FontFamily, e.TextFont.Size + 1 ,FontStyle.Bold);
		/// </summary>
		public event FormatRequestedDelegate FormatRequested;

		#endregion

		protected override void Paint(Graphics g, Rectangle bounds, CurrencyManager source, int rowNum, Brush backBrush, Brush foreBrush, bool alignToRight)
		{
			// The arguments start with the grid font and the brushes the grid passed in. Handlers
			// may replace any of them.
			FormattedTextBoxColumnEventArgs args = new FormattedTextBoxColumnEventArgs (
				this.DataGridTableStyle.DataGrid.Font,
				backBrush,
				foreBrush,
				this.GetColumnValueAtRow (source, rowNum),
				source.List[rowNum]);
			if (this.FormatRequested != null) 
			{
				this.FormatRequested(this, args);
			}
			// Paints with whatever the handlers left in args.
			g.FillRectangle (args.BackBrush, bounds);
			g.DrawString (System.Convert.ToString(this.GetColumnValueAtRow (source, rowNum)), 
				args.TextFont, 
				args.ForeBrush, 
				bounds.X, bounds.Y + this.OffSet);
			// A font other than the grid's is treated as made for this paint and is disposed after
			// drawing. A handler must not return a font it keeps using. Brushes are not disposed
			// here.
			if (args.TextFont != this.DataGridTableStyle.DataGrid.Font) 
				args.TextFont.Dispose();
		}
	}
}
