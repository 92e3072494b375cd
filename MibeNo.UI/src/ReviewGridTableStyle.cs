using System.Windows.Forms;

using Lanreria.ExtendedDataGrid;

namespace MibeNo.UI
{
	/// <summary>
	/// Summary description for ReviewGridTableStyle.
	/// </summary>
	public class ReviewGridTableStyle : ExtendedDataGridTableStyle
	{
		/// <summary>
		/// Adds nothing to ExtendedDataGridTableStyle; it is a separate type for review grids.
		/// </summary>
		public ReviewGridTableStyle()
		{
    }
	}
}
