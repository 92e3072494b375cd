using System.Windows.Forms;
using TD.SandBar;


namespace MibeNo
{
	/// <summary>
	/// Implements a ComboBoxItem to be used as the search bar item.
	/// </summary>
	public class SearchComboBox : ComboBoxItem
	{
		/// <summary>
		/// Reads and writes the text of the inner ComboBox directly.
		/// </summary>
		public string QueryText
		{
			get { return ComboBox.Text; }
			set { ComboBox.Text = value; }
		}

		
		/// <summary>
		/// Passes through the keypress event of the internal combobox.
		/// </summary>
		public event KeyPressEventHandler KeyPress
		{
			// Handlers attach to the inner ComboBox, so the sender they receive is that ComboBox,
			// not this item.
			add { ComboBox.KeyPress +=value; }
			remove { ComboBox.KeyPress -=value; }
		}
		
	}
}
