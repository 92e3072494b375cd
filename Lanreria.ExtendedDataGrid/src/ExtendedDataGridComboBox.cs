using System.Windows.Forms;

namespace Lanreria.ExtendedDataGrid
{
	/// <summary>
	/// Extended ComboBox class.
	/// </summary>
	public class ExtendedDataGridComboBox : ComboBox
	{
		/// <summary>
		/// This is the editing control hosted by ExtendedDataGridComboBoxColumn, one instance per
		/// column.
		/// </summary>
		protected bool isInEditOrNavigateMode = true;
	}
}
