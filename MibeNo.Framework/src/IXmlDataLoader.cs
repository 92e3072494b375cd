using System;
using System.Xml;
using System.Data;

namespace MibeNo.Framework
{
	/// <summary>
	/// Loads the data from an xml reader into the data table
	/// </summary>
	public interface IXmlDataLoader
	{
		/// <summary>
		/// This Progress is separate from IProgressSource, since IXmlDataLoader does not inherit
		/// it.
		/// </summary>
		event EventHandler Progress;

		XmlReadMode CreateSchema(DataTable table);
		DataRow LoadDataRow(DataTable table, object dataItem);
		/// <summary>
		/// Returns an int count.
		/// </summary>
		int Load(DataTable targetTable, XmlReader reader);
	}
}
