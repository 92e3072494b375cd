using System.Windows.Forms;
using Lanreria.ExtendedDataGrid;

namespace MibeNo.UI
{
	/// <summary>
	/// Summary description for ReviewGridFormattedTextBoxColumn.
	/// </summary>
	public class ReviewGridFormattedTextBoxColumn : ExtendedDataGridFormattedTextBoxColumn
	{
		/// <summary>
		/// Adds nothing to ExtendedDataGridFormattedTextBoxColumn; it is a separate type for review
		/// grids.
		/// </summary>
		public ReviewGridFormattedTextBoxColumn()
		{
		}
  }
}
