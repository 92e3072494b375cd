using System.Collections;
using System.Collections.Generic;

namespace MibeNo.Foundation
{
	/// <summary>
	/// Adding columns to a GridStyle will define columns on the client
	/// without providing handlers for ItemsChanged.
	/// </summary>
	public class GridStyle : Style
	{
		private List<ColumnStyle> columnStyles;

		/// <summary>
		/// ColumnStyles stays null here until assigned, so readers must check for null.
		/// </summary>
		public GridStyle()
			: base()
		{
		}

		public GridStyle(IEnumerable<ColumnStyle> columnStyles)
			: this()
		{
			// Copies the sequence, so later changes to the caller's collection are not seen; a
			// null argument throws.
			this.columnStyles = new List<ColumnStyle>(columnStyles);
		}

		public List<ColumnStyle> ColumnStyles
		{
			get { return this.columnStyles; }
			set { this.columnStyles = value; }
		}
	}
}
