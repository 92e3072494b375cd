using System.Windows.Forms;
using Lanreria.ExtendedDataGrid;


namespace MibeNo.UI
{
	/// <summary>
	/// Summary description for ReviewGridImageColumn.
	/// </summary>
	public class ReviewGridImageColumn : ExtendedDataGridImageColumn
	{
    /// <summary>
    /// Adds nothing to ExtendedDataGridImageColumn; it is a separate type for review grids.
    /// </summary>
    public ReviewGridImageColumn()
		{
		}

  }
}
