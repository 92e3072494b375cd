/*
 * Static helpers for data-bound WinForms code. One makes a DataView apply its row filter again;
 * the others read the current item from a BindingContext. GetCurrentDataRow builds on
 * GetCurrentDataObject. That method returns null for an unknown key, an empty list or any
 * exception, and it logs the exception.
 */
using System;
using System.Data;
using System.Reflection;
using System.Windows.Forms;
using log4net;

namespace MibeNo.Foundation
{
	/// <summary>
	/// Helpers for working with data-bound forms.
	/// </summary>
	public class FormDataUtils
	{
		private static ILog log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

		public static void ToggleRowFilterWorkaround(DataView dv)
		{
			if(dv == null)
				return;
			string rowFilter = dv.RowFilter;
			// Setting a different filter first means the last assignment is a real change of
			// RowFilter, not the same string set again.
			dv.RowFilter = "(1=1)";
			dv.RowFilter = rowFilter;
		}

		public static DataRow GetCurrentDataRow(BindingContext bindingContext, DataView dv)
		{
			// The DataView is the binding key. The result is null unless the current item is a
			// DataRowView.
			DataRowView rowView = GetCurrentDataObject(bindingContext, dv) as DataRowView;
			if(rowView == null)
				return null;
			return rowView.Row;
		}

		public static object GetCurrentDataObject(BindingContext bindingContext, object key)
		{
			try
			{
				// The BindingContext indexer would create a new manager for an unknown key, so the
				// key is checked first.
				if(!bindingContext.Contains(key))
					return null;
				BindingManagerBase manager = bindingContext[key];
				// Reading Current on an empty list throws, so an empty list returns null first.
				if(manager.Count == 0)
					return null;
				return manager.Current;
			}
			catch(Exception x)
			{
				// A null bindingContext, or any other failure, is logged with the key as the
				// message and gives null.
				log.Error(key, x);
				return null;
			}
		}
	}
}
