/*
 * Carries the row object of a link-label click to LinkLabelColumnClick handlers; RowValue can also
 * be reassigned.
 */
using System;

namespace Lanreria.ExtendedDataGrid
{
	public class LinkLabelColumnEventArgs:EventArgs
	{
		private object rowValue;

		public LinkLabelColumnEventArgs(object rowValue)
		{
			this.rowValue = rowValue;
		}

		public object RowValue
		{
			get{return rowValue;}
			set{rowValue = value;}
		}
	}
}
