/*
 * Adds no members to ExtendedDataGridControl; the grid cell controls derive from it.
 */
using System.Windows.Forms;
using Lanreria.ExtendedDataGrid;

namespace MibeNo.UI
{
    public class ReviewGridControlColumn : ExtendedDataGridControl
    {
        public ReviewGridControlColumn()
            : base()
        {
        }

    }
}
